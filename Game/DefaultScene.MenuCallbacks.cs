/*
 * Handles the main-scene menu buttons and related actions as part of DefaultScene. The talk button
 * rolls a random number and either plays a scripted multi-line event or picks a line of chatter
 * from the daughter's status and stats, all shown through SLMgr. Other buttons switch scenes after
 * closing the menu, toggle a magic-touch panel, open pmangPlus, or ask before starting a battle.
 * SLMgr calls pass the name of a follow-up callback as a string, such as "RunScheduleCallback",
 * which names a method in this class. Confirmation callbacks check SLMgr.CloseMessage() before
 * acting.
 */
using UnityEngine;

public partial class DefaultScene : MonoBehaviour {
	
	private void TalkCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// The roll picks the branch below. The first four branches all require Normal status. If
		// they fail, a low roll falls through to a later branch. For example, a roll of 3 in month
		// 1 skips the first branch and takes the second.
		int ratio = PPUtil.GetRandom(0, 100);
		if(actor.canTalk)
		{
			// Only a talk while canTalk is true advances the talk count, can trigger the
			// achievement updates and saves. Clearing the flag here makes further talks take the
			// else path.
			actor.canTalk = false;
			actor.AddEventCount(eEventType.Talk);
			
			// The thresholds of 5, 20 and 50 are checked on every counted talk. Once a count
			// passes a threshold, that update call repeats on each later counted talk.
			if(actor.GetEventCount(eEventType.Talk) >= 5)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4064);
			}
			
			if(actor.GetEventCount(eEventType.Talk) >= 20)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4065);
			}
			
			if(actor.GetEventCount(eEventType.Talk) >= 50)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4066);
			}

			game.Save();
		}
		else
		{
			// Forcing 99 fails the <5, <15, <25 and <35 tests, so a talk that is not counted
			// always ends in the last branch. That branch shows chatter only, with no scripted
			// event.
			ratio = 99;	
		}
		
		int year = 0, month = 0, day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		// bornMonth is one past actorBirthMonth, with 12 wrapping to 1. For example, a birth month
		// of 12 gives 1.
		int bornMonth = actor.actorBirthMonth;
		bornMonth++;
		if(bornMonth == 13)
			bornMonth = 1;
		
		// This event needs a roll of 0–4, Normal status, and a current month that is neither 1 nor
		// bornMonth. Each ShowTalk passes the speaker, the text, a face number and the callback
		// name. The first callback ends in StartCallback and the last is TalkCompleteCallback.
		if(ratio < 5 && actor.currentGameActorStatus == eActorStatus.Normal && month != 1 && month != bornMonth )
		{
			//한 달 되돌리기
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아니! 이 시공간의 일그러짐은?", "집사"), 14, "TimeMachineStartCallback");
			// The lines are issued in order. Each line after the opening names its own callback,
			// such as CloseCallback or the event's effect callback.
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("어..어...", "딸 : 이상한 현상에 놀람"), 9, "CloseCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("시간이 한달 되돌아갔습니다."), "TimeMachineCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("어떻게 이런일이... 월터 비숍의 시간과 차원의 이론에 의하면 이런일이 생길 수가 없을텐데..", "집사"), 14, "CloseCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨 보육의 기간이 한달 더 생긴셈이군요. 좋은 일입니다.", "집사"), 14, "TalkCompleteCallback");
		}
		else if(ratio < 15 && actor.currentGameActorStatus == eActorStatus.Normal )
		{
			//스트레스 줄이기
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠! 요즘 아빠를 자주보니 기분이 너무 좋아요.", "딸"), 11, "TalkStressStartCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아르바이트나 교육은 언제나 힘들지만, 아빠를 보니 굉장히 힘이 나네요.", "딸"), 11, "CloseCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("스트레스가 100 감소했습니다."), "TalkStressCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠! 항상 감사합니다."), 11, "TalkCompleteCallback");
		}
		else if(ratio < 25 && actor.currentGameActorStatus == eActorStatus.Normal)
		{
			//도덕심
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨 쓰레기는 거리에 함부로 버리시면 안됩니다.", "집사"), 14, "TalkMoralityStartCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("뭐 어때~ 아무도 없는데 뭐.", "딸"), 12, "CloseCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("딸에게 공중도덕과 예절에 대해서 설교했습니다."), "CloseCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠, 죄송해요.. 제가 생각이 짧았어요.", "딸"), 10, "CloseCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("도덕심이 25 증가했습니다."), "TalkMoralityCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("앞으로는 좀 더 예의바른 딸이 되도록 노력할께요!", "딸"), 8, "TalkCompleteCallback");
		}
		else if(ratio < 35 && actor.currentGameActorStatus == eActorStatus.Normal)
		{
			//체력 튜토리얼
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠! 요즘 열심히 생활을 했더니 몸에 체력이 많이 붙은것 같아요!", "딸"), 11, "TalkStaminaStartCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("한번 보실래요? 아자아자!", "딸 : 없는 근육을 보이며"), 11, "CloseCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("체력이 25 증가했습니다."), "TalkStaminaCallback");
			SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("앞으로 더욱 열심히 노력하는 딸이 될께요!", "딸"), 11, "TalkCompleteCallback");
		}
		else if(ratio < 100)
		{
			// The branches below only add lines through ADD_TALK_MSG. The loop at the end then
			// shows every stored line as one talk per entry.
			RESET_TALK_MSG();

			// For example, with stamina 100, stress above 80 counts as high. Only the Hot, Cold
			// and Fat branches use this flag.
			bool isHighStess = actor.GetAbility(eStat.aStress) > actor.GetAbility(eStat.aStamina) * 0.8f;
			
			if(actor.currentGameActorStatus == eActorStatus.Hot)
			{
				if(isHighStess)
				{
					// The roll selects a case. Any value not matched by an explicit case uses
					// default.
					switch(PPUtil.GetRandom(0, 6))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아 더워서 모든 게 짜증나...", "딸 : 더위.짜증내며"), 12); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("더워! 더워! 더워!", "딸 : 더위.짜증내며"), 12); break;					
					case 2:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("언제까지 이 옷을 입고 있어야 되는 거지?", "딸 : 더위.짜증내며"), 12); break;
					case 3:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아이스크림! 아이스크림! 으앙~", "딸 : 더위.짜증내며"), 12); break;
					case 4:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("이 집엔 선풍기도 없어!", "딸 : 더위.짜증내며"), 12); break;
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아 또 샤워하러 가야겠네.", "딸 : 더위.짜증내며"), 12); break;
					}
				}
				else
				{
					switch(PPUtil.GetRandom(0, 10))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아... 더워...", "딸 : 더위."), 9); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("땀 때문에 끈적끈적해요.", "딸 : 더위."), 9); break;					
					case 2:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("우리 집은 선풍기 안 사요?", "딸 : 더위."), 9); break;					
					case 3:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("프릴 달린 여름옷이 있었으면...", "딸 : 더위."), 9); break;					
					case 4:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("몸이 녹아 내리는 것 같아요.", "딸 : 더위."), 9); break;					
					case 5:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아... 시원하게 바다에 가고 싶어요.", "딸 : 더위."), 9); break;					
					case 6:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("샤워하고 나와도 금방 더워져요.", "딸 : 더위."), 9); break;					
					case 7:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("여름이라 입맛이 없어요.", "딸 : 더위."), 9); break;					
					case 8:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("이렇게 더운데 동물들은 어떻게 살지?", "딸 : 더위."), 9); break;					
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아 덥다... 시원한 빙수 먹고 싶어요.", "딸 : 더위."), 9); break;
					}
				}
			}
			else if(actor.currentGameActorStatus == eActorStatus.Cold)
			{
				if(isHighStess)
				{
					switch(PPUtil.GetRandom(0, 5))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아 추워... 불 좀 때지...", "딸 : 추위.짜증내며"), 12); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("추워! 추워!", "딸 : 추위.짜증내며"), 12); break;					
					case 2:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("언제까지 이 옷을 입고 있어야 되는 거지?", "딸 : 추위.짜증내며"), 12); break;
					case 3:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("모닥불 좀 지펴주지...", "딸 : 추위.짜증내며"), 12); break;
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("옷을 하나 더 입어야겠네...", "딸 : 추위.짜증내며"), 12); break;	
					}
				}
				else
				{
					switch(PPUtil.GetRandom(0, 7))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("아...추워...", "딸 : 추위."), 9); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("날이 추워지니까 입김이 보여요!", "딸 : 추위."), 9); break;					
					case 2:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("난로에 불 좀 넣어 주세요!", "딸 : 추위."), 9); break;					
					case 3:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("따뜻한 겨울 옷이 입고 싶어요.", "딸 : 추위."), 9); break;					
					case 4:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("따뜻한 코코아가 먹고 싶어요...", "딸 : 추위."), 9); break;					
					case 5:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("이렇게 추운데 동물들은 괜찮을까?... ", "딸 : 추위."), 9); break;					
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("오들오들 몸이 떨려요...", "딸 : 추위."), 9); break;
					}
				}	
			}
			else if(actor.currentGameActorStatus == eActorStatus.Out)
			{
				ADD_TALK_MSG(PPUtil.NSLocalizedString("요즘 감수성이 절 자극해요.. 멀리 떠나고 싶어요..", "딸 : 가출준비"), 9); 	
			}
			else if(actor.currentGameActorStatus == eActorStatus.Sick)
			{
				ADD_TALK_MSG(PPUtil.NSLocalizedString("최근 들어 몸이 안좋아요... 몸이 으슬 으슬하고..", "딸 : 감기기운있음"), 10); 	
			}
			else if(actor.currentGameActorStatus == eActorStatus.Bad)
			{
				switch(PPUtil.GetRandom(0, 4))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("할 얘기 없어요.... ", "딸 : 불량끼"), 12); break;						
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("제가 알아서 할거예요!", "딸 : 불량끼"), 12); break;					
				case 2:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("...", "딸 : 불량끼"), 12); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("가시 드레스...", "딸 : 불량끼"), 12); break;	
				}
			}
			else if(actor.currentGameActorStatus == eActorStatus.Fat)
			{
				if(isHighStess)
				{
					switch(PPUtil.GetRandom(0, 3))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("최근 너무 먹이는 거 아녜요?", "딸 : 비만.짜증내며"), 9); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("어째 좀 움직이기 힘들어...", "딸 : 비만.짜증내며"), 9); break;					
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("나도 다이어트 할거야.", "딸 : 비만.짜증내며"), 9); break;
					}
					
				}
				else
				{
					switch(PPUtil.GetRandom(0, 3))
					{
					case 0:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("요즘 좀 찐 거 같지 않아요?", "딸 : 비만."), 9); break;					
					case 1:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("옷이 좀 갑갑해요...", "딸 : 비만."), 9); break;					
					default:
						ADD_TALK_MSG(PPUtil.NSLocalizedString("다이어트 해야 할 것 같아요...", "딸 : 비만."), 9); break;
					}
				}
			}
			else if(actor.currentGameActorStatus == eActorStatus.OverIntelligent)
			{
				switch(PPUtil.GetRandom(0, 5))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("큭큭큭...", "딸 : 음침하게"), 11); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("세상은 타락했어요.", "딸 : 음침하게"), 13); break;					
				case 2:
					// Cases 2 and 3 add several lines from one pick. All of them are shown in
					// sequence by the loop at the end.
					ADD_TALK_MSG(PPUtil.NSLocalizedString("옛날에... 곰이 방문 닫고 마늘을 집어 먹고 살던 시절에...", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("... 뭘 기대하는 거야?", "딸 : 옛날이야기를 하다 말고"), 8); 
					break;					
				case 3:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("옛날에... 곰이 방문 닫고 마늘을 집어 먹고 살던 시절에...", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("엄지손가락 만한 사람들이 풀숲에 왕국을 이루고 살고 있었어요.", "딸 : 옛날이야기"), 8); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("어느 날 '새끼손톱'공주는 백합 꽃잎 안에서 놀다 잠이 들어버렸답니다.", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("그때 거인이 다가와 주변의 꽃을 모두 뽑아 커다란 유리상자에 옮겨 심었어요.", "딸 : 옛날이야기"), 9); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("잠든 공주는 그대로 먼 곳으로 옮겨졌어요.", "딸 : 옛날이야기"), 9); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("공주가 잠에서 깨어나 꽃잎을 열어보니 거인들의 세상이었답니다!", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("공주는 어쩔 줄 몰라 걱정하고 있었어요.", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("그때 지나가던 낡은 양복을 입고 눈가에 다크 서클이 진한 단발머리 남자가 공주가 들어있는 꽃을 사서 집으로 가져갔답니다.", "딸 : 옛날이야기"), 11); 
					ADD_TALK_MSG(PPUtil.NSLocalizedString("그리고...", "딸 : 옛날이야기"), 11); 
					break;
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("매일 밤 똑같은 꿈을 꾸고 있어요...", "딸 : 이야기속 주인공이 된듯~"), 9); break;					
				}
			}
			else if(actor.currentGameActorStatus == eActorStatus.OverCharm)
			{
				switch(PPUtil.GetRandom(0, 6))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("거울에 비친 내가 너무 사랑스러워요.", "딸 : 공주병"), 11); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("거울아 거울아 누가 세상에서 가장 예쁘지? 호호호", "딸 : 공주병"), 11); break;					
				case 2:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("역시 귀부인의 드레스가 가장 잘 어울리는 사람은 저밖에 없는 것 같아요.", "딸 : 공주병"), 8); break;					
				case 3:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("아... 난 왜이리 예쁠까...", "딸 : 공주병"), 11); break;					
				case 4:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("자꾸 사람들이 쳐다봐서 고민 이예요.", "딸 : 공주병"), 9); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("나르시스 마음을 알 것 같아요.", "딸 : 공주병"), 11); break;
				}
			}
			else if(actor.GetAbility(eStat.aSensitivity) > (actor.GetAbility(eStat.aMorality) + actor.GetAbility(eStat.aGrace)) * 0.9f)
			{
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("아... 밖에 나가고 싶다...", "딸 : 가출위험"), 10); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("집이 너무 답답한거 같아요.", "딸 : 가출위험"), 10); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("여행 가고 싶어요.", "딸 : 가출위험"), 10); break;
				}
			}
			else if(actor.GetAbility(eStat.aStress) > actor.GetAbility(eStat.aStamina) * 0.9f)
			{
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("우... 요즘 너무 힘들어요.", "딸 : 체력고갈"), 10); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("아... 쉬고 싶다...", "딸 : 체력고갈"), 10); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("휴식이 필요해요.", "딸 : 체력고갈"), 10); break;
				}
			}
			else if(actor.GetAbility(eStat.aStress) == 0)
			{
				switch(PPUtil.GetRandom(0, 6))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("요즘 너무 기분 좋아요!", "딸 : 매우 해피~"), 8); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("이 옷 너무 예쁜 것 같아요.", "딸 : 매우 해피~"), 8); break;					
				case 2:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("어제 옆집 고양이를 안았는데 털이 보들보들해서 너무 기분좋았어요.", "딸 : 매우 해피~"), 8); break;					
				case 3:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("몸도 튼튼~ 마음도 튼튼~", "딸 : 매우 해피~"), 8); break;					
				case 4:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("맛있는 요리 해 드릴까요?", "딸 : 매우 해피~"), 8); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("하루 한번 포옹은 꼭 필요해요!", "딸 : 매우 해피~"), 8); break;
				}
			}
			else
			{
				// Cases 0–16 are explicit. A roll of 17, or any other value, uses default.
				switch(PPUtil.GetRandom(0, 18))
				{
				case 0:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("오늘 저녁 메뉴는 뭐예요?", "딸 : 보통 상태"), 11); break;					
				case 1:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("요즘 하는 아르바이트는 할만한 것 같아요.", "딸 : 보통 상태"), 11); break;					
				case 2:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("요즘 배우는 게 재미있어요.", "딸 : 보통 상태"), 11); break;					
				case 3:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("새 장난감이 있었으면 좋겠어요.", "딸 : 보통 상태"), 11); break;					
				case 4:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("방에 꽃을 놓으면 더 환해 질까요?", "딸 : 보통 상태"), 11); break;					
				case 5:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("책장이 있으면 책을 많이 볼까요?", "딸 : 보통 상태"), 11); break;					
				case 6:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("'애니메이션'이란 게 있대요. 그림이 이렇게 이렇게 막 움직이는 거래요. 신기하죠?", "딸 : 보통 상태"), 11); break;					
				case 7:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("백과사전엔 제 이름도 나와있을까요?", "딸 : 보통 상태"), 11); break;					
				case 8:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("옷이 좀더 많이 있으면 좋겠어요.", "딸 : 보통 상태"), 11); break;					
				case 9:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("동생이 있으면 돌봐 주고 싶어요.", "딸 : 보통 상태"), 11); break;					
				case 10:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("창밖에 고양이가 있었어요! 세로무늬가 있어서 작은 호랑이 인줄 알고 깜짝 놀랐지 뭐예요.", "딸 : 보통 상태"), 11); break;					
				case 11:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("청소할 땐 구석 구석 잘 닦아야 해요.", "딸 : 보통 상태"), 11); break;					
				case 12:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("카레를 만들땐 당근, 양파, 고기, 사과...그리고 초콜릿을 넣어야 해요.", "딸 : 보통 상태"), 11); break;					
				case 13:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("동물원엔 귀가 가장 큰 동물이 있대요.", "딸 : 보통 상태"), 11); break;					
				case 14:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("친구가 있었으면 좋겠어요.", "딸 : 보통 상태"), 11); break;					
				case 15:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("농장 아저씨가 그러는데 물을 너무 주면 안 된대요. 썩는다 그랬나?", "딸 : 보통 상태"), 11); break;					
				case 16:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("술집 청소 하다가 언니들이 노래하는걸 봤는데 정말 예뻤었어요.", "딸 : 보통 상태"), 11); break;					
				default:
					ADD_TALK_MSG(PPUtil.NSLocalizedString("손님들이 어디서 많이 본 분 같아요. 기분 탓인가?", "딸 : 보통 상태"), 11); break;
				}
			}
			// g_MsgArray and g_FaceArray are read at the same index, so each ADD_TALK_MSG call
			// must add one text and its face number together. Every line closes with
			// CloseCallback.
			for(int i=0;i<g_MsgArray.Count;i++)
			{
				string msg = (string)g_MsgArray[i];
					
				int faceCount = (int) g_FaceArray[i];
				
				SLMgr.ShowTalk(actor.actorName, msg, faceCount, "CloseCallback");	
			}
		}		
		
		
	}
	
	private void MarketCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// The menu is closed and bIsMarket is set on the shared MainGameData instance before the
		// scene switch.
		DoMenuClose();
		MainGameData.Instance.bIsMarket = true;
		Application.LoadLevel("MarketScene");
	}
	
	private void PlayCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		DoMenuClose();
		
		// Each press flips the mode. panelMagicTouch is created when the mode turns on and
		// destroyed and cleared when it turns off, so the field is non-null only while the mode is
		// on if only this method changes it.
		isMagicTouchMode = !isMagicTouchMode;
		if(isMagicTouchMode)
		{
			TouchDisable();
			// The prefab is loaded from Resources and parented to panelActor's parent. It is
			// placed at local z -600 with unit scale, then initialised with false.
			panelMagicTouch = (PPUtil.AddPrefabsObject(Resources.Load("Default/MagicTouch/panelMagicTouch") as GameObject, panelActor.gameObject.transform.parent, new Vector3(0, 0, -600), new Vector3(1, 1, 1))).GetComponent<UIPanel>();
			panelMagicTouch.GetComponent<panelMagicTouch_Control>().Init(false);
		}
		else
		{
			GameObject.Destroy(panelMagicTouch.gameObject);
			panelMagicTouch = null;
			
			// Touch was disabled when the panel opened, so it is re-enabled only after the panel
			// is gone.
			TouchEnable();
		}
	}
		
	private void ITunesCallback()
	{
		
	}
	
	private void ScheduleCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);

		DoMenuClose();
		Application.LoadLevel("ScheduleScene");
	}
	
	
	/// <summary>
	/// Shows the start message. The schedule itself runs in RunScheduleCallback once the player
	/// closes it.
	/// </summary>
	private void RunSchedule()
	{
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("이번 달 스케줄을 시작합니다."), "RunScheduleCallback");
	}
	
	
	private void RunScheduleCallback()
	{
		// game.RunSchedule is called only when CloseMessage returns true.
		if(SLMgr.CloseMessage())
		{
			game.RunSchedule();	
		}
	}
	
	/// <summary>
	/// Reloads six background and pet controls and checks missions. ForceStop then ends any current
	/// action before DoIdle restarts the idle state.
	/// </summary>
	private void Reload()
	{
		goBG_Window.GetComponent<BG_Window_Control>().Reload();	
		goBG_Wall.GetComponent<BG_Wall_Control>().Reload();	
		goBG_Funiture1.GetComponent<BG_Funiture1_Control>().Reload();	
		goBG_Funiture2.GetComponent<BG_Funiture2_Control>().Reload();	
		goBGF.GetComponent<BGF_Control>().Reload();	
		goPet.GetComponent<Pet_Control>().Reload();	

		CheckMission();
		
		ForceStop();
		DoIdle();
	}
	
	
	/// <summary>
	/// Plays the click sound and logs the event through PPFlurryAnalytics. Nothing else is done
	/// here.
	/// </summary>
	private void TwitterCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// Flurry Analytic
		PPFlurryAnalytics.LogTwitter("GOLBAL", "TWITTEROPEN");		
	}
	
	private void SocialCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// A logged-in member goes straight to home. Otherwise a message is shown first, and
		// SocialCallback2 opens home after it.
		if(MainGameData.Instance.pmangPlus.IsMemberLogined())
		{
			MainGameData.Instance.pmangPlus.home();	
			
		}
		else
		{
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("피망플러스외부업체경고문", string.Empty), "SocialCallback2");
		}
	}
	
	private void SocialCallback2()
	{
		// Unlike the other confirmation callbacks, this one opens home without checking the result
		// of CloseMessage.
		SLMgr.CloseMessage();
		MainGameData.Instance.pmangPlus.home();	
	}
	
	private void BattleOkCallback()
	{
		if(SLMgr.CloseMessage())
		{
			// Only on a true close result does this stop the current action, set battleSceneType
			// to 1 on MainGameData and load BattleScene.
			ForceStop();
			
			MainGameData.Instance.battleSceneType = 1;
			Application.LoadLevel("BattleScene");
		}
	}
	
	private void BattleCancelCallback()
	{
		if(SLMgr.CloseMessage())
		{
		}
	}
	
	private void GoldCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// The message takes two callbacks, BattleOkCallback and BattleCancelCallback. Only the OK
		// path leaves the scene.
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("대련장에 참가합니다. 참가기간은 한달이 소요됩니다. 참가하시겠습니까?"), "BattleOkCallback", "BattleCancelCallback");
	}
	
	
	/// <summary>
	/// Moves the character toward a double-tap unless the status is Sick or Out. In those cases a
	/// message is shown and locX and locY are left unchanged.
	/// </summary>
	public void DoubleTapMove(float touchX, ref int locX, ref int locY)
	{
		if( actor.currentGameActorStatus != eActorStatus.Sick &&
		    actor.currentGameActorStatus != eActorStatus.Out		)
		{
			// moveX is wall x plus actor panel x plus the tap's offset from the screen centre, and
			// Screen.width/2 is integer division. For example, with both positions 0, width 960
			// and touchX 700, moveX = 480 - 700 = -220.
			int moveX = (int)(goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x + ((Screen.width/2) - touchX));
			
			// The target is limited to ±400.
			if(moveX > 400)
				moveX = 400;
			else if(moveX < -400)
				moveX = -400;
			
			ForceStop();			
			// locX reverses the moveX formula, so it equals touchX unless moveX was clamped. In
			// the example, 480 - (-220) gives 700. A touchX of 1000 gives -520, which is clamped
			// to -400, so locX is 880.
			locX = (int)(goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x + ((Screen.width/2)) - moveX);
			locY = actor.GetActorShadowPositionY();
			
			int currentX = 0;
			// currentX only receives MoveTo's output and is not used afterward. DoIdle follows the
			// move.
			MoveTo(moveX, ref currentX);
			DoIdle();
		}
		else
		{
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("아이가 말을 듣지 않습니다."), "CloseCallback");
		}
	}
	
	//-튜토리얼 S
	public void ShowNextTutorial(int tutorialIndex)
	{
		// The check on panelActor is Unity's object truth test. When it passes, the actor panel is
		// tweened to x 0 over one second, and the tutorial is shown either way.
		if(panelActor)
		{
			iTween.MoveTo(panelActor.gameObject, iTween.Hash("x", 0, "time", 1.0f));
		}
		
		// The int index is cast straight to ePP_TUTORIAL_INDEX, so callers must pass a value that
		// matches that enum.
		game.tutorialMgr.showTutorialWithScene(this, (ePP_TUTORIAL_INDEX)tutorialIndex);
	}
	//-튜토리얼 E

}
