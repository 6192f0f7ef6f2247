/*
 * Builds a debug panel of cheat buttons and applies each cheat to the shared MainGameData and its
 * actor. Awake caches the game data, the actor and the DefaultScene on "UI Root (2D)", hides the
 * template button, then clones it once per cheat. Each clone's UIButtonMessage is given the name
 * of a method in this class. Callbacks change gold, the game day, tutorial and ending state or
 * stress; most then save, and the date and stress cheats also restart the scene's idle animation.
 */
using System.Linq;

using UnityEngine;

public class panelCheat_Control : MonoBehaviour {
	public GameObject buttonCheat;
	
	MainGameData _game;
	PPActor _actor;
	DefaultScene _defaultSceneScript;
	
	int cheatMenuCount;
	
	void Awake ()
	{
		_game = MainGameData.Instance;
		_actor = _game.actor;
		
		GameObject go = GameObject.Find("UI Root (2D)");
		_defaultSceneScript = go.GetComponent<DefaultScene>();
		
		// 버튼중 메뉴는 비활성화
		buttonCheat.SetActiveRecursively(false);
		// 새로운 버튼을 추가합니다.
		AddNewCheatButton("Gold +100000", "plus2GoldCallback");
		AddNewCheatButton("Gold -100000", "minus2GoldCallback");	
		AddNewCheatButton("Gold +10000", "plusGoldCallback");
		AddNewCheatButton("Gold -10000", "minusGoldCallback");	
		AddNewCheatButton("TimeMachine: -1Month", "timeMachineCallback");
		AddNewCheatButton("TimeMachine: +1Month", "timeMachine2Callback");
		AddNewCheatButton("Reset tutorial flag", "resetTutorialFlagCallback");
		AddNewCheatButton("Reset PimangPlus", "pmangPlusResetCallback");
		AddNewCheatButton("Set Ending(-1)", "forceEndingUpCallback");
		AddNewCheatButton("Set Ending(+1)", "forceEndingDownCallback");
		AddNewCheatButton("Set All EndingFlags", "setAllEndingFlagCallback");
		AddNewCheatButton("Reset All EndingFlags", "resetAllEndingFlagCallback");
		AddNewCheatButton("Set Ill", "setIllCallback");
		
	}
	
	/// <summary>
	/// Buttons fill two columns: an even count goes to x -150 and an odd one to x 150, and each
	/// pair drops 80 units below the template's y, so the fifth button (count 4) lands at x -150,
	/// 160 units down.
	/// </summary>
	void AddNewCheatButton (string text, string callback)
	{
		// 버튼을 추가합니다
		GameObject go = PPUtil.AddPrefabsObject(buttonCheat, gameObject.transform);
		// 메시지 변경
		go.GetComponentInChildren<UILabel>().text = text;
		// 메시지 변경
		go.GetComponentInChildren<UIButtonMessage>().functionName  = callback;
		// 위치 변경
		go.transform.localPosition = new Vector3((cheatMenuCount%2 == 0)? -150 : 150, (go.transform.localPosition.y - 80 * (cheatMenuCount / 2)), go.transform.localPosition.z );
		
		// 갯수를 카운트
		cheatMenuCount ++;
	}
	
	void CloseCallback() {
		Destroy(gameObject);
	}
	
	void addMainMenuCallback() {
		_game.Save();
		Application.LoadLevel("MainMenu");
	}
	
	void plusGoldCallback() {
		_actor.gameGold += 10000;
		// Gold is clamped to 0..9999999 here and in the other gold cheats, and each change is
		// saved at once.
		if(_actor.gameGold > 9999999) {
			_actor.gameGold = 9999999;
		}
		
		_game.Save();
	}
	
	void minusGoldCallback() {
		_actor.gameGold -= 10000;
		if(_actor.gameGold < 0) {
			_actor.gameGold = 0;
		}
		
		_game.Save();
	}
	
	void plus2GoldCallback() {
		_actor.gameGold += 100000;
		if(_actor.gameGold > 9999999) {
			_actor.gameGold = 9999999;
		}
		
		_game.Save();
	}
	
	void minus2GoldCallback() {
		_actor.gameGold -= 100000;
		if(_actor.gameGold < 0) {
			_actor.gameGold = 0;
		}
		
		_game.Save();
	}
	
	void timeMachineCallback() {
		int[] dayOfMonth = new int[] { 31,28,31,  30,31,30, 31,31,30,  31,30,31};
		
		int year = 0,month= 0,day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		
		// Steps the month value back by two before indexing the day table: a value of 3 gives
		// index 1, so 28 days are removed, while 1 or 0 goes below zero and wraps to index 11 (31
		// days). The game day never drops below 1.
		month --;
		month --;
		if(month < 0) {
			month = 11;
		}
		
		_actor.gameDay -= dayOfMonth[month];
		if(_actor.gameDay <= 0) {
			_actor.gameDay = 1;	
		}
		
		_game.Save();
		
		// Recomputes the animation type for the new day and restarts idle, then reloads the
		// background window.
		_game.currentActorAniType = _actor.GetCurrentActorAniType();
		_defaultSceneScript.currentActorAniType = _game.currentActorAniType;
		_defaultSceneScript.ForceStop();
		_defaultSceneScript.DoIdle();
		
		// 담벼락도 갱신..
		_defaultSceneScript.goBG_Window.GetComponent<BG_Window_Control>().Reload();
	}
	
	void timeMachine2Callback() {
		int[] dayOfMonth = new int[] { 31,28,31,  30,31,30, 31,31,30,  31,30,31};
		
		int year = 0,month= 0,day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		// Indexes the table with the month value minus one, so a value of 3 adds 31 days (index
		// 2); no upper limit is applied to the day.
		_actor.gameDay += dayOfMonth[month - 1];
		
		_game.Save();
		
		_game.currentActorAniType = _actor.GetCurrentActorAniType();
		_defaultSceneScript.currentActorAniType = _game.currentActorAniType;
		_defaultSceneScript.ForceStop();
		_defaultSceneScript.DoIdle();
		
		// 담벼락도 갱신..
		_defaultSceneScript.goBG_Window.GetComponent<BG_Window_Control>().Reload();
	}
	
	void gamecenterResetCallback() {
	}
	
	void showGamecenterCallback() {
	}
	
	void resetTutorialFlagCallback() {
		_game.tutorialMgr.resetAllFlag();
		_game.Save();
	}

	void pmangPlusResetCallback () {
		// Resets the pmangPlus data and clears its unlocked achievements without saving the game.
		MainGameData.Instance.pmangPlus.reset();
		MainGameData.Instance.pmangPlus.clearUnlockedArchievement();
	}
	
	void forceEndingUpCallback() {
		// Walks downward to the previous opened ending: from -1 it wraps to the last index,
		// unopened items are skipped by recursion, and reaching -1 ends the walk; with 5 endings
		// and none opened, -1 leads through 4, 3, 2, 1, 0 back to -1.
		_game.forceEndingIndex = _game.forceEndingIndex - 1;
		if(_game.forceEndingIndex <= -2) {
			_game.forceEndingIndex = _game.endingGoalArray.Count - 1;
		}

		if(_game.forceEndingIndex >= 0 && _game.forceEndingIndex <= _game.endingGoalArray.Count) {
			CEndingGoalItem endingItem = _game.endingGoalArray[_game.forceEndingIndex] as CEndingGoalItem;
			if(endingItem.isOpened == false) {
				forceEndingUpCallback();
			}
		}
	}
	
	void forceEndingDownCallback() {
		// Mirrors the walk upward: passing the last index sets -1, which stops the search.
		_game.forceEndingIndex = _game.forceEndingIndex + 1;
		if(_game.forceEndingIndex >= _game.endingGoalArray.Count) {
			_game.forceEndingIndex = -1;

		}
		
		if(_game.forceEndingIndex >= 0 && _game.forceEndingIndex <= _game.endingGoalArray.Count) {
			CEndingGoalItem endingItem = _game.endingGoalArray[_game.forceEndingIndex] as CEndingGoalItem;
			if(endingItem.isOpened == false) {
				forceEndingDownCallback();
			}
		}
	}
	
	void setAllEndingFlagCallback() {
		// Writes one flag per entry of endingGoalArray, so endingFlags has to hold at least that
		// many entries.
		for(int i = 0; i < _game.endingGoalArray.Count; i ++) {
			_actor.endingFlags[i] = 1;
		}
		_game.Save();
	}
	
	void resetAllEndingFlagCallback() {
		for(int i = 0; i < _game.endingGoalArray.Count; i ++) {
			_actor.endingFlags[i] = 0;
		}
		_game.Save();
	}

	void setIllCallback() {
		// Sets stress to 1000, then refreshes the animation type the same way as the date cheats.
		_actor.SetAbility(eStat.aStress, 1000);
		_game.Save();
		
		_game.currentActorAniType = _actor.GetCurrentActorAniType();
		_defaultSceneScript.currentActorAniType = _game.currentActorAniType;
		_defaultSceneScript.ForceStop();
		_defaultSceneScript.DoIdle();
	}
}
