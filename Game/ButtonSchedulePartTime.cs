/*
 * Pulsing schedule button that plays a click sound and sends OnClickPartTime to Target. Start
 * saves the sprite names; StartAction puts them back and begins a scale loop, while StopAction
 * halts it and can swap the two sprites.
 */
using UnityEngine;

public class ButtonSchedulePartTime : MonoBehaviour {
	public	GameObject	Target;
	
	private string pressedSprite;
	private string normalSprite;
	
	// Use this for initialization
	void Start () {
		// Saved before any edit to the button, so StartAction and StopAction, which need Start to
		// have run first, can put the original names back.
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
		
		Target.SendMessage("OnClickPartTime", SendMessageOptions.DontRequireReceiver);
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
		// A stop in mid-tween can leave any scale between 1 and 1.2, hence the reset.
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
		// The two actions chain through oncomplete: scale to 1.2 over 0.5 s, then back to 1.0 over
		// 0.5 s, repeating every second until iTween.Stop.
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.2f, "y", 1.2f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action2"));
	}
	
	public void Action2() {
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.0f, "y", 1.0f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action1"));
	}
}
