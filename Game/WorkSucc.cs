/*
 * Puts this object above a target point, then shrinks it to nothing after a delay that follows the
 * game speed. Action1 places it and calls Action2, which starts the scale tween. Stop hides it at
 * once and cancels any tweens on it.
 */
using UnityEngine;

public class WorkSucc : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {	
	}
	
	public void Action1(Vector3 posTarget)
	{
		// Places it 200 units above the target at a fixed z of -100, at full scale.
		transform.localPosition = new Vector3(posTarget.x, posTarget.y+200, -100);
		transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		
		Action2();
	}
	public void Action2()
	{
		// Scales x and y to 0 almost instantly after a delay of half of 1/aniSpeed. For example,
		// at speed 2 the delay is 0.25s.
		iTween.ScaleTo(this.gameObject, 
			iTween.Hash(
			"isLocal", true,
			"x", 0, 
			"y", 0, 
			"delay", 1.0f/MainGameData.Instance.aniSpeed / 2.0f, 
			"time", 0.01f));
	}
	
	public void Stop()
	{
		// Sets the scale to zero and stops the iTween tweens on this object, so a pending shrink
		// cannot start later.
		transform.localScale = new Vector3(0.0f,0.0f,0.0f);
		iTween.Stop(this.gameObject);
	}
}
