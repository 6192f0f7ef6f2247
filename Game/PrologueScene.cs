/*
 * Runs the first prologue dialogue. Start attaches the system and letterbox layers and the global
 * event manager, hides the button, then chapter2 queues butler lines whose callbacks drive the
 * flow: with bPrologueFirst set, the last line reveals the button; otherwise the last line closes
 * and loads PrologueScene2.
 */
using UnityEngine;

public class PrologueScene : MonoBehaviour {

	SystemLayerMgr SLMgr;
	public UIImageButton	button;

	// Use this for initialization
	void Start () {
		// SystemLayer Init
		PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
	
		// Global Event Mgr
		PPUtil.AddGlobalEventMgr();

        SLMgr.transform.localPosition = new Vector3(0f,340f,-5f);
        // Kept hidden until showButtolCallback shows it after the last butler question.
        button.gameObject.SetActiveRecursively(false);

        chapter2();
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


    void chapter2() {
        if (MainGameData.Instance.bPrologueFirst)
        {
            // The last argument names this component's method that handles closing that line.
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아, 주인님 깨어나셨군요.", "집사"), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨를 데리러 가는게 설레서, 어제 잠을 설치시더니 꽤 피곤하셨나보네요.", "집사"), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아직 집에 가려면 조금 더 가야합니다.", "집사"), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("그런데, 뒷자리에서 주무시고 있는 아가씨는 어떤 분이신가요?", "집사"), "showButtolCallback");
        }
        else
        {
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), string.Format(PPUtil.NSLocalizedString("아가씨의 이름은 {0} (이)군요. 좋은 느낌이네요.", "집사"), MainGameData.Instance.actor.actorName), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님, 집에 거의 도착했습니다.", "집사"), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨~ 일어나세요~ 집에 거의 다 왔답니다.", "집사"), "showGardenScene");
        }
    }

	
	// 다음 메시지 
	void talkCloseCallback() {
		SLMgr.CloseMessage();
	}

    void showGardenScene() {
        // The flag write and scene change happen only when CloseMessage reports true.
        if (SLMgr.CloseMessage())
        {
            MainGameData.Instance.bPrologueFirst = true;
            Application.LoadLevel("PrologueScene2");
        }
    }

    void showButtolCallback() {
        button.gameObject.SetActiveRecursively(true);	
        // The message stays open; turning off the layer's collider leaves touches to the button.
        SLMgr.collider.collider.enabled = false;
    }

    void newCompleteCallback()
    {
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		talkCloseCallback();

        

        // Leaves the prologue for the naming scene after closing the current message.
        Application.LoadLevel("NewCharacterNameScene");

    }

}
