/*
 * Plays the house-arrival cutscene as a chain: Start walks the actor in, and each phase either
 * shows a talk line whose callback names the next phase or tweens the actor with oncomplete
 * pointing here, ending in phase4, which resets game flags and loads DefaultScene.
 */
using UnityEngine;

public class PrologueScene2 : MonoBehaviour {

    SystemLayerMgr SLMgr;
    public saoActor_Control actor;
    public GameObject firstPos;
    public GameObject secondPos;

    // Use this for initializatio
    void Start()
    {
        //밀린 번들 풀기..
        BundleLoader.Instance.ReleaseAllHandles();

        // SystemLayer Init
        PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
        PPUtil.AddPanelLetterBoxLayer(this.gameObject);

        // Global Event Mgr
        PPUtil.AddGlobalEventMgr();

        SLMgr.transform.localPosition = new Vector3(0f, 0f, -5f);
        // Walks from x -468 to -118 over 4 s; oncompletetarget is this object because phase0 lives
        // on this script, not on the actor.
        actor.transform.localPosition = new Vector3(-468f, 2.6f, -16f);
        actor.DoSimpleWalk();
        iTween.MoveTo(actor.gameObject, iTween.Hash("isLocal", true, "x", actor.transform.localPosition.x + 350f, "easeType", "linear", "time", 4.0
            , "oncompletetarget", this.gameObject, "oncomplete", "phase0"));
    }

    // Update is called once per frame
    void Update()
    {

    }

    void phase0() {
        actor.DoSimpleIdle();
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("여기가 오늘부터 아가씨께서 생활하실 집이랍니다.", "집사"), 14, "phase1");
    }

    void phase1() {
        if (SLMgr.CloseMessage())
        {
            actor.DoSimpleHappy_a();
            // Half-second pause after the happy pose before the daughter's line.
            Invoke("phase2", 0.5f);
        }
    }

    void phase2() {
        SLMgr.ShowTalk(MainGameData.Instance.actor.actorName, PPUtil.NSLocalizedString("와~~~ 정말 예쁜 집이예요~~~", "딸"), 8, "phase3");
    }

    void phase3() {
        if (SLMgr.CloseMessage())
        {
            actor.DoSimpleWalk();
            // The second walk adds 500, taking x from -118 to 382 over 6 s.
            iTween.MoveTo(actor.gameObject, iTween.Hash("isLocal", true, "x", actor.transform.localPosition.x + 500f, "easeType", "linear", "time", 6.0
                , "oncompletetarget", this.gameObject, "oncomplete", "phase4"));
        }
    }

    void phase4() {
        MainGameData.Instance.isShowReport = false;
        MainGameData.Instance.battleWinCount = 0;
        MainGameData.Instance.isFirstAtHome = true;
        Application.LoadLevel("DefaultScene");
    }



}
