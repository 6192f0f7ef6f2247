/*
 * Pulsing schedule button that plays a click sound and sends OnClickLearn to Target. Start caches
 * its sprite names; StartAction restores them and starts a scale loop, and StopAction ends the
 * loop and may swap the sprites.
 */
using UnityEngine;

public class ButtonScheduleLearn : MonoBehaviour {
	public	GameObject	Target;
	
	private string pressedSprite;
	private string normalSprite;
	
	// Use this for initialization
	void Start () {
		// Cached before anything edits the button, so StartAction and StopAction, which rely on
		// Start having run, can restore the inspector-set names.
		UIImageButton button = GetComponent<UIImageButton>();
		pressedSprite = button.pressedSprite;
		normalSprite = button.normalSprite;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		Target.SendMessage("OnClickLearn", SendMessageOptions.DontRequireReceiver);
	}
	
	public void StartAction() {
		UIImageButton button = GetComponent<UIImageButton>();
		button.normalSprite = this.normalSprite;
		button.pressedSprite = this.pressedSprite;
		GetComponentInChildren<UISprite>().spriteName = this.normalSprite;
		this.Action1();
	}
	
	public void StopAction(bool showDisable) {
		iTween.Stop(this.gameObject);
		// Stopping mid-tween leaves a scale anywhere from 1 to 1.2, so it is reset here.
		this.transform.localScale = new Vector3(1f, 1f, 1f);
		
		UIImageButton button = GetComponent<UIImageButton>();
		if (showDisable) {
			button.normalSprite = this.pressedSprite;
			button.pressedSprite = this.normalSprite;
			GetComponentInChildren<UISprite>().spriteName = this.pressedSprite;
		}
		else {
			button.normalSprite = this.normalSprite;
			button.pressedSprite = this.pressedSprite;
			GetComponentInChildren<UISprite>().spriteName = this.normalSprite;
		}
	}
	
	public void Action1() {
		// Action1 and Action2 call each other through oncomplete: up to 1.2 in 0.5 s, back to 1.0
		// in 0.5 s, a 1-second pulse that only iTween.Stop ends.
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.2f, "y", 1.2f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action2"));
	}
	
	public void Action2() {
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.0f, "y", 1.0f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action1"));
	}
}
