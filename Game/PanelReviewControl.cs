/*
 * Fades in a message label and two textures over one second, holds them for three seconds, fades
 * them out over one second, then destroys its own GameObject. Only the label's tweens report back,
 * so the label's timing drives each step.
 */
using UnityEngine;

public class PanelReviewControl : MonoBehaviour {
	public GameObject labelMessage;
	public GameObject textureAge;
	public GameObject textureType;

	// Use this for initialization
	void Awake ()
	{
		labelMessage.GetComponent<UILabel>().color = new Color(1, 1, 1, 0);
		textureAge.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
		textureAge.GetComponent<UITexture>().color = new Color(1, 1, 1, 0);
	}

	// Use this for initialization
	void Start ()
	{
		const float destroyDelay = 1;
		
		TweenColor tc = TweenColor.Begin(labelMessage, destroyDelay, new Color(1, 1, 1, 1));
		tc.eventReceiver = gameObject;
		tc.callWhenFinished = "OnFadeOnComplete";

		TweenColor.Begin(textureAge, destroyDelay, new Color(1, 1, 1, 1)).from = new Color(1, 1, 1, 0);
		TweenColor.Begin(textureType, destroyDelay, new Color(1, 1, 1, 1)).from = new Color(1, 1, 1, 0);
	}

	void OnFadeOnComplete()
	{		
		// MoveAdd with zero time and no movement amount serves only as a three-second timer whose
		// oncomplete starts the fade-out.
		iTween.MoveAdd(gameObject, iTween.Hash("delay", 3f, "time", 0f, "oncomplete", "OnDelayComplete"));
	}

	void OnDelayComplete()
	{
		const float destroyDelay = 1;
		
		TweenColor tc = TweenColor.Begin(labelMessage, destroyDelay, new Color(1, 1, 1, 0));
		tc.from = new Color(1, 1, 1, 1);
		tc.eventReceiver = gameObject;
		tc.callWhenFinished = "DestroySelf";
		
		TweenColor.Begin(textureAge, destroyDelay, new Color(1, 1, 1, 0)).from = new Color(1, 1, 1, 1);
		TweenColor.Begin(textureType, destroyDelay, new Color(1, 1, 1, 0)).from = new Color(1, 1, 1, 1);
	}

	void DestroySelf()
	{
		Destroy (gameObject);
	}
}
