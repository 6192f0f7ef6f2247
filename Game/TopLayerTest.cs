/*
 * Builds the system and top panels, shows a test message, and on each close changes the shared
 * game state and shows the message again. Closing the message moves the day forward, switches the
 * top panel's day display, and steps the schedule item and actor status. This means each close
 * shows the top panel with new values.
 */
using UnityEngine;

public class TopLayerTest : MonoBehaviour {
    SystemLayerMgr SLMgr;
    PanelTopControl PTC;

	// Use this for initialization
	void Start () {
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		// Keeps the PanelTopControl so onlyCloseCallback can switch its day display.
		PTC = PPUtil.AddPanelTopLayer(gameObject).GetComponent<PanelTopControl>();
        
        SLMgr.ShowMessage("test", "onlyCloseCallback");
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    void okCallback()
    {
        Debug.Log("Call okCallback");
        if (SLMgr.CloseMessage() == false)
            return;
    }
    void cancelCallback()
    {
        Debug.Log("Call cancelCallback");
        if (SLMgr.CloseMessage() == false)
            return;
    }
    void onlyCloseCallback()
    {
        Debug.Log("Call onlyCloseCallback");
        if (SLMgr.CloseMessage() == false)
            return;
        
        MainGameData.Instance.actor.gameDay++;
        PTC.isShowDay = !PTC.isShowDay;
        // The schedule item index wraps around within 0 to 26. For example, 26 goes to 0.
        MainGameData.Instance.lastScheduleItem.itemIndex = (MainGameData.Instance.lastScheduleItem.itemIndex + 1) % 27;
        // The actor status steps through its values 0 to 8 as ints and wraps from 8 back to 0.
        MainGameData.Instance.actor.currentGameActorStatus = (eActorStatus)(((int)MainGameData.Instance.actor.currentGameActorStatus + 1) % 9);
        // Shows the message again with this same callback, so the loop keeps going for as long as
        // closes succeed.
        SLMgr.ShowMessage("test", "onlyCloseCallback");
    }
}
