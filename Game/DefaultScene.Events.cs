/*
 * Picks at most one story event for the current turn, queues its dialogue through SLMgr, applies
 * its rewards or penalties to the actor and usually saves. CheckEvent first uses actor.canEvent as
 * a one-shot gate. It then tries date-specific and owned-item events in a fixed priority, and each
 * of these returns once it runs. Finally it rolls GetRandom(0,100) into eventResult, whose
 * five-wide bands below 80 select one of sixteen events, each guarded by gold or stat thresholds.
 * When no band qualifies, it either creates a new mission or falls back to CheckRivalTalk. Every
 * dialogue line carries a callback name. The shared image indices are written just before the line
 * whose callback carries the matching ShowEventImage name.
 */
using UnityEngine;
using ex2D;

public partial class DefaultScene : MonoBehaviour {

	/// <summary>
	/// Per-turn event check. When actor.canEvent is already false it only runs CheckRivalTalk.
	/// Otherwise it clears the flag first, so further calls take the rival branch until canEvent is
	/// set true again.
	/// </summary>
	void CheckEvent(){
		if( actor.canEvent == false )
		{
			CheckRivalTalk();
			return;
		}
		// Cleared before any event is chosen, so the gate stays closed even when no event fires
		// and the final else branch runs.
		actor.canEvent = false;
		
		int year = 0;
		int month = 0;
		int day = 0;
		
		// GetCurrentDate fills the three locals through ref. Year and month drive the fixed-date
		// branches below; day is not read in this method.
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		// The January achievement call does not return, so a January turn can still go on to any
		// event below.
		if( month == 1 )
		{
			MainGameData.Instance.pmangPlus.updateArchievement( 4077 );
		}
		
		if( month == 2 )
		{
			// The furniture branch runs only when the tutorial call returns true. Otherwise, or
			// when an equipped item has itemType 4, control falls through to the later checks.
			if( game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.FUNITURE) )
			{
				bool isEmpty = false;
				// Looks up each equipped id in game.gameItemArray and skips null entries. isEmpty
				// becomes true as soon as one equipped item has itemType 4, which also stops the
				// loop.
				for( int j = 0; j < actor.equipGameItemArray.Count; j++ )
				{
					CGameItem gameItem = (CGameItem)(game.gameItemArray[ (int)actor.equipGameItemArray[ j ] ]);
					if( gameItem == null ) continue;
					if( gameItem.itemType == 4 )
					{
						isEmpty = true;
						break;
					}
				}
				// Reached only when no equipped item has itemType 4. Both sub-branches end on
				// EventFunitureCallback0 and then return, so no other event runs this turn. This
				// branch does not call game.Save.
				if( isEmpty == false )
				{
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("방안에 아무 가구도 없으니 썰렁해 보이네요.","집사"), 14, "CloseCallback" );
					// If item 10 is not owned yet, it is added to ownGameItemArray before the line
					// is queued, so the player owns it in either case.
					if( actor.IsOwnItem( 10 ) == true )
					{
						SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("마침 가지고 있는 가구중에 빨강소파가 있으니 방에 장식해 드리겠습니다.","집사"), 14, "EventFunitureCallback0" );
					}else{
						actor.ownGameItemArray.Add( 10 );
						SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("마침 옆집에서 아가씨께 빨강소파를 선물로 주셨으니 방에 장식해 드리겠습니다.","집사"), 14, "EventFunitureCallback0" );
					}
					return;
				}
			}
		}
		
		// Fixed-date event: year 5, month 11 hands off to RunEvent_FortuneTeller(true) and
		// returns. It is checked before the item-40 and random events, so those cannot fire on
		// that date.
		if( year == 5 && month == 11 )
		{
			RunEvent_FortuneTeller(true);
			return;
		}
		
		// Item events are checked in the order 37 (month 3), 38 (month 9), 39 (month 5), then 40
		// (any month), and the first that matches runs and returns. Items 38, 39 and 40 are always
		// removed by their events. Item 37 is removed only on the losing roll, so it can trigger
		// again in a later March.
		if( month == 3 && actor.IsOwnItem(37) == true )
		{
			// ShowBlackImage comes before each event's dialogue. s_eventImageIndex is then
			// assigned just ahead of the line whose callback is ShowEventImageCallback.
			ShowBlackImage();		
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("초인종",""), PPUtil.NSLocalizedString("딩동~","초인종 소리"), 15, "CloseCallback" );
			
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("??? 이 시간에 누구일까요?","집사"), 14, "CloseCallback" );
			s_eventImageIndex = 1;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("왕궁에서 감사관이 방문했습니다.","집사"), 14, "ShowEventImageCallback" );
			// The pension count is recorded before the coin flip, so it counts both outcomes.
			actor.AddEventCount(eEventType.Pension);
			// Even split between two outcomes. The first pays 2500 gold and saves; the second
			// removes item 37 and saves. Both end on CheckEventCompleteCallback.
			if( PPUtil.GetRandom( 0, 100 ) < 50 )
			{
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("어라...연금을 받으실수 있었군요... 왜 누락이 되어 있었지?","왕국감사관"), 32, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("요즘 워낙에 귀족의 연금문서를 밀거래하는 경우가 많아 행정처리가 힘드네요..","왕국감사관"), 32, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("일단 이번 년도 연금을 지급하겠습니다.","왕국감사관"), 32, "CloseCallback" );
				// The analytics log uses the same amount that is then added. The logged number,
				// the addition and the message text must be kept in step when the reward changes.
				PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:연금문서", 2500 );
				// The gold change and the save happen immediately within this call; the queued
				// message only reports them to the player.
				actor.gameGold += 2500;
				SLMgr.ShowMessage( PPUtil.NSLocalizedString("왕국에서 연금이 2500G 지급되었습니다.",""), "CloseCallback" );
				game.Save();
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("일단 이번 년도 연금은 지급받긴 했지만,, 위조한 귀족의 연금문서라는게 들통나면 곤란하겠는데요...","집사"), 14, "CheckEventCompleteCallback" );
			}else{
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("귀족의 연금문서를 밀거래하고 있다는 제보를 받고 왔습니다.","왕국감사관"), 32, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("어디 볼까요.....","왕국감사관"), 32, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("!!! 이것은 가짜 연금문서군요!!!","왕국감사관"), 32, "CloseCallback" );
				// This line's callback is HideEventImageCallback, so the image shown earlier is
				// taken down before the confiscation message.
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("왕국감사관",""), PPUtil.NSLocalizedString("귀족의 연금문서는 사고파는것이 아닙니다. 이 귀족의 연금문서는 압수하겠습니다.","왕국감사관"), 32, "HideEventImageCallback" );
				actor.RemoveAnItemInOwnItemArray( 37 );
				game.Save();
				SLMgr.ShowMessage( PPUtil.NSLocalizedString("귀족의 연금문서를 압수당했습니다.",""), "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아이고... 귀족의 연금문서를 산 돈만 날리게 되었습니다. 아쉽습니다.","집사"), 14, "CheckEventCompleteCallback" );
			}
			return;
		}
		
		if( month == 9 && actor.IsOwnItem(38) == true )
		{
			ShowBlackImage();
			s_eventImageIndex = 3;
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("... 응?","딸 : 갑자기 무슨일이 발생!"), 11, "ShowEventImageCallback" );
			// The white fade-in and fade-out callbacks are attached to consecutive lines, so the
			// fade wraps the narration about the light.
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("펜던트가....","딸"), 11, "ShowEventWhiteFadeInCallback" );
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("더러운 펜던트에서 나온 빛이 방안을 감싼다.",""), "ShowEventWhiteFadeOutCallback" );
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("빛이 사라지며 눈부신 여신이 눈앞에 나타났다.",""), "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("비너스",""), PPUtil.NSLocalizedString("제 분신과도 같은 펜던트를 가지고 계셨군요.","비너스"), 25,"CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("비너스",""), PPUtil.NSLocalizedString("보답으로 비너스의 축복을 내려드리겠습니다.","비너스"), 25, "CloseCallback" );
			
			// SetAbility is given the amount to add. Charm and grace each go up by 10, as the
			// following message reports, and item 38 is then consumed.
			actor.SetAbility( eStat.aCharm, 10 );
			actor.SetAbility( eStat.aGrace, 10 );
			actor.RemoveAnItemInOwnItemArray( 38 );
			game.Save();
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("매력과 기품이 각각 10 상승했습니다.",""), "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("상점에서 볼품 없던 더러운 펜던트에 이런 행운이! 정말 잘됐군요!","집사"), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.Pendant);
			return;
		}
		
		if( month == 5 && actor.IsOwnItem(39) == true )
		{
			ShowBlackImage();
			s_eventImageIndex = 10;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨! 저번에 사 두었던 알이 꿈틀거리고 있네요!","집사"), 14, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("두근 두근~~","딸 : 기대하며 쳐다보고 있음"), 11, "ShowEventWhiteFadeInCallback" );
			// colorType is read twice. The first switch picks the image index stored in
			// s_eventImageIndex2, and the second picks the reward. Value 0 falls to the default
			// image 24 and pays 250, 1 uses image 25 and pays 500, and 2 uses image 26 and pays
			// 1500.
			int colorType = PPUtil.GetRandom(0,3);
			switch( colorType )
			{
				case 1:
					s_eventImageIndex2 = 25;
					break;
				case 2:
					s_eventImageIndex2 = 26;
					break;
				default:
					s_eventImageIndex2 = 24;
					break;
			}
			
			// This line uses ShowEventImageCallback2, which is why s_eventImageIndex2 was set
			// beforehand while s_eventImageIndex still holds index 10.
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("알이 깨지면서 눈부신 빛이 뿜어져 나왔다.",""), "ShowEventImageCallback2" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아니 이것은!","집사 : 놀람"), 14, "ShowEventWhiteFadeOutCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("우와~~","딸 : 감탄"), 8, "CloseCallback" );
			// Each case puts CheckEventCompleteCallback on its last message. The item removal,
			// save and event count after the switch run regardless of the case.
			switch( colorType )
			{
				case 0:
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("지렁이가 태어났습니다.",""), "CloseCallback" );
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("작은 지렁이네요. 희귀동물 수집가에게 맡기고 오겠습니다.","집사"), 14, "CloseCallback" );
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:알:지렁이", 250 );
					actor.gameGold += 250;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("소지금액이 250G 증가했습니다.",""), "CheckEventCompleteCallback" );
					break;
				case 1:
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("뱀이 태어났습니다.",""), "CloseCallback" );
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("커다란 뱀이네요. 희귀동물 수집가에게 맡기고 오겠습니다.","집사"), 14, "CloseCallback" );
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:알:뱀", 500 );
					actor.gameGold += 500;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("소지금액이 500G 증가했습니다.",""), "CheckEventCompleteCallback" );
					break;
				case 2:
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("용이 태어났습니다.",""), "CloseCallback" );
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("우와~ 엄청 희귀한 용이네요. 희귀동물 수집가에게 맡기고 오겠습니다.","집사"), 14, "CloseCallback" );
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:알:용", 1500 );
					actor.gameGold += 1500;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("소지금액이 1500G 증가했습니다.",""), "CheckEventCompleteCallback" );					
					break;
			}
			actor.RemoveAnItemInOwnItemArray( 39 );
			game.Save();
			actor.AddEventCount(eEventType.Egg);
			
			return;
		}
		
		// Needs an even-chance roll as well as ownership of item 40. The roll is evaluated first,
		// so a random number is drawn even when the item is not owned.
		if( PPUtil.GetRandom( 0, 100 ) < 50 && actor.IsOwnItem(40) == true )
		{
			ShowBlackImage();
			s_eventImageIndex = 15;
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("어... 이게 뭐지?","딸 : 이상한것 발견"), 11, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("냠냠냠~","딸 : 뽕뽕환을 먹음"), 11, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("주인님! 큰일났습니다. 아가씨가 저번에 사놓은 뽕뽕환을 드셨습니다!","집사"), 14, "CloseCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("어... 어... 어! 어!! 가슴이... 가슴이....","딸 : 뽕뽕환의 효과로 갑자기 가슴이 커짐. 놀람. 신기함"), 9, "CloseCallback" );
			
			// The charm gain is GetRandom(0,25) plus 5, so the smallest gain is 5. A roll of 12,
			// for example, gives 17, and the same number is formatted into the message.
			int ran = PPUtil.GetRandom(0,25) + 5;
			actor.SetAbility( eStat.aCharm, ran );
			string message = string.Format( PPUtil.NSLocalizedString("매력이 {0} 상승했습니다.",""), ran );
			SLMgr.ShowMessage( message, "CheckEventCompleteCallback" );
			actor.RemoveAnItemInOwnItemArray( 40 );
			game.Save();
			actor.AddEventCount(eEventType.CharmDrug);
			return;
		}
		
		// One roll selects a five-wide band, and the bands do not overlap. If the roll lands in a
		// band whose gold or stat condition fails, no other band can match, and control reaches
		// the final else. Rolls of 80 and above always reach it.
		int eventResult = PPUtil.GetRandom(0,100);
		
		// Sale: needs at least 3000 gold. A second roll sets game.marketSale to a multiplier of
		// 0.95, 0.90, 0.85 or 0.8. Unlike most events, no save follows.
		if( actor.gameGold >= 3000 && eventResult < 5 ){
			
			ShowBlackImage();
			s_eventImageIndex = 7;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("전단지",""), PPUtil.NSLocalizedString("전품목 할인 판매중!!",""), 15, "ShowEventImageCallback" );
			int ran = PPUtil.GetRandom(0,4);
			switch( ran )
			{
				case 0:
					game.marketSale = 0.95f;
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("상점가에서 감사 세일을 하네요. 모든 상품을 5% 싸게 판다는군요.","집사"), 14, "CheckEventCompleteCallback" );
					break;
				case 1:
					game.marketSale = 0.90f;
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("상점가에서 감사 세일을 하네요. 모든 상품을 10% 싸게 판다는군요.","집사"), 14, "CheckEventCompleteCallback" );
					break;
				case 2:
					game.marketSale = 0.85f;
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("오~ 상점가에서 대박 세일을 하네요. 모든 상품을 15% 싸게 판다는군요.","집사"), 14, "CheckEventCompleteCallback" );
					break;
				case 3:
					game.marketSale = 0.8f;
					SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("우와~ 상점가에서 대박 세일을 하네요. 무려 20% 할인이라는데, 안사면 손해입니다.","집사"), 14, "CheckEventCompleteCallback" );
					break;
			}
			actor.AddEventCount(eEventType.BargainSale);
			
		}else if( eventResult >= 5 && eventResult < 10 && actor.gameGold >= 1000 ){
			// Fortune teller at 1000 gold or more, called with false, in contrast to the
			// fixed-date call above that passes true.
			RunEvent_FortuneTeller(false);
			
		}else if( eventResult >= 10 && eventResult < 15 && actor.GetAbility( eStat.aMorality ) >= 200 ){
			ShowBlackImage();
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("응?","딸 : 이상한것 발견"), 11, "ShowEventWhiteFadeInCallback" );
			
			bool isEvent = PPUtil.GetRandom(0,100) < 20 ? true : false;
			if( isEvent )
			{
				s_eventImageIndex = 27;
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("이 빛은 뭐지?!","딸 : 이상한 빛을 보고"), 11, "ShowEventImageWithWhiteFadeOutCallback" );			
				SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("빛이 사라지면서 빛 속에서 한 남자가 나타났다.",""), "CloseCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("당신은...누구시죠?","딸 : 천족을 보고 신기함"), 11, "CloseCallback" );
				SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("인간이 아닌 듯한 분위기의 남자는 {0} 물끄러미 바라보다가, 이마에 입맞춤하고 사라졌다.",""), PPUtil.PPJOSA(actor.actorName,"를") ), "HideEventImageCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("앗...","딸 : 사라진 천족, 수줍음"), 9, "CloseCallback" );
			}else{
				s_eventImageIndex = 11;
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("이 빛은 뭐지?!","딸 : 이상한 빛을 보고"), 11, "ShowEventImageWithWhiteFadeOutCallback" );			
				SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("빛이 사라지면서 꽃 사이에서 작은 요정이 나타났다.",""), "CloseCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("와~ 요정이다~~","딸 : 요정을 보고 신기함"), 8, "CloseCallback" );
				SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("작은 요정은 {0}의 주위를 한바퀴 돌고 사라졌다.",""), actor.actorName), "HideEventImageCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("앗... 가버렸네..","딸 : 사라진 요정. 아쉬움"), 11, "CloseCallback" );
			}
			
			// ra selects the stat (cast to eStat) and also decides the sign. value starts at 10,
			// turns negative only when ra is 0, and doubles for the rarer visitor. Example: ra 0
			// with the rare visitor gives 10 → -10 → -20; ra 5 with the fairy adds 10 to stat 5.
			int ra = PPUtil.GetRandom(0,19);
			int value = 10;
			string message = "";
			if( ra == 0 ){
				value *= -1;
			}
			if( isEvent ){  // 천족이 방문한 경우
				value *= 2;
			}
			
			if( value >= 0 ){
				// Both templates format value as it stands, so in the decrease case the negative
				// number itself is inserted into the text.
				message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			}else{
				message = string.Format( PPUtil.NSLocalizedString("{0} {1} 감소했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			}
			
			SLMgr.ShowMessage( message, "CloseCallback" );
			// The message is queued before the stat changes, but both happen within this call.
			actor.SetAbility( (eStat)ra, value );
			
			if( isEvent ){  // 천족이 방문한 경우
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("방금 그 분은 인간이 아닙니다. 아가씨께서 천족의 축복을 받으셨군요. 정말 축하드립니다.","집사"), 14, "CheckEventCompleteCallback" );
				actor.AddEventCount(eEventType.MeetAngel);
			}else{
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("이것이 바로 요정의 축복이군요! 정말 좋은 일입니다.","집사"), 14, "CheckEventCompleteCallback" );
				actor.AddEventCount(eEventType.MeetFairy);
			}
			game.Save();
			
		}else if( eventResult >= 15 && eventResult < 20 && actor.GetAbility( eStat.aMorality ) <= 100 ){
			ShowBlackImage();
			bool isEvent = PPUtil.GetRandom(0,100) < 20 ? true : false;		// 20% 확률로 마왕
			
			if( isEvent )			// 마왕 이벤트
			{
				s_eventImageIndex = 28;
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("음? 갑자기 한기가 드는걸.. 무슨일이지? ","딸 : 이상한 분위기를 느낌"), 9, "ShowEventRedFadeInCallback" );
				SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("갑자기 공간이 일그러지면서 사람의 형상이 나타났다.",""), "ShowEventImageWithWhiteFadeOutCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("앗!!! 깜짝이야!",""), 12, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("마왕",""), PPUtil.NSLocalizedString("뭐야! 당신들 내가 보이나...?",""), 15, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("당신은! 전설적인 집사였지만 육아 스트레스로 마왕이 되었다는 그...?!?!","집사"), 14, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("마왕",""), PPUtil.NSLocalizedString("그만 거기까지! 더 이상 이야기하면...",""), 15, "CloseCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("마왕",""), PPUtil.NSLocalizedString("음... 할 수 없지. 너희들 잠깐 내 눈을 보아라.",""), 15, "ShowEventRedFadeInCallback" );
				SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("번쩍!",""), "HideEventImageCallback" );
				SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("마왕의 눈을 바라본 둘은 돌처럼 굳어버렸고, 마왕은 사라졌다.",""), "HideEventBGImageCallback" );
			}else{
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨 조심하십시오!","집사"), 14, "ShowEventRedFadeInCallback" );
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("이 심상치 않은 어두운 기운은!","집사"), 14, "CloseCallback" );
				s_eventImageIndex = 9;
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("응? 뭐지?? ","딸 : 이상한 분위기를 느낌"), 9, "ShowEventImageWithWhiteFadeOutCallback" );
				SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("주위가 어두워지더니 작은 악마가 나타나 {0}의 이마에 입맞춤하고 사라졌다.",""), actor.actorName ), "HideEventImageCallback" );
				SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("으익? 이게 뭐야!?","딸 : 귀여운 악마를 보고 놀람"), 12, "CloseCallback" );
			}
			
			int ra = PPUtil.GetRandom(0,19);
			int value = -10;
			string message = "";
			if( ra == 0 ){
				value *= -1;
			}
			if( isEvent ){  // 마왕이 방문한 경우
				value *= 2;
			}
			
			if( value >= 0 ){
				message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			}else{
				message = string.Format( PPUtil.NSLocalizedString("{0} {1} 감소했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			}
			
			// Stat indices 15 to 18 are the same ones the god events below raise, and they are
			// left unchanged here. Only the no-effect message is shown, while the event count and
			// the save below still run.
			if( ra != 15 && ra != 16 && ra != 17 && ra != 18 )
			{
				SLMgr.ShowMessage( message, "CloseCallback" );
				actor.SetAbility( (eStat)ra, value );
			}else{
				if( isEvent )
				{
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("마왕이 나타났지만 다행히 아무일도 일어나지 않았다.",""), "CloseCallback" );
				}else{
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("악마가 나타났지만 다행히 아무일도 일어나지 않았다.",""), "CloseCallback" );
				}
			}
			
			if( isEvent ){  // 마왕이 방문한 경우
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("... 아가씨, 4시에 약속이 있으시...! 어라 벌써 5시네요?","집사"), 14, "CheckEventCompleteCallback" );
				actor.AddEventCount(eEventType.MeetDevil2);
			}else{
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아아... 이게 바로 악마의 낙인이군요... 아가씨, 도덕심을 좀 더 신경쓰셔야겠습니다.","집사"), 14, "CheckEventCompleteCallback" );
				actor.AddEventCount(eEventType.MeetDevil);
			}
			game.Save();
			// This band returns explicitly; the other bands simply reach the end of the method.
			return;

		}else if( actor.gameGold >= 3000 && actor.GetAbility( eStat.aMartialArts ) >= 150 && eventResult >= 20 && eventResult < 25){
			ShowBlackImage();
			
			s_eventImageIndex = 4;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("도둑",""), PPUtil.NSLocalizedString("이집에 훔칠 게 많다고 하던데.. 어디 둘러 볼까..","도둑"), 24, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("누구냐!","딸"), 13, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("도둑",""), PPUtil.NSLocalizedString("큭! 들켰나... 어쩔수 없군, 실력행사를 해야겠다.","도둑"), 24, "CloseCallback" );
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("도둑과 싸워 제압하시겠습니까?",""), "ThiefOkCallback", "ThiefCancelCallback" );
			actor.AddEventCount(eEventType.Thief);
			
		}else if( eventResult >= 25 && eventResult < 30 && actor.GetAbility( eStat.aSensitivity ) >= 200 ){
			ShowBlackImage();
			s_eventImageIndex = 2;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("초인종",""), PPUtil.NSLocalizedString("딩동~","초인종 소리"), 15, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("??? 이 시간에 누구일까요?","집사"), 14, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨, 남자친구가 찾아오셨습니다.","집사"), 14, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("아......","딸 : 부끄러움"), 9, "CloseCallback" );
			SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("{0} 빨갛게 상기된 얼굴로 현관에서 남자친구와 꽤 오랜시간동안 이야기를 했다.",""), PPUtil.PPJOSA(actor.actorName, "은") ), "CloseCallback" );
			
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("감수성이 10 상승했습니다.",""), "CloseCallback" );
			actor.SetAbility( eStat.aSensitivity, 10 );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("하하하~ 주인님, 그런 표정 짓지 마세요. 건전한 남녀교제는 성장에 큰 도움을 준답니다.","집사 : 아버지가 딸의 남자친구를 보고 이상한 느낌일때 위로함"), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.Boyfriend);
			
		}else if( eventResult >= 30 && eventResult < 35 && actor.GetAbility( eStat.aIntelligent ) >= 200 )
		{
			ShowBlackImage();
			s_eventImageIndex = 12;
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("아빠~ 아빠~","딸"), 8, "ShowEventImageCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("오오~ 주인님, 아가씨가 학교에서 장학금을 받아오셨습니다!","집사"), 14, "CloseCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("에헤헤헤~ 아빠~ 저 잘했죠?","딸 : 장학금 받고 아빠한테 자랑스러워함."), 8, "CloseCallback" );
			PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:장학금", 500 );
			actor.gameGold += 500;
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("장학금을 받아 500G가 늘어났습니다.",""), "CloseCallback" );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 정말 자랑스럽군요!","집사"), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.Scholarship);
			
		}else if( eventResult >= 35 && eventResult < 40 && actor.GetAbility( eStat.aCharm ) >= 100 )
		{
			ShowBlackImage();
			s_eventImageIndex = 6;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨, 편지가 왔습니다.","집사"), 14, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("어? 누가 보낸거지?......","딸 : 러브레터를 받고."), 11, "CloseCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString(".......","딸 : 러브레터를 읽으며 부끄러움"), 11, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("하하하~ 아가씨가 러브레터를 받으신 듯 합니다. 인기 좋으시네요.","집사"), 14, "CloseCallback" );
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("매력이 10 상승했습니다.",""), "CheckEventCompleteCallback" );
			actor.SetAbility( eStat.aCharm, 10 );
			game.Save();
			actor.AddEventCount(eEventType.Loveletter);
			
		}else if( eventResult >= 40 && eventResult < 45 && actor.GetAbility( eStat.aCharm ) >= 200 && game.isBarEventEnable == true ){
			ShowBlackImage();
			s_eventImageIndex = 8;
			SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("{0} 취객들 사이에서 열심히 일하고 있었다.",""),PPUtil.PPJOSA(actor.actorName, "은")), "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("깍~ 누구야!!!","딸 : 누군가 엉덩이 만짐.놀람."), 9, "CloseCallback" );
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("취객들은 시끄럽게 웃기만 할뿐 범인은 찾을수 없었다.",""), "CloseCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("아~ 기분나빠 정말~~~","딸 : 치한을 만남."), 12, "CloseCallback" );			
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("스트레스가 100 상승했습니다.",""), "CheckEventCompleteCallback" );
			actor.SetAbility( eStat.aStress, 100 );
			game.Save();
			actor.AddEventCount(eEventType.Molestation);
			
		}else if( eventResult >= 45 && eventResult < 50 && actor.GetAbility( eStat.aMartialArts ) >= 100 && actor.GetAbility( eStat.aMorality ) <= 100 ){
			ShowBlackImage();
			s_eventImageIndex = 14;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("취객",""), PPUtil.NSLocalizedString("어이.. 거기 싸움 좀 하게 생겼는데? 딸꾹~","취객"), 37, "ShowEventImageCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("음? 취하셨으면 댁으로 돌아가서 주무세요.","딸 : 취객을 만나 정중하게."), 12, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("취객",""), PPUtil.NSLocalizedString("어린 녀석이 버릇없이! 딸꾹~ 내 버릇을~ 딸꾹~ 고쳐주~~~마!","취객"), 37, "CloseCallback" );
			SLMgr.ShowMessage( PPUtil.NSLocalizedString("취객을 상대하시겠습니까?",""), "DrunkOkCallback", "DrunkCancelCallback" );
			actor.AddEventCount(eEventType.Drunker);
			
		}else if( eventResult >= 50 && eventResult < 55 ){
			ShowBlackImage();			
			s_eventImageIndex = 5;
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("어... 이게 뭐지?","딸 : 바닥에 돈을 발견"), 11, "ShowEventImageCallback" );			
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("앗, 이런 곳에 돈이 떨어져있네.","딸 : 바닥에 돈을 발견"), 11, "CloseCallback" );
			int ran = PPUtil.GetRandom(0,4);
			switch( ran )
			{
				case 0:
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:돈줍기", 10 );
					actor.gameGold += 10;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("길에서 10G를 주웠습니다.",""), "CloseCallback" );
					break;
				case 1:
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:돈줍기", 20 );
					actor.gameGold += 20;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("길에서 20G를 주웠습니다.",""), "CloseCallback" );
					break;
				case 2:
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:돈줍기", 30 );
					actor.gameGold += 30;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("길에서 30G를 주웠습니다.",""), "CloseCallback" );
					break;
				case 3:
					PPFlurryAnalytics.LogGold( "MAKEGOLD", "이벤트:돈줍기", 40 );
					actor.gameGold += 40;
					SLMgr.ShowMessage( PPUtil.NSLocalizedString("길에서 40G를 주웠습니다.",""), "CloseCallback" );
					break;
			}
			game.Save();
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("럭키~~","딸 : 바닥에 돈을 주움"), 8, "CheckEventCompleteCallback" );
			
			actor.AddEventCount(eEventType.Pickup);
			
		}else if( eventResult >= 55 && eventResult < 60 && actor.GetAbility( eStat.aCharacter ) <= 200 ){
			ShowBlackImage();
			s_eventImageIndex2 = 29;
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("어라?",""), 9, "ShowEventImageCallback2" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("갑자기 추워진 것 같은데... 어? 저 빛은 뭐지?",""), 9, "ShowEventWhiteFadeInCallback" );
			s_eventImageIndex = 34;
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("주위의 빛이 모여들더니 여인의 형상을 만들어냈다.",""), -1, "ShowEventImageWithWhiteFadeOutCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("아..",""), 9, "CloseCallback" );
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("희미하게 빛나는 여인이 팔을 펼치자 주위의 반딧불들이 모여들었다.",""), -1, "CloseCallback" );
			SLMgr.ShowTalk( "", PPUtil.NSLocalizedString("모여든 빛들을 가슴에 품은 그녀는 어떤 장소를 한동안 바라보다가 바람에 흩날려 사라져 버렸다.",""), -1, "ShowEventImageCallback2" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("뭐였지... 방금....",""), 9, "CloseCallback" );		
			SLMgr.ShowTalk( "", string.Format(PPUtil.NSLocalizedString("집에 돌아온 {0} 방금 본 일을 이야기해주었습니다.",""),PPUtil.PPJOSA(actor.actorName, "은")), -1, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아... 반딧불 아가씨를 보셨군요. 이 근방에서는 꽤 유명한 이야기랍니다.","집사"), 14, "CloseCallback" );
			SLMgr.ShowTalk( actor.actorName, PPUtil.NSLocalizedString("응... 먼가 애절한 느낌이였어요.",""), 9, "CloseCallback" );
			// Fixed stat index 14 is raised by 20. The message and SetAbility share ra and value,
			// so they stay consistent.
			int ra = 14;
			int value = 20;
			string message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			SLMgr.ShowMessage( message, "CheckEventCompleteCallback" );
			actor.SetAbility( (eStat)ra, value );
			game.Save();
			actor.AddEventCount(eEventType.MeetGhost);
			
		}else if( eventResult >= 60 && eventResult < 65 && actor.GetAbility( eStat.aMartialArts ) >= 200 ){
			ShowBlackImage();
			s_eventImageIndex = 30;
			
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("무예의 신",""), PPUtil.NSLocalizedString("흠! 여기가 열심히 무예를 연마한다는 아이의 집이군!",""), 15, "ShowEventImageCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("무예의 신",""), PPUtil.NSLocalizedString("내가 너를 축복해주지!",""), 15, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("무예의 신",""), PPUtil.NSLocalizedString("이제 너의 상대들은 3초 안에 너에게 패할 것이다.",""), 15, "CloseCallback" );
			int ra = 15;
			int value = 20;
			string message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			SLMgr.ShowMessage( message, "CloseCallback" );
			actor.SetAbility( (eStat)ra, value );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 무예의 신의 축복을 받으셨습니다. 정말 좋은 일이군요.",""), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.MeetMartialGod);
			
		}else if( eventResult >= 65 && eventResult < 70 && (actor.GetAbility( eStat.aCooking ) >= 200 || actor.GetAbility( eStat.aHousework ) >= 200)){
			ShowBlackImage();
			s_eventImageIndex = 31;
			
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("가사의 신",""), PPUtil.NSLocalizedString("여기가 가사와 요리를 열심히 하고 있다는 아이의 집이군요.",""), 15, "ShowEventImageCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("가사의 신",""), PPUtil.NSLocalizedString("앞으로도 더욱 정진할 수 있게 제가 축복을 내려주겠습니다.",""), 15, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("가사의 신",""), PPUtil.NSLocalizedString("이제 나와 같은 특급 요리사가 될 수 있을거야.",""), 15, "CloseCallback" );
			int ra = 16;
			int value = 20;
			string message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			SLMgr.ShowMessage( message, "CloseCallback" );
			actor.SetAbility( (eStat)ra, value );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 가사의 신의 축복을 받으셨습니다. 정말 좋은 일이군요.",""), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.MeetHouseworkGod);
			
		}else if( eventResult >= 70 && eventResult < 75 && actor.GetAbility( eStat.aArts ) >= 200 ){
			ShowBlackImage();
			s_eventImageIndex = 32;
			
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("예술의 신",""), PPUtil.NSLocalizedString("오우! 여기가 예술 공부를 열심히 한다는 아이의 집이군요!",""), 15, "ShowEventImageCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("예술의 신",""), PPUtil.NSLocalizedString("앞으로도 더욱 예술능력이 올라가도록 축복해 드리겠어요~",""), 15, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("예술의 신",""), PPUtil.NSLocalizedString("참~ 쉽죠? 이제 모든 그림을 30분 안에 그릴 수 있을거에요~",""), 15, "CloseCallback" );
			int ra = 18;
			int value = 20;
			string message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			SLMgr.ShowMessage( message, "CloseCallback" );
			actor.SetAbility( (eStat)ra, value );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 예술의 신의 축복을 받으셨습니다. 정말 좋은 일이군요.",""), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.MeetArtsGod);
			
		}else if( eventResult >= 75 && eventResult < 80 && actor.GetAbility( eStat.aConversation ) >= 200 ){
			ShowBlackImage();
			s_eventImageIndex = 33;
			
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("사교의 신",""), PPUtil.NSLocalizedString("어머나... 귀여운 아이... 여기가 요즘 사교계에 떠오르는 샛별의 집이군요.",""), 15, "ShowEventImageCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("사교의 신",""), PPUtil.NSLocalizedString("앞으로 사교계의 여왕이 될 수 있도록 축복해 드리겠어요~",""), 15, "CloseCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("사교의 신",""), PPUtil.NSLocalizedString("자~ 이제 나처럼 수많은 남자들에게서 조공을 받도록 해요.",""), 15, "CloseCallback" );
			int ra = 17;
			int value = 20;
			string message = string.Format( PPUtil.NSLocalizedString("{0} {1} 증가했습니다.",""), MainGameData.GetStatName((eStat)ra), value );
			SLMgr.ShowMessage( message, "CloseCallback" );
			actor.SetAbility( (eStat)ra, value );
			game.Save();
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 사교의 신의 축복을 받으셨습니다. 정말 좋은 일이군요.",""), 14, "CheckEventCompleteCallback" );
			actor.AddEventCount(eEventType.MeetSocialityGod);
		}else{
			// Final fallback. When no mission is active, battleWinCount is reset, a new mission is
			// made and the game is saved. Otherwise CheckRivalTalk runs, the same path taken when
			// canEvent was false.
			if( game.mission.IsMissionEmpty() == true )
			{
				battleWinCount = 0;
				
				game.mission.MakeNewMission();
				game.Save();
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("주인님, 아가씨께서 무슨 결심을 하시는듯 합니다.","집사"), 14, "CloseCallback" );
				
				string talk = string.Empty;
				
				// The talk type selects the stated goal. Types 1 and 2 fill in a schedule name or
				// a stat name taken from the new mission, and any value outside 0 to 9 uses the
				// generic line.
				switch( game.mission.GetMissionTalkType() )
				{
				case 0:
					talk = PPUtil.NSLocalizedString("제 실력을 시험하기 위해 대련장에서 더 수련하고 올거예요!","");
					break;
				case 1:
					string scheduleName = string.Empty;
					string resultInfo = string.Empty;
					int schedulePoint = 0;
					// GetScheduleInfo fills scheduleName through ref. Only the name is used here;
					// resultInfo and schedulePoint are ignored.
					PPSchedule.GetScheduleInfo( actor, (eSchedule)game.mission.GetMissionScheduleIndex(), ref scheduleName, ref resultInfo, ref schedulePoint );
					talk = string.Format(PPUtil.NSLocalizedString("장래희망을 이루기 위해서 {0} 더 해보겠어요!",""),PPUtil.PPJOSA(scheduleName, "을") );
					break;
				case 2:
					talk = string.Format(PPUtil.NSLocalizedString("장래희망을 이루기 위해서 {0} 더 올리겠어요!",""), PPUtil.PPJOSA(MainGameData.GetStatName((eStat)game.mission.GetMissionAbilityIndex()),"을") );
					break;
				case 3:
					talk = PPUtil.NSLocalizedString("요즘 조금 피로한거 같아서 체력을 올릴거예요!","");
					break;
				case 4:
					talk = PPUtil.NSLocalizedString("자꾸 밖에 나가고 싶은데 마음을 단단히 먹어야겠어요!","");
					break;
				case 5:
					talk = PPUtil.NSLocalizedString("자꾸 잘난체를 하고 싶은데 행동을 바르게 해야겠어요!","");
					break;
				case 6:
					talk = PPUtil.NSLocalizedString("모두 나만 위하는거 같은데 부끄럽지 않은 지식을 쌓아야겠어요!","");
					break;
				case 7:
					talk = PPUtil.NSLocalizedString("몸이 조금 살찐거 같은데 매력을 높여야겠어요!","");
					break;
				case 8:
					talk = PPUtil.NSLocalizedString("더 튼튼한 몸을 위해 체력을 올릴거예요!","");
					break;
				case 9:
					talk = PPUtil.NSLocalizedString("더 착한 어린이가 되기 위해 도덕심을 올릴거예요!","");
					break;
				default:
					talk = PPUtil.NSLocalizedString("좋아! 오늘부터 더욱 열심히 살아볼테야!","딸 : 목표를 세움");
					break;
				}
				
				SLMgr.ShowTalk( actor.actorName, talk, 8, "CloseCallback" );
				// Ends with MakeMissionCallback instead of CheckEventCompleteCallback, then
				// returns.
				SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사",""), PPUtil.NSLocalizedString("아가씨가 목표를 세우셨습니다.","집사"), 14, "MakeMissionCallback" );
				return;
			}else{
				CheckRivalTalk();	
			}
		}
	}
}
