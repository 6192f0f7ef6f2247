/*
 * Destroys the game object it sits on when DestoryObject is called.
 */
using UnityEngine;

public class DestorySelf : MonoBehaviour {
	
	void DestoryObject()
	{
		Destroy(gameObject);
	}
}
