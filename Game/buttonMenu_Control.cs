/*
 * Animates one circular menu button between its editor-placed position and the menu centre, and
 * forwards clicks to a configured target. MenuOpen and MenuClose can interrupt each other, since
 * each stops the running tween first. The collider stays off while the button moves, so it can't
 * be clicked mid-flight.
 */
using UnityEngine;

public class buttonMenu_Control : MonoBehaviour {
	public const float circleMenuOpenTime = 0.05f;
	
	public GameObject goTarget;
	public string targetFunctionName;
	
	public UISprite spriteIcon;
	
	public Vector3 openPosition;
	public Vector3 closePosition;
	
	void Awake ()
	{
		iTween.Init(gameObject);
		
		// The editor position becomes the open position with z set to 0; the button then waits
		// collapsed at the origin and inactive.
		openPosition = new Vector3(transform.localPosition.x, transform.localPosition.y);
		closePosition = new Vector3(0,0,0);
		
		transform.localPosition = closePosition;
		
		gameObject.SetActiveRecursively(false);
	}
	
	public void MenuOpen() {
		gameObject.SetActiveRecursively(true);
		collider.enabled = false;
		
		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", openPosition
										, "islocal", true
										, "easetype", iTween.EaseType.linear
										, "time", circleMenuOpenTime
										, "oncomplete", "MenuOpenComplete"));
		
		TweenColor.Begin(spriteIcon.gameObject, circleMenuOpenTime, Color.white);
	}
	
	void MenuOpenComplete() {
		collider.enabled = true;
	}
	
	public void MenuClose() {
		collider.enabled = false;

		iTween.Stop(gameObject);
		iTween.MoveTo(gameObject, iTween.Hash("position", closePosition
										, "islocal", true
										, "easetype", iTween.EaseType.linear
										, "time", circleMenuOpenTime
										, "oncomplete", "MenuCloseComplete"));
		
		// The icon fades to transparent during the 0.05 s move, and the button is deactivated only
		// when the move completes.
		TweenColor.Begin(spriteIcon.gameObject, circleMenuOpenTime, Color.clear);
	}

	void MenuCloseComplete() {
		gameObject.SetActiveRecursively(false);
	}
	
	void OnClick()
	{
		// The collider is off during the forwarded call; DontRequireReceiver means a missing
		// handler raises no error.
		collider.enabled = false;
		
		goTarget.SendMessage(targetFunctionName, SendMessageOptions.DontRequireReceiver);
		
		collider.enabled = true;
	}
}
