/*
 * Starts a one-second linear slide of changeX along local x that restarts endlessly; Stop cancels
 * every iTween on the object.
 */
using UnityEngine;

public class MarketPageBtn : MonoBehaviour {
	public int changeX = 10;
	// Use this for initialization
	void Start () {
		Action();
	}

	public void Action() {
		iTween.MoveTo(gameObject, iTween.Hash("isLocal", true, "x", transform.localPosition.x + changeX, "easeType", "linear", "time", 1.0f, "loopType", "loop"));
	}

	public void Stop() {
		iTween.Stop(gameObject);
	}
}
