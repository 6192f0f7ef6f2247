/*
 * Runs the callbacks fired by closed messages, talks and menu buttons during sickness, outing,
 * time-machine and talk events, plus magic-touch item use. The sickness path goes SickOkCallback
 * or SickCancelCallback, then a timed SickSpendDayCallback loop, then SickEndCallback, then
 * SickCompleteCallback, then MonthReportCallback. iTween.MoveTo on this gameObject with only a
 * time and an oncomplete name acts as a delay timer: the named method is sent as a message when
 * the time runs out. The fields gameDayToSpend, isSpendDayEnd and isSpendSpeedDouble carry the
 * target day and loop state between these calls. Sickness results are committed to actor.gameDay
 * only in SickEndCallback.
 */
using UnityEngine;

public partial class DefaultScene : MonoBehaviour
{
	//============================================================= for Event (message)
	// #1011 TouchEnable 연결해도 들어옴 -> 처음 창 열렸을 때 뜸 왜?? 닫을 때만 메시지 받고 싶은데 ㅠㅠ
	// 그래서 CloseCallback을 Message에만 연결
	void OutEndCallback()
	{
		// The whole body runs only when CloseMessage returns true.
		if(SLMgr.CloseMessage()) // 닫기 버튼은 아무일도 벌어지지 않음
		{
			// Commits the target day counted up while the event ran, then zeroes the target so it
			// isn't reused.
			actor.gameDay = gameDayToSpend;
			gameDayToSpend = 0;
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
			goBG_Window.GetComponent<BG_Window_Control>().Reload();
			// Sensitivity receives Morality + Grace − Sensitivity − 20; for Morality 60, Grace 40,
			// Sensitivity 50 that passes 30.
			int _overValue = (int)(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) - actor.GetRealAbility(eStat.aSensitivity));
			_overValue -= 20;
			actor.SetAbility(eStat.aSensitivity,_overValue);
			
			// Morality is adjusted only when Morality + Grace is at most Sensitivity after the
			// update above.
			if(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) <= actor.GetRealAbility(eStat.aSensitivity))
			{
				if(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) >= 0)
				{
					// Takes the gap |Morality + Grace − Sensitivity|; for a sum of 100 and
					// Sensitivity 120 this gives 20, and 21 after the increment.
					_overValue = (int)(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) - actor.GetRealAbility(eStat.aSensitivity));
					if(_overValue<0)
					{
						_overValue*=-1;
					}
				}
				else
				{
					// With a negative sum the value is |sum| + Sensitivity, so −10 and 30 give 40,
					// then 41.
					_overValue = (int)(Mathf.Abs(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace)) + actor.GetRealAbility(eStat.aSensitivity));
					if(_overValue<0)
					{
						_overValue*=-1;
					}
				}
				// The +1 keeps the value passed to Morality above zero even when the gap is 0.
				_overValue++;
				actor.SetAbility(eStat.aMorality, _overValue);
			}
			CheckCurrentStatus();
		}
		else if(SLMgr.CloseMessage()) // 파티에 가지는 않겠다는 표현
		{
			actor.gameDay = gameDayToSpend;
			gameDayToSpend = 0;
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
			goBG_Window.GetComponent<BG_Window_Control>().Reload();
			
			int _overValue = (int)(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) - actor.GetRealAbility(eStat.aSensitivity));
			_overValue -= 20;
			actor.SetAbility(eStat.aSensitivity,_overValue);
			
			if(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) <= actor.GetRealAbility(eStat.aSensitivity))
			{
				if(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) >= 0)
				{
					_overValue = (int)(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace) - actor.GetRealAbility(eStat.aSensitivity));
					if(_overValue<0)
					{
						_overValue*=-1;
					}
				}
				else
				{
					_overValue = (int)(Mathf.Abs(actor.GetRealAbility(eStat.aMorality) + actor.GetRealAbility(eStat.aGrace)) + actor.GetRealAbility(eStat.aSensitivity));
					if(_overValue<0)
					{
						_overValue*=-1;
					}
				}
				_overValue++;
				actor.SetAbility(eStat.aMorality, _overValue);
			}
			CheckCurrentStatus();
		}
	}
	
	void OutCompleteCallback()
	{
		if(SLMgr.CloseMessage()) // 닫기 버튼은 아무일도 벌어지지 않음
		{
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
            // Clears the per-day schedule results before the month report is scheduled.
            actor.ClearDayScheduleResultArray();

            // 이벤트가 끝나면 다시 진행되도록
            actor.canEvent = true;
            actor.canTalk = true;

			// Puts the market price multiplier back to 1.0 when the event closes.
			MainGameData.Instance.marketSale = 1.0f;

            // iTween을 위한 더미 오브젝트
            iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "oncomplete", "MonthReportCallback"));
		}
	}
	
	void SickSpendDayCallback()
	{
		// Once isSpendDayEnd is set, by the last step here or by SickFastTouchCallback, the next
		// call leaves the loop for SickEndCallback.
		if(isSpendDayEnd == false)
		{
			// Counting stops one day short of the target; SickEndCallback then assigns the full
			// target to gameDay.
			if(gameDayToSpend > actor.gameDay+1)
			{
				int year=0,month=0,day=0;
				// Reads the date before the increment, so month holds the month that was current
				// before this step.
				PPUtil.GetCurrentDate(ref year, ref month, ref day);
				actor.gameDay++;
				
				float _time = 0;
				if(isSpendSpeedDouble)
				{
					// The delay grows with the days left, so the loop speeds up toward the end.
					// For 50 days left the delay is 0.25 s here and 0.5 s at normal speed; for 1
					// day left it is 0.005 s.
					_time = ((float)(gameDayToSpend - actor.gameDay))*0.005f;
					int oldMonth=0;
					// Reads the date again after the increment, so oldMonth holds the new month;
					// only the faster mode reloads the background when the month changes.
					PPUtil.GetCurrentDate(ref year, ref oldMonth, ref day);
					if(month != oldMonth)
					{
						goBG_Window.GetComponent<BG_Window_Control>().Reload();
					}
				}
				else
				{
					_time = ((float)(gameDayToSpend - actor.gameDay))*0.01f;
				}
				iTween.MoveTo(gameObject, iTween.Hash("time", _time, "oncomplete", "SickSpendDayCallback"));
			}
			else
			{
				isSpendDayEnd = true;
				// Reschedules itself at once so the next call takes the finished branch.
				iTween.MoveTo(gameObject, iTween.Hash("time", 0.0f, "oncomplete", "SickSpendDayCallback"));
			}
		}
		else
		{
			iTween.MoveTo(gameObject, iTween.Hash("time", 0.0f, "oncomplete", "SickEndCallback"));
		}
	}
	
	void SickOkCallback()
	{
		if(SLMgr.CloseMessage())
		{
			// Month lengths without leap years, indexed from 0, while GetCurrentDate gives month
			// from 1 to 12.
			int[] monthDays = {31,28,31,30,31,30,31,31,30,31,30,31};
			int year=0,month=0,day=0;
			// The target starts from today and is raised by whole month lengths below.
			gameDayToSpend = actor.gameDay;
			PPUtil.GetCurrentDate(ref year, ref month, ref day);
			
			if(actor.gameGold >= 500) // 500G 소비
			{
				// With 500 gold or more, recovery takes the length of the current month; in March
				// that adds 31 days.
				gameDayToSpend += monthDays[month-1]; // 이번달 날짜 추가
				
                PPFlurryAnalytics.LogGold("SPENDGOLD", "이벤트:병", 500);

				actor.gameGold-=500;
				
				isSpendDayEnd = false;
				isSpendSpeedDouble = false;
				// Starts the day loop at normal speed; the talks below are shown while it runs.
				SickSpendDayCallback();
				
				// 구할수 있을때 대사
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨, 이 약을 드시고 빨리 나으세요.", "집사 : 아가씨 병걸림"), 14, "SickFastTouchCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨를 치료하는데 500G가 소모되었습니다.\\n한달이나 걸렸군요.", "집사"), 14, "SickCompleteCallback");
			}
			else // 돈이 부족할 경우에는 2달 걸림
			{
				// Without enough gold, recovery takes this month plus the next. November gives 30
				// + 31 = 61 days, and December wraps to January for 31 + 31 = 62.
				gameDayToSpend += monthDays[month-1]; // 이번달 날짜 추가
				
				if(month == 12) // 12월달이면..
				{
					gameDayToSpend += monthDays[0]; // 1월 날짜 추가
				}
				else
				{
					gameDayToSpend += monthDays[month]; // 다음달 날짜 추가
				}

				isSpendDayEnd = false;
				// Two-month recovery runs the loop at the faster rate, with background reloads
				// when the month changes.
				isSpendSpeedDouble = true;
				SickSpendDayCallback();
				
				// 구할수 없을때 대사
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨... 약이 비싸서 구하진 못해지만, 제가 간호해드릴테니 빨리 건강해지세요.", "집사 : 약을 구하지 못해 안타까움"), 14, "SickFastTouchCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("비용이 부족해서 아가씨를 치료하는데 두달이나 걸렸군요.", "집사"), 14, "SickCompleteCallback");
			}
		}
	}
	
	void SickCancelCallback()
	{
		if(SLMgr.CloseMessage())
		{
			// Runs the same two-month recovery as the low-gold path of SickOkCallback, with no
			// gold check and no charge.
			int[] monthDays = {31,28,31,30,31,30,31,31,30,31,30,31};
			int year=0,month=0,day=0;
			gameDayToSpend = actor.gameDay;
			PPUtil.GetCurrentDate(ref year, ref month, ref day);
			
			gameDayToSpend += monthDays[month-1]; // 이번달 날짜 추가
			
			if(month == 12) // 12월달이면..
			{
				gameDayToSpend += monthDays[0]; // 1월 날짜 추가
			}
			else
			{
				gameDayToSpend += monthDays[month]; // 다음달 날짜 추가
			}

			isSpendDayEnd = false;
			isSpendSpeedDouble = true;
			SickSpendDayCallback();
			
			// 구할수 없을때 대사
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨, 제가 간호해드릴테니 빨리 건강해지세요.", "집사"), 14, "SickFastTouchCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("두달이나 앓아 누우셨습니다.\\n가슴이 아프네요.", "집사"), 14, "SickCompleteCallback");
		}
	}
	
	void SickFastTouchCallback()
	{
		if(isSpendDayEnd == false)
		{
			// Only sets the flag; a pending SickSpendDayCallback sees it and moves on to
			// SickEndCallback, which still jumps gameDay to the full target.
			isSpendDayEnd = true;
		}
	}
	
	void SickEndCallback()
	{
		if(SLMgr.CloseMessage()) // 닫기 버튼은 아무일도 벌어지지 않음
		{
			// Sets gameDay to the full target even when the loop was cut short.
			actor.gameDay = gameDayToSpend;
			gameDayToSpend = 0;
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
			goBG_Window.GetComponent<BG_Window_Control>().Reload();

			actor.SetAbility(eStat.aStress,-999);                     // 스트레스가 0이 되도록
			if(actor.GetAbility(eStat.aStamina) == 0)				// 만약 체력이 0이이면 체력을 10으로 올려줌.
			{
				actor.SetAbility(eStat.aStamina,10);
			}
			// Rechecks the actor's status with the new day and stats.
			CheckCurrentStatus();
		}
		else if(SLMgr.CloseMessage())
		{
			actor.gameDay = gameDayToSpend;
			gameDayToSpend = 0;
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
			goBG_Window.GetComponent<BG_Window_Control>().Reload();

			actor.SetAbility(eStat.aStress,-999);                     // 스트레스가 0이 되도록
			if(actor.GetAbility(eStat.aStamina) == 0)				// 만약 체력이 0이이면 체력을 10으로 올려줌.
			{
				actor.SetAbility(eStat.aStamina,10);
			}
			CheckCurrentStatus();
		}
	}
	
	void SickCompleteCallback()
	{
		if(SLMgr.CloseMessage()) // 닫기 버튼은 아무일도 벌어지지 않음
		{
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
            // Same closing steps as OutCompleteCallback: schedule results cleared, events and talk
            // re-enabled, market multiplier reset, month report delayed by 0.5 s.
            actor.ClearDayScheduleResultArray();

            // 이벤트가 끝나면 다시 진행되도록
            actor.canEvent = true;
            actor.canTalk = true;

			MainGameData.Instance.marketSale = 1.0f;

            // iTween을 위한 더미 오브젝트
            iTween.MoveTo(gameObject, iTween.Hash("time", 0.5f, "oncomplete", "MonthReportCallback"));
		}
	}
	
	//============================================================= ActorTouchCallback
	public void DoIdle()
	{
		mSAOActorControlScript.DoIdle();
	}
	
	/// <summary>
	/// Each of the four DoHappyType methods saves and checks missions; DoHappy calls one after the
	/// stat change and item removal, so the save includes both.
	/// </summary>
	void DoHappyType0()
	{
		game.Save();
		CheckMission();
	}
	
	void DoHappyType1()
	{
		game.Save();
		CheckMission();
	}
	
	void DoHappyType2()
	{
		game.Save();
		CheckMission();
	}
	
	void DoHappyType3()
	{
		game.Save();
		CheckMission();
	}
	
	void DoHappy(int type)
	{
		// Non-tutorial use, which needs a matching owned item.
		DoHappy(type, false);
	}

	void DoHappyAction()
	{
		mSAOActorControlScript.DoHappyAction();
	}
	
	void DoAngryAction()
	{
		mSAOActorControlScript.DoAngryAction();
	}

	public void DoHappy(int type, bool isTutorial)
	{
        Debug.Log("######### DoHappyWithType : " + type + " !!");
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.ItemUse);
		// Stops whatever the actor is doing before the reaction animation.
		ForceStop();
		
		// −1 means no matching item was found; it stays −1 in the tutorial, which doesn't use
		// items.
		int ownItemIndex = -1;
        if (isTutorial)
		{
			ownItemIndex = -1;
		}
        else
		{
			for(int i=0; i<actor.ownGameItemArray.Count; i++)
			{
				// ownGameItemArray holds indices into game.gameItemArray. Types 0, 1, 2 and 3
				// match itemType 0 with itemIndex 0, 1, 55 and 56, and the first match wins.
				CGameItem tempItem = (CGameItem)game.gameItemArray[(int)actor.ownGameItemArray[i]];
				if(type == 0) // 0 : 마스터
				{
					if(tempItem.itemType == 0 && tempItem.itemIndex == 0)
					{
                        ownItemIndex = i;
						break;
					}
				}
				else if(type == 1) // 1 : 미인
				{
					if(tempItem.itemType == 0 && tempItem.itemIndex == 1)
					{
                        ownItemIndex = i;
						break;
					}
				}
				else if(type == 2) // 2 : 명예의부채
				{
					if(tempItem.itemType == 0 && tempItem.itemIndex == 55)
					{
                        ownItemIndex = i;
						break;
					}
				}
				else if(type == 3) // 3 : 흑진주
				{
					if(tempItem.itemType == 0 && tempItem.itemIndex == 56)
					{
                        ownItemIndex = i;
						break;
					}
				}
			}
		}
		
		// Tutorial type 0 lowers stress without consuming an item; any other tutorial type gets
		// the angry reaction.
		if (isTutorial && type == 0)
		{
			actor.SetAbility(eStat.aStress, -250.0f);
			SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매직터치로 스트레스가 {0} 감소했습니다."), 250), "CloseCallback");
			DoHappyAction();
			DoHappyType0();
		}
        else if(ownItemIndex > -1)
		{
			DoHappyAction();
			
			if(type == 0) // 0 : 마스터
			{
                // Removes only the single owned entry found above, so duplicates of the item stay
                // owned.
                actor.ownGameItemArray.RemoveAt(ownItemIndex);
				actor.SetAbility(eStat.aStress, -250.0f);
				SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매직터치로 스트레스가 {0} 감소했습니다."), 250), "CloseCallback");
				DoHappyType0();
			}
			else if(type == 1) // 1 : 미인
			{
                actor.ownGameItemArray.RemoveAt(ownItemIndex);
				actor.SetAbility(eStat.aCharm, 30.0f);
				SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매직터치로 매력이 {0} 상승했습니다."), 30), "CloseCallback");
				DoHappyType1();
			}
			else if(type == 2) // 2 : 명예의부채
			{
                actor.ownGameItemArray.RemoveAt(ownItemIndex);
				actor.SetAbility(eStat.aMorality, 50.0f);
				SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매직터치로 도덕심이 {0} 상승했습니다."), 50), "CloseCallback");
				DoHappyType2();
			}
			else if(type == 3) // 3 : 흑진주
			{
                actor.ownGameItemArray.RemoveAt(ownItemIndex);
				actor.SetAbility(eStat.aCharacter, 50.0f);
				SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매직터치로 성품이 {0} 상승했습니다."), 50), "CloseCallback");
				DoHappyType3();
			}
		}
		else
		{
			// A type outside 0–3 or a missing item gives the angry reaction and changes no stats.
			DoAngryAction();
		}
		
		// panelMagicTouch must exist here, because both branches destroy its gameObject.
		if (isTutorial)
		{
			if (type == 0)
			{
				isMagicTouchMode = false;
				Destroy(panelMagicTouch.gameObject);
				panelMagicTouch = null;
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("잘하셨습니다. 나중에 다른 매직터치 아이템도 사용해 보세요.", "집사"), 14, "CloseCallback");
                MainGameData.Instance.pmangPlus.updateArchievement(4074L);
				TouchEnable();
			}
			else
			{
				Destroy(panelMagicTouch.gameObject);
				panelMagicTouch = null;				
                // A failed tutorial gesture rebuilds the magic-touch panel in front of the actor,
                // at z −600, and draws the sample again for a retry.
                panelMagicTouch = (PPUtil.AddPrefabsObject((UnityEngine.Resources.Load("Default/MagicTouch/panelMagicTouch") as GameObject), panelActor.transform.parent, new Vector3(0, 0, -600.0f), new Vector3(1, 1, 1))).GetComponent<UIPanel>();
				panelMagicTouch.GetComponent<panelMagicTouch_Control>().Init(true);
                panelMagicTouch.GetComponent<panelMagicTouch_Control>().drawTutorialSample();
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("다시 한번 천천히 동그라미를 그려보세요.", "집사"), 14, "CloseCallback");
			}
		}
		else
		{
			// Outside the tutorial, magic-touch mode ends and the panel closes whether or not an
			// item was used.
			isMagicTouchMode = false;
			Destroy(panelMagicTouch.gameObject);
			panelMagicTouch = null;
			TouchEnable();
		}
	}
	
	void SystemCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		DoMenuClose();
		GameObject panelObject;
		panelObject = Resources.Load("Default/panelOption") as GameObject;
		// Opens the option panel as a sibling of the actor panel.
		PPUtil.AddPrefabsObject(panelObject, panelActor.transform.parent);
	}
	
	void StatusCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		DoMenuClose();
		Application.LoadLevel("StatusScene");
	}
	
	void InvenCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		DoMenuClose();
		// Clears bIsMarket before loading MarketScene.
		MainGameData.Instance.bIsMarket = false;
		Application.LoadLevel("MarketScene");
	}
	
	void TimeMachineStartCallback()
	{
		if(SLMgr.CloseMessage())
		{
			ShowEventImage("ui_default_18");
		}
	}
	
	// #1011 CloseCallback이 TouchEnable 연결해도 들어옴 -> 그래서 CloseCallback을 Message에만 연결 후 TouchEnable 없음
	void TimeMachineCallback()
	{
		if(SLMgr.CloseMessage())
		{
			int[] monthDays = {31,28,31,30,31,30,31,31,30,31,30,31};
			int year=0,month=0,day=0;
			PPUtil.GetCurrentDate(ref year, ref month, ref day);
			
			// Subtracting 2 from the 1-based month gives the 0-based index of the previous month:
			// March gives 1 (February, 28 days) and January gives −1, which wraps to 11 (December,
			// 31 days).
			month--;
			month--;
			if(month < 0)
			{
				month = 11;
			}
			actor.gameDay -= monthDays[month];
			// Clamps so gameDay never goes below day 1.
			if (actor.gameDay <= 0)
				actor.gameDay = 1;
			// Saves before the animation type is refreshed for the rolled-back age.
			game.Save();
			game.currentActorAniType = actor.GetActorAniType(actor.GetAge());
			currentActorAniType = game.currentActorAniType;
			ForceStop();
			DoIdle();
		}
	}
	
	void TalkStressStartCallback()
	{
		if(SLMgr.CloseMessage())
		{
			ShowEventImage("ui_default_22");
		}
	}
	
	void TalkStressCallback()
	{
		if(SLMgr.CloseMessage())
		{
			// Each talk effect is applied only when its message closes, and the game is saved
			// right after.
			actor.SetAbility(eStat.aStress, -100f);	
			game.Save();
		}
	}
	
	void TalkMoralityStartCallback()
	{
		if(SLMgr.CloseMessage())
		{
			ShowEventImage("ui_default_21");
		}
	}
	
	void TalkMoralityCallback()
	{
		if(SLMgr.CloseMessage())
		{
			actor.SetAbility(eStat.aMorality, 25f);
			game.Save();
		}
	}
	
	void TalkStaminaStartCallback()
	{
		if(SLMgr.CloseMessage())
		{
			ShowEventImage("ui_default_22");
		}
	}
	
	void TalkStaminaCallback()
	{
		if(SLMgr.CloseMessage())
		{
			actor.SetAbility(eStat.aStamina, 25f);		
			game.Save();
		}
	}
	
	void TalkCompleteCallback()
	{
		if(SLMgr.CloseMessage())
		{
			// Clears the event layer once the talk sequence closes.
			ResetEventLayer();
		}
	}
	
	//============================================================= Message
	void RESET_TALK_MSG()
	{
		// g_MsgArray and g_FaceArray are parallel lists and are cleared together.
		g_MsgArray.Clear();
		g_FaceArray.Clear();
	}
	
	void ADD_TALK_MSG(string msg, int faceIndex)
	{
		// Adds to both lists, so each message keeps the same index as its face index.
		g_MsgArray.Add(msg);
		g_FaceArray.Add(faceIndex);
	}
}
