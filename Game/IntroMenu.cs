/*
 * Drives the main menu. Awake adds the letterbox, the system message layer and the global event
 * manager, and disables Continue when there is no save. Each button callback plays a click, then
 * loads a scene, quits, or opens the pmangPlus achievement or score screen. When no member is
 * logged in, those two first show a warning whose confirm callback closes it and opens the screen
 * anyway.
 */
using UnityEngine;

public class IntroMenu : MonoBehaviour
{
	// ================================ System Layer begin ================================
	private	SystemLayerMgr		SLMgr;
	// ================================ System Layer end ================================

	public UIImageButton		ContinueBtn;
	
	void Awake()
	{
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		PPUtil.AddGlobalEventMgr();
		
		if(MainGameData.Instance.isCanLoad())
		{
		}
		else
		{
			// Greying the target and disabling UIButtonMessage makes the button look off and stops
			// it sending its click.
			ContinueBtn.target.color = Color.gray;
			ContinueBtn.GetComponent<UIButtonMessage>().enabled = false;
		}
	}
	
	// Use this for initialization
	void Start()
	{
		MainGameData.Instance.pmangPlus.updateArchievement(4067L);
		PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Start);
		
		// On Android a missing persistent data folder shows a warning whose only callback quits
		// the game.
		if(Application.platform == RuntimePlatform.Android && System.IO.Directory.Exists(Application.persistentDataPath) == false)
		{
			string str = PPUtil.NSLocalizedString("!! 알려드립니다 !!\\n\\n게임 데이터 저장소를 찾을 수 없습니다. 게임을 진행하실 수 없습니다. 만약 PC와 USB를 통한 연결 중이라면 연결을 종료한 후 다시 게임을 실행해 주시기 바랍니다.", "경고메시지");
			SLMgr.ShowMessage(str, "QuitCallback");
		}
	}
	
	private void QuitCallback()
	{
		Application.Quit();
	}
	
	private void archievementCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		if(MainGameData.Instance.pmangPlus.IsMemberLogined())
		{
			MainGameData.Instance.pmangPlus.archievement();
		}
		else
		{
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("피망플러스외부업체경고문", string.Empty), "archievementCallback2");
		}
	}

	private void archievementCallback2()
	{
		SLMgr.CloseMessage();
		MainGameData.Instance.pmangPlus.archievement();
	}

	private void scoreCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		if(MainGameData.Instance.pmangPlus.IsMemberLogined())
		{
			MainGameData.Instance.pmangPlus.myScore();
		}
		else
		{
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("피망플러스외부업체경고문", string.Empty), "scoreCallback2");
		}
	}
	
	private void scoreCallback2()
	{
		SLMgr.CloseMessage();
		MainGameData.Instance.pmangPlus.myScore();
	}

	private void newCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		MainGameData.Instance.LoadGlobal();
		PPFlurryAnalytics.LogGameStart("GOLBAL", "NEWGAME");
		Application.LoadLevel("PrologueScene");
	}
	
	private void continueCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// Save availability is checked again on click; a failed Load greys the button the same way
		// Awake does.
		if(MainGameData.Instance.isCanLoad())
		{
			if(MainGameData.Instance.Load())
			{
				// Resets these MainGameData flags after loading and before switching to
				// DefaultScene.
				MainGameData.Instance.isShowReport = false;
				MainGameData.Instance.battleWinCount = 0;
				MainGameData.Instance.isFirstAtHome = false;
				MainGameData.Instance.continueFlag = true;
				Application.LoadLevel("DefaultScene");
				PPFlurryAnalytics.LogGameStart("GOLBAL", "CONTINUEGAME");
			}
			else
			{
				Debug.Log("continue fail");
				PPFlurryAnalytics.LogGameStart("GOLBAL", "CONTINUEGAME_FAIL");
				ContinueBtn.target.color = Color.gray;
				ContinueBtn.GetComponent<UIButtonMessage>().enabled = false;
			}
		}
		else
		{
			Debug.Log("No save data!");
		}
	}
	
	private void optionCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
	}
	
	private void galleryCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		Application.LoadLevel("GalleryScene");
	}
	
	private void exitCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		Application.Quit();
	}
}
