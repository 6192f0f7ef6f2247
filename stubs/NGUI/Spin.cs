// Stand-in for NGUI (the UI library of the Unity game): Spin, the example script of NGUI's samples
// that keeps turning its object.
using UnityEngine;

public class Spin : MonoBehaviour
{
	// Turns about each axis per second of game time.
	public Vector3 rotationsPerSecond = new Vector3(0f, 0f, 0.1f);

	void Update()
	{
		transform.localRotation = transform.localRotation * Quaternion.Euler(rotationsPerSecond * (360f * Time.deltaTime));
	}
}
