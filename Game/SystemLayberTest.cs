/*
 * Builds a system layer in Start and queues a set of popups on it: a stat report, a birthday
 * present purchase and six battle start screens. The string names passed to SystemLayerMgr refer
 * to the callback methods below. okCallback and cancelCallback each close the current message and
 * open schedule info that points to the other one, so the two keep alternating. tempII goes up by
 * one on each of those calls.
 */
using UnityEngine;
using System.Collections;

public class SystemLayberTest : MonoBehaviour {
    SystemLayerMgr SLMgr;
    /// <summary>
    /// The next schedule index to show; it starts at 1 and goes up with each okCallback or
    /// cancelCallback.
    /// </summary>
    int tempII = 1;
    
	// Use this for initialization
	void Start () {
		// Fills SLMgr through ref, so it must come before any SLMgr call.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
        
        ArrayList tempAL = new ArrayList();
        // Sets abilities 0 to 18 to 50, so gameAbilitys needs at least 19 entries.
        for (int i = 0; i < 19; i++) {
            MainGameData.Instance.actor.gameAbilitys[i] = 50;
        }
        
        // Changes: i=0 gives +5 (divisible by 4 and 10), i=4, 8, 12 and 16 give -5, and every
        // other i gives 0.
        for (int i = 0; i < 19; i++) {
            if (i % 4 == 0) {
                if (i % 10 == 0) {
                    tempAL.Add(5);
                } else {
                    tempAL.Add(-5);
                }
            } else {
                tempAL.Add(0);
            }
        }
        
        // Adds a 20th entry after the 19 changes.
        tempAL.Add(99);
        
        SLMgr.ShowStatReport("STAT", tempAL, "onlyCloseCallback");
        
        SLMgr.ShowBuyBirthDayPresent("ㅅㅐㅇㅣㄹㅅㅓㄴㅁㅜㄹ", "okCallback", "onlyCloseCallback", "cancelCallback");

        SLMgr.ShowBattleStart(1,1);
        SLMgr.ShowBattleStart(1,2);
        SLMgr.ShowBattleStart(1,3);
        SLMgr.ShowBattleStart(2,1);
        SLMgr.ShowBattleStart(2,2);
        SLMgr.ShowBattleStart(2,3);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    
    void okCallback()
    {
        Debug.Log("Call okCallback");
        // If CloseMessage returns false, nothing else happens.
        if (SLMgr.CloseMessage() == false)
            return;
        
        SLMgr.ShowScheduleInfoWithIndex(tempII++, false, "cancelCallback");
    }
    void cancelCallback()
    {
        Debug.Log("Call cancelCallback");
        if (SLMgr.CloseMessage() == false)
            return;
        
        // Passes true where okCallback passes false, and names okCallback as the next callback.
        SLMgr.ShowScheduleInfoWithIndex(tempII++, true, "okCallback");
    }
    
    void onlyCloseCallback()
    {
        Debug.Log("Call onlyCloseCallback");
        if (SLMgr.CloseMessage() == false)
            return;
    }    
}
