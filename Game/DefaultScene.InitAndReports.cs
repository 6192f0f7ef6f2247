/*
 * Runs the home scene's start-up sequence and the outcomes of its random events. InitWithOwner
 * resets scene state, then moves through an optional 24-hour login bonus, achievement payouts,
 * monthly item effects and the month and year report panels. CheckEnding then either plays the
 * ending dialogue or passes control to CheckEvent. Steps are chained by passing method names as
 * strings to SLMgr.ShowTalk, ShowMessage and ShowMessageForItem, or to SendMessage and iTween's
 * oncomplete. The drunk, thief, fortune teller and Out handlers change actor.gameGold or
 * actor.gameDay, and the drunk, thief and fortune handlers end at CheckEventCompleteCallback.
 */
using System;
using System.Collections;
using UnityEngine;

public partial class DefaultScene : MonoBehaviour {
    /// <summary>
    /// Goes on to CheckRivalTalk only when CloseMessage returns true. Most callbacks below open
    /// with the same guard, so nothing further runs on a false result.
    /// </summary>
    void MakeMissionCallback() {
        if(SLMgr.CloseMessage()) {
            CheckRivalTalk();
        }
    }
    
	/// <summary>
	/// From game year 6 the farewell dialogue plays. Its lines are chained with CloseCallback and
	/// only the last names EndingCallback, so the ending step starts after the final line closes.
	/// Earlier years go on to CheckEvent.
	/// </summary>
	void CheckEnding() {
		int year = 0; int month = 0; int day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		if(year >= 6) {
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠, 제가 드디어 18살이 됐어요!", "딸"), (int)eActorImageIndex.성장기_얼굴_슬픔, "CloseCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("이제 제 힘으로 혼자 살때가 된거 같아요. 그동안 키워주셔서 감사합니다.", "딸"), (int)eActorImageIndex.성장기_얼굴_슬픔, "CloseCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("벌써 이날이 왔네요...", "집사 : 딸이 성인이 됨을 아쉬워함"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CloseCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("모쪼록 몸조심하세요 아가씨~", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CloseCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("네...", "딸 : 감동.큰소리로~"), (int)eActorImageIndex.성장기_얼굴_보통, "EndingCallback");
		}
		else {
			CheckEvent();
		}
	}
	
	/// <summary>
	/// The win chance grows with martial arts. With aMartialArts 200, percent is
	/// (int)(200*0.1+60)=80, and a GetRandom(0,100) roll at or below 80 wins 250G. Otherwise 500G
	/// is taken. Both branches finish at CheckEventCompleteCallback.
	/// </summary>
	void DrunkOkCallback() {
		if(SLMgr.CloseMessage()) {
			int percent = (int)(actor.GetAbility(eStat.aMartialArts) * 0.1f + 60);

			SLMgr.ShowTalk("", string.Format(PPUtil.NSLocalizedString("{0} 취객과 실랑이를 벌였다.", ""), PPUtil.PPJOSA(actor.actorName, "은")), "CloseCallback");  
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("취객", ""), PPUtil.NSLocalizedString("너~~ 거기 꼼~짝 말고 있어~~","취객"), (int)eActorImageIndex.취객_얼굴, "CloseCallback");
			if(PPUtil.GetRandom(0, 100) <= percent) {				
				SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("네~~~", "딸 : 취객을 놀리는 듯한 어투로"), (int)eActorImageIndex.성장기_얼굴_보통, "CloseCallback");								
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("취객", ""), PPUtil.NSLocalizedString("으랏차~", "취객 : 주먹을 휘두른다"), (int)eActorImageIndex.취객_얼굴, "CloseCallback");
				SLMgr.ShowTalk("", PPUtil.NSLocalizedString("취객은 헛손질을 하다 제풀에 쓰러져버렸다.", ""), "CloseCallback");  
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("취객", ""), PPUtil.NSLocalizedString("내 주먹맛이 어때! 딸꾹.. 근데 왜 땅이 하늘에 있냐...", "취객 : 헛손질하고 술주정."), (int)eActorImageIndex.취객_얼굴, "CloseCallback");
				SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("경찰아저씨~ 여기예요~~", "딸"), (int)eActorImageIndex.성장기_얼굴_보통, "CloseCallback");				
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("경찰", ""), PPUtil.NSLocalizedString("취객의 난동을 막아주셔서 감사합니다.","경찰"), (int)eActorImageIndex.경찰_얼굴, "CloseCallback");
				PPFlurryAnalytics.LogGold("MAKEGOLD", "이벤트:취객", 250);
				actor.gameGold += 250;
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("포상금으로 250G를 받았습니다.", ""), "CheckEventCompleteCallback");
			}
			else {
				SLMgr.ShowTalk("", string.Format(PPUtil.NSLocalizedString("{0} 끈질긴 취객에게서 겨우 빠져나왔다.", ""), PPUtil.PPJOSA(actor.actorName, "은")), "CloseCallback");  
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("취객", ""), PPUtil.NSLocalizedString("헤헤~ 별거 아니구나. 딸국~ 이건 내가 술값으로 쓰마!", "취객 : 돈을 강탈함."), (int)eActorImageIndex.취객_얼굴, "CloseCallback");
				PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:취객", 500);
				actor.gameGold -= 500;
				// Floors gold at zero, so a loss larger than the balance leaves 0 rather than a
				// negative amount.
				if(actor.gameGold < 0) {
					actor.gameGold = 0;
				}
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("취객에게 500G를 빼앗겼습니다.", ""), "CheckEventCompleteCallback");
			}
			// Saves after either outcome so the gold change persists.
			game.Save();
		}
	}
	
	/// <summary>
	/// Declining skips the roll but costs the same 500G as losing the struggle, with the same floor
	/// at zero.
	/// </summary>
	void DrunkCancelCallback() {
		if(SLMgr.CloseMessage()) {
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("취객", ""), PPUtil.NSLocalizedString("헤헤~ 착한 아이구나. 딸꾹~ 이건 내가 술값으로 쓰마!", "취객 : 돈을 강탈함."), (int)eActorImageIndex.취객_얼굴, "CloseCallback");
			PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:취객", 500);
			actor.gameGold -= 500;
			if(actor.gameGold < 0) {
				actor.gameGold = 0;
			}
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("취객에게 500G를 빼앗겼습니다.", ""), "CheckEventCompleteCallback");
			game.Save();
		}
	}
	
	/// <summary>
	/// Same shape as DrunkOkCallback with a base of 50: aMartialArts 300 gives (int)(30+50)=80. A
	/// win pays 500G and a loss takes 500G, floored at 0.
	/// </summary>
	void ThiefOkCallback() {
		if(SLMgr.CloseMessage()) {
			int percent = (int)(actor.GetAbility(eStat.aMartialArts) * 0.1f + 50);

			SLMgr.ShowTalk("", string.Format(PPUtil.NSLocalizedString("{0} 도둑에 맞서 싸웠다.", ""), PPUtil.PPJOSA(actor.actorName, "은")), "CloseCallback");  
			SLMgr.ShowTalk("", PPUtil.NSLocalizedString("퍽!퍽!퍽!", "도둑 패는 소리"), "CloseCallback");
			if(PPUtil.GetRandom(0, 100) <= percent) {
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("도둑", ""), PPUtil.NSLocalizedString("윽! 으악~!", "도둑 : 맞고 비명"), (int)eActorImageIndex.도둑_얼굴, "CloseCallback"); 
				SLMgr.ShowTalk("", string.Format(PPUtil.NSLocalizedString("{0}의 발차기에 도둑이 쓰러졌다.", ""), actor.actorName), "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("도둑", ""), PPUtil.NSLocalizedString("이런 제기랄! 감옥에 갔다 나와서 꼭 다시 털어주마!", "도둑 : 잡히고 난후"), (int)eActorImageIndex.도둑_얼굴, "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("경찰", ""), PPUtil.NSLocalizedString("도둑을 잡아주셔서 감사합니다. 이건 포상금입니다.","경찰"), (int)eActorImageIndex.경찰_얼굴, "CloseCallback");
				PPFlurryAnalytics.LogGold("MAKEGOLD", "이벤트:도둑", 500);
				actor.gameGold += 500;
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("소지금이 500G 늘어났습니다.", ""), "CheckEventCompleteCallback");
			}
			else {
				SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아야야야~~", "딸 : 도둑에게 싸움에서 짐"), (int)eActorImageIndex.성장기_얼굴_놀람, "CloseCallback");
				SLMgr.ShowTalk("", string.Format(PPUtil.NSLocalizedString("{0} 도둑을 이기지 못했다.", ""), PPUtil.PPJOSA(actor.actorName, "은")), "CloseCallback");  				
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("도둑", ""), PPUtil.NSLocalizedString("하하하~ 별거 아니구나. 자~ 이만~","도둑"), (int)eActorImageIndex.도둑_얼굴, "CloseCallback");
				PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:도둑", 500);
				actor.gameGold -= 500;
				if(actor.gameGold < 0) {
					actor.gameGold = 0;
				}
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("500G를 빼앗겼습니다.", ""), "CheckEventCompleteCallback");
			}
			game.Save();
		}
	}
	
	/// <summary>
	/// Refusing to fight costs 1000G, double the loss from fighting and losing, floored at 0.
	/// </summary>
	void ThiefCancelCallback() {
		if(SLMgr.CloseMessage()) {
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("도둑", ""), PPUtil.NSLocalizedString("하하하~ 겁쟁이들 다~ 훔쳐가 주마!", "도둑 : 도망가는 딸을 보며"), (int)eActorImageIndex.도둑_얼굴, "CloseCallback");
			PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:도둑", 1000);
			actor.gameGold -= 1000;
			if(actor.gameGold < 0) {
				actor.gameGold = 0;
			}
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("1000G를 빼앗겼습니다.", ""), "CheckEventCompleteCallback");
			game.Save();
		}		
	}
	
	/// <summary>
	/// The visit is counted and achievements are updated before the CloseMessage guard, so they are
	/// recorded even when the guard returns false.
	/// </summary>
	void FortuneOkCallback() {
		actor.AddEventCount(eEventType.MeetFortuneTeller);

		// Thresholds of 1 and 5 visits unlock the two fortune teller achievements.
		// updateArchievement is called again on every later visit that meets a threshold.
		if(actor.GetEventCount(eEventType.MeetFortuneTeller) >= 1) MainGameData.Instance.pmangPlus.updateArchievement((long)ePMANG_ARCHIEVEMENT.EVENT_FORTUNETELLER_MET);
		if(actor.GetEventCount(eEventType.MeetFortuneTeller) >= 5) MainGameData.Instance.pmangPlus.updateArchievement((long)ePMANG_ARCHIEVEMENT.EVENT_FORTUNETELLER_MET_PLUS);

		if(SLMgr.CloseMessage()) {            
			ShowEventImage("ui_default_13");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("점쟁이", ""), PPUtil.NSLocalizedString("수리수리 마수리 아브라카타브라 우왕우왕굳~ 미래야 보여라!","점쟁이" ), (int)eActorImageIndex.점쟁이_얼굴_놀람, "ShowEventWhiteFadeInCallback");
			SLMgr.ShowTalk("", PPUtil.NSLocalizedString("번쩍!", "점쟁이 수정구가 빛을 발함"), "ShowEventWhiteFadeOutCallback");
			SLMgr.ShowTalk("", PPUtil.NSLocalizedString("수정구가 빛나면서 무언가 아른거린다.", ""), "CloseCallback"); 
			// Two predictions are taken. When the one without the ruby check differs, an extra
			// line names that ending as reachable with more rubies.
			int cEndingIndex = PPEnding.GetCurrentEndingIndex(actor);
			int cEndingIndexWithNoCheckRuby = PPEnding.GetCurrentEndingIndexWithNoCheckRuby(actor);
			string sFortuneMessage = string.Format(PPUtil.NSLocalizedString("{0}의 기운이 느껴집니다.", "점쟁이 : 장래를 점침"), PPEnding.GetEndingGoalString(cEndingIndex));
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("점쟁이", ""), sFortuneMessage, (int)eActorImageIndex.점쟁이_얼굴_놀람, "CloseCallback");
			if(cEndingIndex != cEndingIndexWithNoCheckRuby) {
				string sFortuneMessage2 = string.Format(PPUtil.NSLocalizedString("하지만, 고귀한 루비의 도움을 더 받으실 수 있다면 {0} 되실 수도 있습니다.", "점쟁이 : 장래를 점침"), PPUtil.PPJOSA(PPEnding.GetEndingGoalString(cEndingIndexWithNoCheckRuby), "가"));
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("점쟁이", ""), sFortuneMessage2, (int)eActorImageIndex.점쟁이_얼굴_놀람, "CloseCallback");
			}
			// Unless _fortuneFreeCharge is set, the fee is 200G per game year, so year 3 costs
			// 600G.
			if(!_fortuneFreeCharge) {
				int year = 0, month = 0, day = 0;
				PPUtil.GetCurrentDate(ref year, ref month, ref day);
				PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:점쟁이", year * 200);
				actor.gameGold -= year * 200;
				game.Save();
			}
			// If the prediction matches actor.actorEndingIndex, the reassuring reply plays.
			// Otherwise the reply depends on goalDifficult1 of the predicted entry in
			// game.endingGoalArray.
			if(actor.actorEndingIndex == cEndingIndex) {
				SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("와~ 정말요?", "딸 : 기뻐하며"), (int)eActorImageIndex.성장기_얼굴_보통, "HideEventImageCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("점쟁이가 돌아갔습니다. 바라는대로 잘 자라고 있다고 합니다.","집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CheckEventCompleteCallback");
			}
			else {
				CEndingGoalItem goal_item = (CEndingGoalItem)game.endingGoalArray[cEndingIndex];
				// Difficulty 0 counts as good news. Difficulty 1 to 3, or ending index 50, gives a
				// middling reading, and anything else a bad one. Each branch hides the event image
				// after its first line and ends at CheckEventCompleteCallback.
				if(goal_item.goalDifficult1 == 0) {
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("와 정말요?", "딸 : 기뻐하며"), (int)eActorImageIndex.성장기_얼굴_보통, "HideEventImageCallback");
					SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("점쟁이가 돌아갔습니다. 진짜인지는 모르겠지만 좋은 예언입니다.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CloseCallback");
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("네~ 그랬으면 좋겠어요", "딸 : 기뻐하며"), (int)eActorImageIndex.성장기_얼굴_보통, "CheckEventCompleteCallback");
				}
				else if((goal_item.goalDifficult1 >= 1 && goal_item.goalDifficult1 <= 3) || cEndingIndex == 50) {
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("흠......", "딸 : 점쾌가 시원찮음"), (int)eActorImageIndex.성장기_얼굴_슬픔, "HideEventImageCallback");
					SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("점쟁이가 돌아갔습니다. 재미있으셨나요?","점쟁이"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CloseCallback");
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("음... 잘 모르겠어요.", "딸 : 점쾌가 시원찮음"), (int)eActorImageIndex.성장기_얼굴_보통, "CheckEventCompleteCallback");
				}
				else {
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("엥? 뭐라구요!?", "딸 : 점쾌가 나쁨"), (int)eActorImageIndex.성장기_얼굴_화남, "HideEventImageCallback");
					SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("점쟁이가 돌아갔습니다. 미래는 바뀔수도 있는 것이니 너무 신경쓰지 않으시는게 좋습니다.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CloseCallback");
					SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("당연하죠. 그럴리 없다구요.", "딸 : 나쁜 점쾌가 잘못됐다고 여김."), (int)eActorImageIndex.성장기_얼굴_화남, "CheckEventCompleteCallback");				
				}
			}
		}
	}
	
	void FortuneCancelCallback() {
		if(SLMgr.CloseMessage()) {
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("점쟁이가 돌아갔습니다. 뭐, 다음 기회도 있겠지요.","집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "CheckEventCompleteCallback");
		}		
	}
	
	/// <summary>
	/// Shared end point for every event branch in this file. The event layer is reset before
	/// CheckRivalTalk runs.
	/// </summary>
	void CheckEventCompleteCallback() {
		if(SLMgr.CloseMessage()) {			
			ResetEventLayer();
		    CheckRivalTalk();
		}
	}

	/// <summary>
	/// The overloads fill missing flags with false, so InitWithOwner(true, 2) equals
	/// InitWithOwner(true, 2, false, false).
	/// </summary>
	public object InitWithOwner(bool showReport, int battleWinCount) {
		return InitWithOwner(showReport, battleWinCount, false);
	}
	
	public object InitWithOwner(bool showReport, int battleWinCount, bool isFirstAtHome) {
	    return InitWithOwner(showReport, battleWinCount, isFirstAtHome, false);
	}
	
	/// <summary>
	/// Resets per-visit state, starts the start-up chain and returns this. showReport is kept in
	/// isShowReport and read only at the end of the chain, in checkPMangAchievementRewardComplete.
	/// </summary>
	public object InitWithOwner(bool showReport, int battleWinCount, bool isFirstAtHome, bool continueFlag) {
		PPUtil.TryMemoryClear();
		
		// Records the wall's current x as arrivalPositionX and clears the movement, magic touch
		// and menu flags before anything else runs.
		arrivalPositionX = goBG_Wall.transform.localPosition.x;
		isMoving = false;

		isMagicTouchMode = false;
		isMenuOpened = false;
		
        this.battleWinCount = battleWinCount;
        
        isShowReport = showReport;
        slideDistanceX = 0;
        
        isYearReport = false;
		
		isContinue = continueFlag;
		
        // _End acts as an unset marker. The animation type is then derived from the actor's age
        // and written back to game, so both copies agree.
        currentActorAniType = game.currentActorAniType;
        if(currentActorAniType == eActorAniType._End) {
            game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
            currentActorAniType = game.currentActorAniType;
        }
        PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Room);

		// A first arrival at home turns off events for this visit and saves at once.
		if(isFirstAtHome) {
			actor.canEvent = false;
			game.Save();                                  
		}
		
		// When the tutorial is shown, the login bonus and report chain are skipped here.
		if(game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.RUN)) {
		}
		else {
			bool ret = false;
			
			if(game.pmangPlus.IsLogined()) { // 피망상태 
				// A zero file time means no login stamp yet. The first logged-in visit only
				// records the time and pays nothing.
				if(actor.recentLoginDT.ToFileTimeUtc() == 0) { // 최초로 피망으로 간 경우 
					actor.recentLoginDT = System.DateTime.FromFileTimeUtc(game.pmangPlus.GetCurrentLoginDT().ToFileTimeUtc());
				}
				else {
					// The bonus is paid only when the current login is more than 24 hours after
					// the stored stamp. With a stamp at 10:00, 10:00 the next day does not qualify
					// but 10:01 does.
					if(actor.recentLoginDT.AddHours(24).ToFileTimeUtc() < game.pmangPlus.GetCurrentLoginDT().ToFileTimeUtc()) {
						ret = true;
						int bonusGold = 10000;
						Debug.Log("24HourEvent : lastDT("+actor.recentLoginDT.ToLocalTime()+"), currentDT("+game.pmangPlus.GetCurrentLoginDT().ToLocalTime()+"), Gold:"+bonusGold);
						actor.gameGold += bonusGold;
						// The stamp moves to the current login before saving, so the next bonus
						// needs another full 24 hours.
						actor.recentLoginDT = System.DateTime.FromFileTimeUtc( game.pmangPlus.GetCurrentLoginDT().ToFileTimeUtc() );
						actor.Save();
						// This talk's callback continues the chain, and ret blocks the direct call
						// below so checkEventDateTimeComplete is not also reached from here.
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), string.Format(PPUtil.NSLocalizedString("주인님, '피망플러스'라는 나라에서 아가씨를 위해 지원금 {0}G를 보내왔습니다. 24시간후에 또 보내온다고 합니다.", ""), PPUtil.ChangMoney(bonusGold.ToString())), (int)eActorImageIndex.집사_30대_얼굴_보통, "checkEventDateTimeComplete");
						PPFlurryAnalytics.LogGold("MAKEGOLD", "24시간이벤트", bonusGold);
					}
				}
			}
			
			if(!ret) {
				checkEventDateTimeComplete();
			}					
		}
		
		// DoIdle runs on every path, including the tutorial one.
		DoIdle();
		
		return this;
	}

	/// <summary>
	/// Continues only when CloseMessage returns true.
	/// </summary>
	void checkEventDateTimeComplete() {
		if(!SLMgr.CloseMessage()) return;

		checkPMangAchievementReward();
	}

	void checkPMangAchievementReward() {		
		int preDoneReward = 0;
		int unReceivedReward = 0;
		preDoneReward = game.pmangPlus.processPreDoneAchievementReward();
		unReceivedReward = game.pmangPlus.processUnReceivedAchievementReward();
		Debug.Log("@@@ checkPMangAchievementReward : "+game.pmangPlus.IsLogined()+" : "+game.pmangPlus.isUnlockedArchievement((int)ePMANG_ARCHIEVEMENT.VILLAGE_DAY_4900)+" : "+preDoneReward+" : "+unReceivedReward);
		
		// With no rewards, the talks are skipped and the chain continues at once.
		if(preDoneReward == 0 && unReceivedReward == 0) {
			checkPMangAchievementRewardComplete();
			return;
		}
		
		string preDoneMessageCallbackFunc = null;
		string unReceivedMessageCallbackFunc = null;
		
		// With two rewards, the first talk only closes and the second continues the chain, so the
		// completion step is named once. For example, rewards of 300 and 200 produce two talks and
		// 500G logged.
		if(preDoneReward > 0 && unReceivedReward > 0) {
			preDoneMessageCallbackFunc = "CloseCallback";
			unReceivedMessageCallbackFunc = "checkPMangAchievementRewardComplete";
		}
		else if(preDoneReward > 0) {
			preDoneMessageCallbackFunc = "checkPMangAchievementRewardComplete";
		}
		else if(unReceivedReward > 0) {
			unReceivedMessageCallbackFunc = "checkPMangAchievementRewardComplete";
		}
		
		if(preDoneMessageCallbackFunc != null) {
			SLMgr.ShowTalk(
				PPUtil.NSLocalizedString("집사", ""), 
				string.Format(PPUtil.NSLocalizedString("주인님, '피망플러스'라는 나라에서 이제까지의 업적 달성 상금 {0}G를 보내왔습니다.", ""), preDoneReward), 
				(int)eActorImageIndex.집사_30대_얼굴_보통, 
				preDoneMessageCallbackFunc
			);
			// Gold is added here, in the same call that shows the talk, not when the player closes
			// it.
			actor.gameGold += preDoneReward;
		}
		
		if(unReceivedMessageCallbackFunc != null) {
			SLMgr.ShowTalk(
				PPUtil.NSLocalizedString("집사", ""), 
				string.Format(PPUtil.NSLocalizedString("주인님, '피망플러스'라는 나라에서 업적 달성을 축하하며 상금 {0}G를 보내왔습니다.", ""), unReceivedReward), 
				(int)eActorImageIndex.집사_30대_얼굴_보통, 
				unReceivedMessageCallbackFunc
			);
			actor.gameGold += unReceivedReward;
		}
		
		// Neither callback is set only when neither reward is positive, for example a negative
		// value paired with zero. Otherwise the total is logged, and the unlocked achievements and
		// the game are saved.
		if(preDoneMessageCallbackFunc == null && unReceivedMessageCallbackFunc == null) {
			checkPMangAchievementRewardComplete();
		}
		else {
			PPFlurryAnalytics.LogGold("MAKEGOLD", "피망업적", (preDoneReward+unReceivedReward));
			game.pmangPlus.saveUnlockedArchievement();
			game.Save();
		}	
	}
	
	/// <summary>
	/// Picks the next step by name through SendMessage. DontRequireReceiver means no error is
	/// raised if no component on this object has the method.
	/// </summary>
	void checkPMangAchievementRewardComplete() {
		if(!SLMgr.CloseMessage()) return;
	  
        if(isShowReport) {
            gameObject.SendMessage("ProcessMonthAbilityAndGoMonthReportCallback", SendMessageOptions.DontRequireReceiver);
        }
        else {
            gameObject.SendMessage("NoReportCallback", SendMessageOptions.DontRequireReceiver);    
        }
	}

	/// <summary>
	/// Hides the help-book button while a poster is open. Both close variants show it again, and
	/// the start-up variant also continues to CheckEnding.
	/// </summary>
	void OpenPosterCallback() {
		buttonHelpBook.SetActiveRecursively(false);
		DoMenuClose();
	}
	
	void ClosePoster() {
		buttonHelpBook.SetActiveRecursively(true);
	}
	
	void ClosePosterForStartUp() {
		buttonHelpBook.SetActiveRecursively(true);
		CheckEnding();
	}
	
	/// <summary>
	/// Acts only while _isTouchEnabled is false. Both branches reach CheckEnding, and a birthday
	/// value under 100000 also closes the menu first.
	/// </summary>
	void NoReportCallback() {
		if(!_isTouchEnabled) {
			if(actor.actorBirthDay < 100000) {
				DoMenuClose();
				CheckEnding();
			}
			else {
				CheckEnding();
			}
		}
	}
	
   /// <summary>
   /// Destroys the closed report panel. In month 1 it then opens one more panel as the yearly
   /// report (Init mode 1) and sets isYearReport, so closing that panel takes the other branch.
   /// </summary>
   public void CloseReport() {       
	  Destroy(panelReport.gameObject);
	  panelReport = null;
	     
	  int year = 0; int month = 0; int day = 0;
	  PPUtil.GetCurrentDate(ref year, ref month, ref day);
	     
	  if(month == 1 && !isYearReport) {
          isYearReport = true;
          GameObject preObj = Resources.Load("Default/panelReport") as GameObject;
          panelReport = PPUtil.AddPrefabsObject(preObj, panelActor.transform.parent, preObj.transform.localPosition, preObj.transform.localScale).GetComponent<UIPanel>();
          preObj = null;
          panelReport.gameObject.GetComponent<panelReport_Control>().Init(gameObject, 1);                                                                                      
	  }  
	  else {
          // panelReport was cleared above, so this branch always reaches CheckEnding.
          isYearReport = false;
          
          if(panelReport == null) {                             
              CheckEnding();
          }
	  }	  
   }
   
   /// <summary>
   /// Year 1 month 1 has no month behind it, so the report is skipped. Otherwise a monthly report
   /// panel (Init mode 0) is built under panelActor's parent, with this object passed to its Init.
   /// </summary>
   void MonthReportCallback() {
       int year = 0; int month = 0; int day = 0;
       PPUtil.GetCurrentDate(ref year, ref month, ref day);

       if(year == 1 && month == 1) {
           CheckEnding();
           return;
       }
      
      GameObject preObj = Resources.Load("Default/panelReport") as GameObject;
      panelReport = PPUtil.AddPrefabsObject(preObj, panelActor.transform.parent, preObj.transform.localPosition, preObj.transform.localScale).GetComponent<UIPanel>();
      preObj = null;
      panelReport.gameObject.GetComponent<panelReport_Control>().Init(gameObject, 0);
   }
   
   void MonthReportCloseCallback() {
	    if(SLMgr.CloseMessage()) {			
			CheckEnding();
		}
   }

	/// <summary>
	/// Applies each equipped item's monthly stat effect and builds one message per affected item.
	/// The messages are shown in order, and only the last continues to MonthReportCallback. With no
	/// effects it goes straight there.
	/// </summary>
	void ProcessMonthAbilityAndGoMonthReportCallback() {
		ArrayList gameItemIdxArray = new ArrayList();
		ArrayList messageArray = new ArrayList();
		
		foreach(int itemIdx in actor.equipGameItemArray) {
			CGameItem gameItem = (CGameItem)game.gameItemArray[itemIdx];
			// itemSAbilityType0 of -1 means the item has no monthly effect. 999 applies the value
			// to all four assessment stats.
			if(gameItem.itemSAbilityType0 != -1) {
				if(gameItem.itemSAbilityType0 == 999) {
					actor.SetAbility(eStat.aMartialArtsAssessment, gameItem.itemSAbilityValue0);
					actor.SetAbility(eStat.aHouseworkAssessment, gameItem.itemSAbilityValue0);
					actor.SetAbility(eStat.aSocialityAssessment, gameItem.itemSAbilityValue0);
					actor.SetAbility(eStat.aArtsAssessment, gameItem.itemSAbilityValue0);
				}
				else {
					actor.SetAbility((eStat)gameItem.itemSAbilityType0, gameItem.itemSAbilityValue0);	
				}
				
				string message = string.Empty;
				// Furniture puts the item name in the '와' particle form. The value is prefixed
				// with '+' only when positive, so 5 shows '+5', -3 shows '-3' and 0 shows '0'.
				if(gameItem.itemSubType == (int)eSubType.가구) {
					message = string.Format(PPUtil.NSLocalizedString("한 달 동안 {0} 함께 지내서 {1} {2}되었습니다.", ""), 
						PPUtil.PPJOSA(gameItem.itemName, "와"), 
						PPUtil.PPJOSA(MainGameData.GetStatName((eStat)gameItem.itemSAbilityType0), "이"), 
						(gameItem.itemSAbilityValue0 > 0 ? "+"+gameItem.itemSAbilityValue0 : ""+gameItem.itemSAbilityValue0));
				}
				else {
					message = string.Format(PPUtil.NSLocalizedString("한 달 동안 {0}의 효과로 {1} {2}되었습니다.", ""), 
						gameItem.itemName, 
						PPUtil.PPJOSA(MainGameData.GetStatName((eStat)gameItem.itemSAbilityType0), "이"), 
						(gameItem.itemSAbilityValue0 > 0 ? "+"+gameItem.itemSAbilityValue0 : ""+gameItem.itemSAbilityValue0));
				}
				
				gameItemIdxArray.Add(itemIdx);
				messageArray.Add(message);
			}
		}	

		if(gameItemIdxArray.Count > 0) {
			int itemIdx = -1;
			string message = string.Empty;
			
			for(int i=0; i<gameItemIdxArray.Count; i++) {
				itemIdx = (int)gameItemIdxArray[i];
				message = (string)messageArray[i];
				
				// Only the last message carries the continuation callback; earlier ones just
				// close.
				if((i+1) == gameItemIdxArray.Count) {
					SLMgr.ShowMessageForItem("", message, itemIdx, "ProcessMonthAbilityAndGoMonthReportCompleteCallback");//한달이 지날 때마다 호출 된다. 일정 능력치 증가
				}
				else {
					SLMgr.ShowMessageForItem("", message, itemIdx, "CloseCallback");//한달이 지날 때마다 호출 된다. 일정 능력치 증가
				}
			}
		}
		else {
			MonthReportCallback();
		}	
	}
	
	void ProcessMonthAbilityAndGoMonthReportCompleteCallback() {
	  	// Continues to MonthReportCallback only after the last item message closes.
	  	if(!SLMgr.CloseMessage()) return;

		MonthReportCallback();	
	}
	
	/// <summary>
	/// Works as a toggle: calling it while the menu is open closes the menu instead.
	/// </summary>
	public void DoMenuOpen() {	    
	    if(!isMenuOpened) {
            PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
            panelMenu.GetComponent<panelMenu_Control>().MenuOpen();
            isMenuOpened = true;
	    }
	    else {	        
            DoMenuClose();
	    }
	}
	
	/// <summary>
	/// Does nothing when the menu is already closed, so callers can call it unconditionally.
	/// </summary>
	public void DoMenuClose() {
	    if(isMenuOpened) {
            PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
            panelMenu.GetComponent<panelMenu_Control>().MenuClose();
            isMenuOpened = false;
	    }
	}
	
	public bool IsMenuOpen() {
	    return isMenuOpened;
	}
	
	void DoMenuCloseCallback() {
	}
	
	/// <summary>
	/// Records the help-item achievement on every open. The help book prefab is created under
	/// panelActor's parent with a fixed name.
	/// </summary>
	void OpenHelpbookCallback() {
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		MainGameData.Instance.pmangPlus.updateArchievement((int)ePMANG_ARCHIEVEMENT.VILLAGE_HELP_ITEM);
				
		GameObject preObj = Resources.Load("Helpbook/Helpbook") as GameObject;
		GameObject obj = PPUtil.AddPrefabsObject(preObj, panelActor.transform.parent, preObj.transform.localPosition, preObj.transform.localScale);
		obj.name = "DefaultSceneHelpBook";
		preObj = null;
	}
	
	/// <summary>
	/// Generic callback for lines that should only close without continuing the chain.
	/// </summary>
	void CloseCallback() {
		SLMgr.CloseMessage();
	}
	
	/// <summary>
	/// Advances actor.gameDay one day per tick. iTween.MoveTo with only a time and oncomplete
	/// serves as a timer that calls back here. Ticks continue while gameDayToSpend &gt; gameDay+1,
	/// so with gameDay 10 and a target of 13 the day goes to 11, then 12, then stops.
	/// </summary>
	void OutSpendDayCallback() {
	    if(!isSpendDayEnd) {
	        if(gameDayToSpend > (actor.gameDay+1)) {	 	            
    	        int year = 0, month = 0, day = 0;
            	PPUtil.GetCurrentDate(ref year, ref month, ref day);

    	        actor.gameDay++;
    	        // The delay shrinks as the target nears. With 20 days left, normal speed waits
    	        // 0.2s and double speed 0.1s.
    	        float duration = 0;
    	        if(isSpendSpeedDouble) { // 1단위당 0.005초 	            
    	            duration = (gameDayToSpend - actor.gameDay)*0.005f;
    	            int month1 = 0;
            	    PPUtil.GetCurrentDate(ref year, ref month1, ref day);
            	    // Only in double-speed mode is the window background reloaded when the month
            	    // changes mid-run.
            	    if(month != month1) {
                	    goBG_Window.GetComponent<BG_Window_Control>().Reload();
            	    }
    	        }
    	        else { // 1단위당 0.01초
    	            duration = (gameDayToSpend - actor.gameDay)*0.01f;
    	        }
    	        iTween.MoveTo(gameObject, iTween.Hash("time", duration, "oncomplete", "OutSpendDayCallback"));
	        }
	        else {
	            // One more zero-time tick lets the end branch run, which schedules OutEndCallback.
	            isSpendDayEnd = true;
    	        iTween.MoveTo(gameObject, iTween.Hash("time", 0, "oncomplete", "OutSpendDayCallback"));
	        }
	    }
	    else {
    	    iTween.MoveTo(gameObject, iTween.Hash("time", 0, "oncomplete", "OutEndCallback"));
	    }    
	}
	
	/// <summary>
	/// With 500G or more, the search takes the current month's length at normal speed. Otherwise it
	/// takes the current and next months at double speed: February gives 28+31=59 days and December
	/// gives 31+31=62.
	/// </summary>
	void OutOkCallback() {
	    if(SLMgr.CloseMessage()) {
    	    // February is fixed at 28 days. month is 1-based, so month-1 indexes the current month
    	    // and month indexes the next.
    	    int[] dayArray = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};	    	    
    	    
    	    int year = 0, month = 0, day = 0;
            PPUtil.GetCurrentDate(ref year, ref month, ref day);
  	        
    	    gameDayToSpend = actor.gameDay;
            if(actor.gameGold >= 500) {            
            	PPUtil.GetCurrentDate(ref year, ref month, ref day);            	
                gameDayToSpend += dayArray[month-1];
                PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:가출", 500);
                actor.gameGold -= 500;
    	        isSpendDayEnd = false;
    	        isSpendSpeedDouble = false;
    	        // The day ticking starts before the talks. OutFastTouchCallback on the first talk
    	        // cuts the ticking short, and OutCompleteCallback follows the second talk.
    	        OutSpendDayCallback();
    	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("사람들을 고용해서 아가씨를 찾아보겠습니다. 걱정이 됩니다.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutFastTouchCallback");
    	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨를 찾는데 500G가 소모되었습니다.\\n한달이나 걸렸군요.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutCompleteCallback");
            }
            else {    
                gameDayToSpend += dayArray[month-1];
                if(month == 12) {
                    gameDayToSpend += dayArray[0];
                }
                else {
                    gameDayToSpend += dayArray[month];                    
                }
    	        isSpendDayEnd = false;
    	        isSpendSpeedDouble = true;
    	        OutSpendDayCallback();
    	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아~ 사람들을 고용할 비용이 부족합니다. 제가 혼자 찾아보겠습니다.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutFastTouchCallback");
    	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("비용이 부족해서 아가씨를 찾는데 두달이나 걸렸군요.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutCompleteCallback");
            }    	                 	        
	    }
	}
	
	/// <summary>
	/// Refusing always takes the two-month, double-speed path and costs no gold.
	/// </summary>
	void OutCancelCallback() {
	    if(SLMgr.CloseMessage()) {
    	    int[] dayArray = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};	    	    
    	    
    	    int year = 0, month = 0, day = 0;
            PPUtil.GetCurrentDate(ref year, ref month, ref day);
  	        
    	    gameDayToSpend = actor.gameDay;
        	PPUtil.GetCurrentDate(ref year, ref month, ref day);            	
            gameDayToSpend += dayArray[month-1];
            if(month == 12) {
                gameDayToSpend += dayArray[0];
            }
            else {
                gameDayToSpend += dayArray[month];                    
            }
	        isSpendDayEnd = false;
	        isSpendSpeedDouble = true;
	        OutSpendDayCallback();
	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨~ 어디 계신가요~ 어디서 울고계시지나 않으실지...", "집사 : 아가씨 가출"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutFastTouchCallback");
	        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨를 찾는데 두달이나 걸렸군요.", "집사"), (int)eActorImageIndex.집사_30대_얼굴_보통, "OutCompleteCallback");
	    }
	}
	
	/// <summary>
	/// Setting isSpendDayEnd makes the next OutSpendDayCallback tick finish, leaving gameDay
	/// wherever it has reached.
	/// </summary>
	void OutFastTouchCallback() {
		if(!isSpendDayEnd) {
    		isSpendDayEnd = true;
    	}
	}
}
