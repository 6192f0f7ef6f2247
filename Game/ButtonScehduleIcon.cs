/*
 * Relays press and drag input on a schedule icon: each event goes first to the
 * ScheduleSelectPageScene on the object named "Anchor", then press state and short taps go to
 * parent.
 */
using UnityEngine;

public class ButtonScehduleIcon : MonoBehaviour {
	
	GameObject scriptOwner;
	public GameObject	parent;
	
	private float prevPresTime;
	
	// Use this for initialization
	void Start () {
		scriptOwner = GameObject.Find("Anchor");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	

	void OnDrag(Vector2 delta) {
		scriptOwner.GetComponent<ScheduleSelectPageScene>().OnDragIcon(delta);
	}
	
	void OnPress(bool isPress) {
		scriptOwner.GetComponent<ScheduleSelectPageScene>().OnPressIcon(isPress);
		if (isPress) {
			// Press start time, read on release to tell a tap from a hold.
			prevPresTime = Time.time;
		}
		else {
			// 누른 뒤 0.5초 안에 놓으면 클릭으로 처리..
			float nowTime = Time.time;
			float calc = nowTime - prevPresTime;
			Debug.Log("nowTime=" + Time.time + ", prevPresTime=" + prevPresTime + ", calc=" + calc);
			if (Time.time - prevPresTime <= 0.5f) {
				// Sent before OnPressScheduleIcon(false) below, so the receiver sees the click
				// ahead of the release.
				parent.SendMessage("OnClickScheduleIcon", SendMessageOptions.DontRequireReceiver);
			}
			prevPresTime = 0;	// 초기화한다... 
		}
		parent.SendMessage("OnPressScheduleIcon", isPress, SendMessageOptions.DontRequireReceiver);
	}
}
