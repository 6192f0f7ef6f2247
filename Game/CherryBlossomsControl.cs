/*
 * Sets up one falling piece when it starts: a random spot on the top row, then linear tweens over
 * time seconds that move it down to endPositionY with a small sideways drift and turn it to a
 * random angle.
 */
using UnityEngine;

public class CherryBlossomsControl : MonoBehaviour {
	
	public int startPositionX_Min = -300;
	public int startPositionX_Max = 300;
	public int startPositionY = 550;
	public int endPositionX_Min = -50;
	public int endPositionX_Max = 50;
	public int endPositionY = -550;
	public int rotationMin = -90;
	public int rotationMax = 90;
	public float time = 10f;

	// Use this for initialization
	void Start () {
		// Integer Random.Range excludes its max, so X falls in -300 to 299 by default.
		transform.localPosition = new Vector3(UnityEngine.Random.Range(startPositionX_Min, startPositionX_Max), startPositionY, 0);
		TweenPosition tweenPosition = TweenPosition.Begin(gameObject, time, new Vector3(transform.localPosition.x + UnityEngine.Random.Range(endPositionX_Min, endPositionX_Max), endPositionY, 0));
		tweenPosition.method = UITweener.Method.Linear;
		
		TweenRotation tweenRotation = TweenRotation.Begin(gameObject, time, Quaternion.Euler(new Vector3(0, 0, UnityEngine.Random.Range(rotationMin, rotationMax))));
		tweenRotation.method = UITweener.Method.Linear;
		
		if(gameObject.GetComponent<exSprite>().camera == null)
		{
			gameObject.GetComponent<exSprite>().renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
		}
	}
	
	/// <summary>
	/// Private, so it runs only when invoked by message, such as a tween naming it as its finish
	/// callback.
	/// </summary>
	private void DestorySelf()
	{
		Destroy(this.gameObject);
	}
}
