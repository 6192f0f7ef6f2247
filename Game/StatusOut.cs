using UnityEngine;

public class StatusOut : MonoBehaviour {

	public UISprite spriteText;
	// Use this for initialization
	void Start () {
		// Picks one of three banner sprites; the integer Random.Range excludes the upper bound, so
		// suffixes run 0..2.
		spriteText.spriteName = "actor_status_out_"+ Random.Range(0,3);
	}
}
