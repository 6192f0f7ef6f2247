/*
 * Decides whether a rival character visits the daughter at this point of the game and, if one
 * does, queues the whole visit as dialogue through SLMgr. A first visit happens once a schedule's
 * masterly reaches 3 while that rival's meeting count is still zero. A repeat visit happens by
 * random chance when masterly reaches seven times the current year and the meeting count is below
 * twice the year. The chosen rival index selects a CNPC from game.npcArray. A second roll then
 * either compares the daughter's abilities with the rival's year-scaled base stats or hands off to
 * a fight through a callback name. When no rival qualifies, control passes straight to
 * CheckNewWork.
 */
using UnityEngine;

public partial class DefaultScene : MonoBehaviour {
	/// <summary>
	/// Runs at most one rival event per call. The if/else-if chains stop at the first category that
	/// qualifies, so the martial, cooking, dance and arts checks are tried in that order. Every
	/// path ends in a return, either directly or through the switch, so nothing runs after this
	/// method picks an outcome.
	/// </summary>
	private void CheckRivalTalk()
    {
        // A value of -1 means no rival was chosen. Each branch sets it to 0 to 3, and that number
        // is later used as the index into game.npcArray. It also tells the repeat-visit block and
        // the final dispatch whether a first meeting already happened in this call.
        int rivalIndex = -1;

        {
            // First martial meeting. The branch fires when any one of the four listed schedules
            // has masterly of at least 3 and MeetMartialRival is still 0. Because the count is
            // part of every term, the branch can fire at most once over the actor's lifetime, as
            // long as the count is never lowered.
            if (((this.actor.GetMasterly(eSchedule.tiFarmWatering) >= 3 && this.actor.GetEventCount(eEventType.MeetMartialRival) == 0) || (this.actor.GetMasterly(eSchedule.tiFarmMilking) >= 3 && this.actor.GetEventCount(eEventType.MeetMartialRival) == 0) || (this.actor.GetMasterly(eSchedule.tiFarmHarvest) >= 3 && this.actor.GetEventCount(eEventType.MeetMartialRival) == 0) || (this.actor.GetMasterly(eSchedule.tiMartialArts) >= 3 && this.actor.GetEventCount(eEventType.MeetMartialRival) == 0)))
            {
                // :: 최초 라이벌을 만나면 고유업적 get 처리 함수를 호출한다.
                if
                (
                    (this.actor.GetEventCount(eEventType.MeetMartialRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetCookingRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetArtsRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetDanceRival) == 0)
                )
                {
                    // This all-zero test must run before AddEventCount below. Otherwise this
                    // rival's own count would already be 1, and the achievement could never be
                    // granted. As it is, only the very first rival met, of any kind, reaches this
                    // call. Meeting a second rival later fails the test because the first rival's
                    // count is already nonzero.
                    MainGameData.Instance.pmangPlus.updateArchievement(4013);
                }

                // Raising the count to 1 closes this first-meeting branch for good. It also makes
                // the rival eligible for the repeat-visit block, which requires a count of at
                // least 1.
                this.actor.AddEventCount(eEventType.MeetMartialRival);
                // Index 0 selects the martial rival's slot in game.npcArray and the martial case
                // of the switch at the end.
                rivalIndex = 0;
                // The six lines are queued in this order and form the introduction. Each text goes
                // through NSLocalizedString with a context string as the second argument, and
                // every one closes with CloseCallback.
                SLMgr.ShowTalk( PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("카산드라 라이온하트라는 분이 아가씨를 찾아왔습니다. 한번 만나보시죠?", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk( this.actor.actorName, PPUtil.NSLocalizedString("안녕하세요. 누구세요?", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("내 이름은 카산드라 라이온하트! 나보다 강하다는 소문을 듣고 찾아왔어!", "카산드라 라이온하트"), 4, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("네?", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("뭐 앞으로 자주 보게 될거야! 일단 한번 살펴볼까?", "카산드라 라이온하트"), 4, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("어..어? 뭐하시는 건가요?", "딸 : 당황하며"), 11, "CloseCallback");
            }
            else if (((this.actor.GetMasterly(eSchedule.tiCookFriedEgg) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0) || (this.actor.GetMasterly(eSchedule.tiCookCurry) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0) || (this.actor.GetMasterly(eSchedule.tiCookBeef) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0) || (this.actor.GetMasterly(eSchedule.tiHouseWatering) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0) || (this.actor.GetMasterly(eSchedule.tiHouseClean) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0) || (this.actor.GetMasterly(eSchedule.tiHouseKnit) >= 3 && this.actor.GetEventCount(eEventType.MeetCookingRival) == 0)))
            {

                // :: 최초 라이벌을 만나면 고유업적 get 처리 함수를 호출한다.
                if
                (
                    (this.actor.GetEventCount(eEventType.MeetMartialRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetCookingRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetArtsRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetDanceRival) == 0)
                )
                {
                    // The rule is the same as in the martial branch. Because the cooking count is
                    // still zero when this branch is reached, the other three counts alone decide
                    // whether the achievement call happens.
                    MainGameData.Instance.pmangPlus.updateArchievement(4013);
                }

                // Recorded before the dialogue is queued, just as in the martial branch, so this
                // branch cannot repeat on a later call.
                this.actor.AddEventCount(eEventType.MeetCookingRival);
                // Index 1 selects the cooking rival's slot in game.npcArray and case 1 below.
                rivalIndex = 1;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("미미롱 쉐이커라는 분이 아가씨를 찾아왔습니다. 한번 만나보시죠?", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("안녕하세요. 누구세요?", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("제 이름은 미미롱 쉐이커라고 합니다. 요리에 일가견이 있으시다는 소문을 듣고 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 아직 그다지 잘하지는 못합니다.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("아.. 부엌에 있는 저 요리는 방금 하신건가요? 잠시 맛좀 보겠습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("어..어? 아니... 그건 방금 남는 재료로 만든..", "딸 : 당황하며"), 11, "CloseCallback");
            }
            else if (((this.actor.GetMasterly(eSchedule.tiBarClean) >= 3 && this.actor.GetEventCount(eEventType.MeetDanceRival) == 0) || (this.actor.GetMasterly(eSchedule.tiBarServing) >= 3 && this.actor.GetEventCount(eEventType.MeetDanceRival) == 0) || (this.actor.GetMasterly(eSchedule.tiBarDance) >= 3 && this.actor.GetEventCount(eEventType.MeetDanceRival) == 0) || (this.actor.GetMasterly(eSchedule.tiDance) >= 3 && this.actor.GetEventCount(eEventType.MeetDanceRival) == 0)))
            {
                // :: 최초 라이벌을 만나면 고유업적 get 처리 함수를 호출한다.
                if
                (
                    (this.actor.GetEventCount(eEventType.MeetMartialRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetCookingRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetArtsRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetDanceRival) == 0)
                )
                {
                    // Fires only when no rival of any kind has been met before. Dance is tried
                    // third, so it can be the first rival only if neither martial nor cooking
                    // qualified earlier.
                    MainGameData.Instance.pmangPlus.updateArchievement(4013);
                }

                // Closes the dance first-meeting branch and opens dance repeat visits.
                this.actor.AddEventCount(eEventType.MeetDanceRival);
                // Index 2 selects the dance rival's slot in game.npcArray and case 2 below.
                rivalIndex = 2;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("프리티아 터너라는 분이 아가씨를 찾아왔습니다. 한번 만나보시죠?", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("안녕하세요. 누구세요?", ""), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("제 이름은 프리티아 터너라고합니다. 아름다움에서는 그 누구도 저를 따라 올 수 없죠.", "프리티아 터너"), 7, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 만나뵈서 반가워요.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("아.. 저 옷장속에 있는 옷이 평소에 즐겨 입으시는거군요.. 구경 좀 해도 되겠죠?", "프리티아 터너"), 7, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("어..어? 잠...잠시만요.. 초면에 이렇게 막..", "딸 : 당황하며"), 11, "CloseCallback");
            }
            else if ((this.actor.GetMasterly(eSchedule.tiLanguage) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0) || (this.actor.GetMasterly(eSchedule.tiNaturalScience) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0) || (this.actor.GetMasterly(eSchedule.tiArts) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0) || (this.actor.GetMasterly(eSchedule.tiEduElementary) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0) || (this.actor.GetMasterly(eSchedule.tiEduMiddle) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0) || (this.actor.GetMasterly(eSchedule.tiEduHigh) >= 3 && this.actor.GetEventCount(eEventType.MeetArtsRival) == 0))
            {
                // :: 최초 라이벌을 만나면 고유업적 get 처리 함수를 호출한다.
                if
                (
                    (this.actor.GetEventCount(eEventType.MeetMartialRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetCookingRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetArtsRival) == 0)
                    && (this.actor.GetEventCount(eEventType.MeetDanceRival) == 0)
                )
                {
                    // Arts is the last first-meeting check. It reaches this call only if none of
                    // the other three rivals has ever been met.
                    MainGameData.Instance.pmangPlus.updateArchievement(4013);
                }

                // Closes the arts first-meeting branch and opens arts repeat visits.
                this.actor.AddEventCount(eEventType.MeetArtsRival);
                // Index 3 selects the arts rival's slot in game.npcArray and case 3 below.
                rivalIndex = 3;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아트리온 카나라는 분이 아가씨를 찾아왔습니다. 한번 만나보시죠?", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("안녕하세요. 누구세요?", ""), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("내 이름은 아트리온 카나, 굳이 만나러 올 이유는 없었지만 한번쯤 얼굴이나 봐둘까해서 왔어.", "아트리온 카나"), 6, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 만나뵈서 반가워요. 그런데 무슨용무로 오셨나요?", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("헤... 저 그림들이 네가 그린 그림들인가 보네, 한번 구경해 볼까?", "아트리온 카나"), 6, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("어..아...네 아직 습작이라 많이 부족하긴 해요..", "딸 : 당황하며"), 11, "CloseCallback");
            }

        }

        // Only year is used from the date. Month and day are filled by GetCurrentDate but not read
        // in this method.
        int year = 0;
		int month = 0;
		int day = 0;
		// The year scales both the repeat-visit thresholds and the rival's stats in the comparison
		// below. If year is 0, every repeat-visit check fails because a count cannot be below 0,
		// and every rival's scaled stats become 0.
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		// Repeat visits are considered only when no first meeting happened in this call, and only
		// when the random roll comes in below 30.
		if (rivalIndex == -1 && PPUtil.GetRandom(0, 100) < 30)
		{
			// Repeat martial visit. It needs any listed schedule with masterly at least year*7,
			// and a meeting count from 1 up to year*2-1. For example, in year 3 the threshold is
			// 21 and the count must be 1 to 5, so the count can grow to 6 and no further that
			// year. Because the count terms are the same in every clause, this reduces to one
			// skill over the threshold plus the count bounds.
			if ((this.actor.GetMasterly(eSchedule.tiFarmWatering) >= year * 7 && this.actor.GetEventCount(eEventType.MeetMartialRival) >= 1 && this.actor.GetEventCount(eEventType.MeetMartialRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiFarmMilking) >= year * 7 && this.actor.GetEventCount(eEventType.MeetMartialRival) >= 1 && this.actor.GetEventCount(eEventType.MeetMartialRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiFarmHarvest) >= year * 7 && this.actor.GetEventCount(eEventType.MeetMartialRival) >= 1 && this.actor.GetEventCount(eEventType.MeetMartialRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiMartialArts) >= year * 7 && this.actor.GetEventCount(eEventType.MeetMartialRival) >= 1 && this.actor.GetEventCount(eEventType.MeetMartialRival) < year * 2))
			{
				// Each repeat visit moves the count one step closer to the year*2 cap.
				this.actor.AddEventCount(eEventType.MeetMartialRival);
				// Sets the same index as the first-meeting branch, so the ending below is the same
				// for first and repeat visits.
				rivalIndex = 0;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("카산드라 라이온하트님이 찾아오셨습니다. 응접실에 차를 준비하겠습니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("오랜만이야. 반가워!", "딸"), 11, "CloseCallback");
				// Picks the rival's reason for visiting from the first schedule that passes
				// year*7, checked in the same order as the outer condition. Since the outer test
				// guaranteed at least one such schedule, exactly one of these lines is queued.
				if (this.actor.GetMasterly(eSchedule.tiFarmWatering) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("응! 이번에 물주기 일을 하다가 체력과 힘이 많이 강해졌어! 너랑 비교해 보려고 놀러왔어!", "카산드라 라이온하트"), 4, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiFarmMilking) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("응! 이번에 착유일을 하다가 힘이 엄청나게 늘었거든! 너랑 비교해 보려고 놀러왔어!", "카산드라 라이온하트 : 소 젖짜기"), 4, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiFarmHarvest) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("응! 이번에 수확 일을 하다가 체력이 많이 늘었어! 너랑 비교해 보려고 놀러왔어!", "카산드라 라이온하트"), 4, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiMartialArts) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("응! 이번에 무예수업을 듣다가 필살기를 새로 배웠어! 너랑 비교해 보려고 놀러왔어!", "카산드라 라이온하트"), 4, "CloseCallback");
				}
                // These closing lines are queued whichever skill line was chosen above.
                SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 그렇구나.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("어디 한번 살펴볼까?", "카산드라 라이온하트"), 4, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("어..어? 또 왜 이러니?", "딸 : 당황하며"), 11, "CloseCallback");
			}
			else if ((this.actor.GetMasterly(eSchedule.tiCookFriedEgg) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiCookCurry) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiCookBeef) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiHouseWatering) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiHouseClean) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiHouseKnit) >= year * 7 && this.actor.GetEventCount(eEventType.MeetCookingRival) >= 1 && this.actor.GetEventCount(eEventType.MeetCookingRival) < year * 2))
			{
				// Moves the cooking count toward its year*2 cap.
				this.actor.AddEventCount(eEventType.MeetCookingRival);
				rivalIndex = 1;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("미미롱 쉐이커님이 찾아오셨습니다. 응접실에 차를 준비하겠습니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("오랜만이야. 반가워!", "딸"), 11, "CloseCallback");
				// The order matches the outer cooking condition: fried egg, curry, beef, house
				// watering, house cleaning, knitting. Only the first schedule past year*7 gives
				// the line.
				if (this.actor.GetMasterly(eSchedule.tiCookFriedEgg) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 계란 후라이를 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiCookCurry) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 카레를 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiCookBeef) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 갈비찜을 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiHouseWatering) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 화초물주기를 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiHouseClean) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 집청소를 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiHouseKnit) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("네 이번에 뜨게질을 하다가 새로운 레시피가 떠올라서 비교해 보러 왔습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
                SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 그렇구나.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("아.. 방금 요리를 하셨군요.. 맛 좀 보겠습니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("잠시만.. 일단 그릇에라도 담아줄께.", "딸"), 11, "CloseCallback");
			}
			else if ((this.actor.GetMasterly(eSchedule.tiBarClean) >= year * 7 && this.actor.GetEventCount(eEventType.MeetDanceRival) >= 1 && this.actor.GetEventCount(eEventType.MeetDanceRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiBarServing) >= year * 7 && this.actor.GetEventCount(eEventType.MeetDanceRival) >= 1 && this.actor.GetEventCount(eEventType.MeetDanceRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiBarDance) >= year * 7 && this.actor.GetEventCount(eEventType.MeetDanceRival) >= 1 && this.actor.GetEventCount(eEventType.MeetDanceRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiDance) >= year * 7 && this.actor.GetEventCount(eEventType.MeetDanceRival) >= 1 && this.actor.GetEventCount(eEventType.MeetDanceRival) < year * 2))
			{
				// Moves the dance count toward its year*2 cap.
				this.actor.AddEventCount(eEventType.MeetDanceRival);
				rivalIndex = 2;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("프리티아 터너님이 찾아오셨습니다. 응접실에 차를 준비하겠습니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("오랜만이야. 반가워!", "딸"), 11, "CloseCallback");
				// The first schedule past year*7, in the order bar cleaning, bar serving, bar
				// dance, dance, chooses the line.
				if (this.actor.GetMasterly(eSchedule.tiBarClean) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호. 이번에 주점청소를 하다가 느껴진바가 좀 있어서 확인해 보러 왔어요.", "프리티아 터너"), 7, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiBarServing) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호. 이번에 주점서빙을 하다가 느껴진바가 좀 있어서 확인해 보러 왔어요.", "프리티아 터너"), 7, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiBarDance) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호. 이번에 주점에서 춤을 추다가 느껴진바가 좀 있어서 확인해 보러 왔어요.", "프리티아 터너"), 7, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiDance) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호. 이번에 댄스수업을 듣다가 느껴진바가 좀 있어서 확인해 보러 왔어요.", "프리티아 터너"), 7, "CloseCallback");
				}
                SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 그렇구나.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("오늘도 방구경 좀 할께요~", "프리티아 터너"), 7, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("잠시만.. 일단 어질러진 옷들 정리 좀 하고..", "딸"), 11, "CloseCallback");
			}
			else if ((this.actor.GetMasterly(eSchedule.tiLanguage) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiNaturalScience) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiEduElementary) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiEduMiddle) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiEduHigh) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2) || (this.actor.GetMasterly(eSchedule.tiArts) >= year * 7 && this.actor.GetEventCount(eEventType.MeetArtsRival) >= 1 && this.actor.GetEventCount(eEventType.MeetArtsRival) < year * 2))
			{
				// Moves the arts count toward its year*2 cap.
				this.actor.AddEventCount(eEventType.MeetArtsRival);
				rivalIndex = 3;
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아트리온 카나님이 찾아오셨습니다. 응접실에 차를 준비하겠습니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("오랜만이야. 반가워!", "딸"), 11, "CloseCallback");
				// Here tiArts is tested last, after the three education schedules. So if both arts
				// and an education schedule pass year*7, the education line is the one queued.
				if (this.actor.GetMasterly(eSchedule.tiLanguage) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 언어수업을 듣다 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiNaturalScience) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 자연과학 수업을 듣다 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiEduElementary) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 초등과외를 하다가 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiEduMiddle) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 중등과외를 하다가 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiEduHigh) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 고등과외를 하다가 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
				else if (this.actor.GetMasterly(eSchedule.tiArts) >= year * 7)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("별로 중요한건 아닌데, 이번에 예술수업을 듣다 떠오른 영감이 있어서 어쩔수 없어 와 봤어.", "아트리온 카나"), 6, "CloseCallback");
				}
                SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("아.. 그렇구나.", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("사실 네가 그린 그림이 궁금해서 온건 아닌데, 구경 좀 해봐야겠어.", "아트리온 카나"), 6, "CloseCallback");
				SLMgr.ShowTalk(this.actor.actorName, PPUtil.NSLocalizedString("잠시만.. 일단 물품들 정리좀 하고..", "딸"), 11, "CloseCallback");
			}
		}
		// No first meeting and no repeat visit was chosen, so the method hands off to
		// CheckNewWork. The return keeps the rival code below from indexing npcArray with -1.
		if (rivalIndex == -1)
		{
			CheckNewWork();
			return;
		}
		// Only filled on the talk path. It holds the sum of the daughter's three abilities that
		// match the chosen rival.
		int abilityTotal = 0;
		// The cast expects a CNPC at slots 0 to 3 of game.npcArray. The rival's base stats are
		// read from it below.
		CNPC rival = (CNPC)game.npcArray[rivalIndex];
		// Stored on the scene so that code running later, after the queued dialogue, can tell
		// which rival visited.
		lastMeetRivalIndex = rivalIndex;
		// A single roll shared by all four cases. A roll above 20 leads to a talk with an ability
		// comparison, and any other value leads to a fight.
		int roll = PPUtil.GetRandom(0, 100);
		switch (rivalIndex)
		{
		case 0:
			// Talk path. It compares abilities, queues a verdict line and two messages, then
			// returns without setting lastRivalBattleType.
			if (roll > 20)
			{
				// Stamina, strength and martial arts are compared against the martial rival.
				abilityTotal = this.actor.GetAbility(eStat.aStamina) + this.actor.GetAbility(eStat.aStrength) + this.actor.GetAbility(eStat.aMartialArts);
				// Each rival base stat is multiplied by year before summing. For example, with
				// bases 10, 12 and 8 in year 2 the target is 60. An actor total of 55 gets the
				// dismissive line, and 60 or more gets the respectful one. A tie counts as equal
				// or stronger.
				if (abilityTotal < rival.martialArtsBase * year + rival.staminaBase * year + rival.strenghBase * year)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("뭐야. 나보다 약하잖아~ 나보다 약한 녀석에게는 관심없어 ㅎㅎㅎ 열심히 해 보라고~", "카산드라 라이온하트"), 4, "CloseCallback");
				}
				else
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("흥. 좀 쓸만하긴 하네... 가을축제에서 두고보자고.", "카산드라 라이온하트"), 4, "CloseCallback");
				}
                // Both messages are queued whatever the comparison result. Only the second names
                // RivalTalkCompleteCallback, so that callback closes the talk path.
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("라이벌에 대한 경쟁심으로 스트레스가 0이 되었습니다.", ""), "CloseCallback");
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성이 10 상승했습니다.", ""), "RivalTalkCompleteCallback");
				// Returning here keeps the fight setup below from also running on the talk path.
				return;
			}
			// The battle type is stored before the talk is queued. It is therefore in place
			// whenever CloseRivalFightCallback runs. The martial rival uses type 0.
			lastRivalBattleType = 0;
			// Naming CloseRivalFightCallback instead of CloseCallback is what routes this path
			// into the fight.
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("카산드라 라이온하트", ""), PPUtil.NSLocalizedString("어느 정도 실력인지 잘 모르겠는걸? 한번 붙어보자!", "카산드라 라이온하트"), 4, "CloseRivalFightCallback");
			return;
		case 1:
			if (roll > 20)
			{
				// Cooking, housework and sensitivity are compared against the cooking rival's
				// year-scaled bases.
				abilityTotal = this.actor.GetAbility(eStat.aCooking) + this.actor.GetAbility(eStat.aHousework) + this.actor.GetAbility(eStat.aSensitivity);
				if (abilityTotal < rival.cookingBase * year + rival.houseworkBase * year + rival.sensitivityBase * year)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("아직 제 요리 상대는 안되는것 같습니다..... 분발 부탁 드립니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
				else
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("역시 제 라이벌입니다. 하지만 이번에 제가 새로 개발한 레시피를 이길 순 없을껍니다.", "미미롱 쉐이커"), 5, "CloseCallback");
				}
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("라이벌에 대한 경쟁심으로 스트레스가 0이 되었습니다.", ""), "CloseCallback");
                // The closing message again carries RivalTalkCompleteCallback to end the talk
                // path.
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("가사명성이 10 상승했습니다.", ""), "RivalTalkCompleteCallback");
				return;
			}
			// The cooking rival uses battle type 1, the same number as its rivalIndex.
			lastRivalBattleType = 1;
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", ""), PPUtil.NSLocalizedString("겉보기로는 판단하기 힘든것 같군요. 바로 대결을 해 봅시다.", "미미롱 쉐이커"), 5, "CloseRivalFightCallback");
			return;
		case 2:
			if (roll > 20)
			{
				// Charm, grace and conversation are compared against the dance rival's year-scaled
				// bases.
				abilityTotal = this.actor.GetAbility(eStat.aCharm) + this.actor.GetAbility(eStat.aGrace) + this.actor.GetAbility(eStat.aConversation);
				if (abilityTotal < rival.charmBase * year + rival.graceBase * year + rival.conversationBase * year)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호..아직 저보다 기품과 매력이 부족하네요. 좀 더 분발해 보세요!", "프리티아 터너"), 7, "CloseCallback");
				}
				else
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호..이번 가을축제가 기대되는데요?? 정정당당하게 겨루어 보죠!", "프리티아 터너"), 7, "CloseCallback");
				}
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("라이벌에 대한 경쟁심으로 스트레스가 0이 되었습니다.", ""), "CloseCallback");
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("사교명성이 10 상승했습니다.", ""), "RivalTalkCompleteCallback");
				return;
			}
			// For the dance rival, rivalIndex 2 stores battle type 3. So the battle type is not
			// simply the rival index.
			lastRivalBattleType = 3;
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", ""), PPUtil.NSLocalizedString("호호호..누가 더 뛰어난지 잘 모르겠는데요? 한번 겨루어 보죠!", "프리티아 터너"), 7, "CloseRivalFightCallback");
			return;
		case 3:
			if (roll > 20)
			{
				// Arts, intelligence and character are compared against the arts rival's
				// year-scaled bases.
				abilityTotal = this.actor.GetAbility(eStat.aArts) + this.actor.GetAbility(eStat.aIntelligent) + this.actor.GetAbility(eStat.aCharacter);
				if (abilityTotal < rival.artsBase * year + rival.intelligentBase * year + rival.characterBase * year)
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("이거... 발로 그린듯? ㅎㅎ 내 색감과 영감은 역시 대단해.", "아트리온 카나"), 6, "CloseCallback");
				}
				else
				{
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("...... 그만 돌아가야겟어.", "아트리온 카나"), 6, "CloseCallback");
				}
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("라이벌에 대한 경쟁심으로 스트레스가 0이 되었습니다.", ""), "CloseCallback");
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("예술명성이 10 상승했습니다.", ""), "RivalTalkCompleteCallback");
				return;
			}
			// For the arts rival, rivalIndex 3 stores battle type 2, the reverse of the dance
			// case.
			lastRivalBattleType = 2;
			SLMgr.ShowTalk( PPUtil.NSLocalizedString("아트리온 카나", ""), PPUtil.NSLocalizedString("그냥봐서는 판단이 안서네. 한번 실력을 볼까?", "아트리온 카나"), 6, "CloseRivalFightCallback");
			return;
		// Not reached by the assignments above, which only set 0 to 3 before the early return for
		// -1.
		default:
			return;
		}
	}
}
