/*
 * Pulsing schedule button that plays a click sound and sends OnClickRest to Target. Start records
 * the sprite names; StartAction reapplies them and launches a scale loop, and StopAction ends that
 * loop, optionally swapping the sprites.
 */
using UnityEngine;

public class ButtonScheduleRest : MonoBehaviour {
	public	GameObject	Target;
	
	private string pressedSprite;
	private string normalSprite;
	
	// Use this for initialization
	void Start () {
		// Recorded before the button is edited so StartAction and StopAction, which depend on
		// Start having run, can reapply the original names.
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
		
		Target.SendMessage("OnClickRest", SendMessageOptions.DontRequireReceiver);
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
		// Halting partway through a tween may leave the scale anywhere from 1 to 1.2, so it is set
		// back.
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
		// Each action starts the other on completion: grow to 1.2 in 0.5 s, shrink to 1.0 in 0.5
		// s, a one-second cycle that runs until iTween.Stop.
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.2f, "y", 1.2f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action2"));
	}
	
	public void Action2() {
		iTween.ScaleTo(this.gameObject, iTween.Hash("isLocal", true, "x", 1.0f, "y", 1.0f, "time", 0.5f, "easeType", "linear"
		                                            , "oncomplete", "Action1"));
	}
}
