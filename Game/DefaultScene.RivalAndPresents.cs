/*
 * Runs the one-off story events that interrupt the normal schedule: rival contest results, the
 * birthday party with its present, and Valentine's Day chocolate. Each step shows its dialog
 * through SLMgr and passes the name of this class's next method as a string; every such callback
 * first calls SLMgr.CloseMessage and stops if that returns false. ProcBirthday fills the actor,
 * game and _gameItemPresent fields that the present callbacks read later. The birthday and
 * Valentine chains end in CloseAndRunScheduleCallback, which either resumes the pending schedule
 * or calls Start again.
 */
using UnityEngine;
using ex2D;

public partial class DefaultScene : MonoBehaviour
{
	/// <summary>
	/// Slot indices for event-scene layers. Because White shares BG2's value, _End is 6, so it
	/// counts six distinct slots rather than seven names.
	/// </summary>
	enum eEventLayer {
		BG1,
		EventImage,
		EventImage2,
		Vortex1,
		Vortex2,
		BG2,
		White = BG2,	// the white overlay's slot: ShowEventWhiteFadeInCallback puts it on BG2
		_End,
	}

    #region Rival

    /// <summary>
    /// A flag of 1 is a win and passes 20 to SetAbility; any other flag is a loss and passes 10.
    /// battleType 0 to 3 picks the martial arts, housework, arts or sociality assessment stat. Any
    /// other battleType skips both the stat and the message, but the butler's talk still runs, so
    /// the chain still reaches RivalTalkCompleteCallback.
    /// </summary>
    void ProcRivalBattleResult(int flag, int battleType)
    {
        // The fight's reputation is paid below; RivalTalkCompleteCallback adds none (lastMeetRivalIndex
        // was reset to 0, martial, by the scene load).
        lastMeetRivalIndex = -1;
        if (flag == 1)
        {
            switch (battleType)
            {
                case 0:
                    actor.SetAbility(eStat.aMartialArtsAssessment, 20);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성이 20 상승했습니다."), "CloseCallback");
                    break;

                case 1:
                    actor.SetAbility(eStat.aHouseworkAssessment, 20);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("가사명성이 20 상승했습니다."), "CloseCallback");
                    break;

                case 2:
                    actor.SetAbility(eStat.aArtsAssessment, 20);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("예술명성이 20 상승했습니다."), "CloseCallback");
                    break;

                case 3:
                    actor.SetAbility(eStat.aSocialityAssessment, 20);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("사교명성이 20 상승했습니다."), "CloseCallback");
                    break;
            }

            // On a win the butler has two lines, and only the second hands off to
            // RivalTalkCompleteCallback. The loss branch has one line, which hands off directly.
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("우와... 아가씨가 이기시다니 주인님께서 정말 기뻐하시겠네요.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("축하드려요 아가씨.", "집사"), 14, "RivalTalkCompleteCallback");
        }
        else
        {
            switch (battleType)
            {
                case 0:
                    actor.SetAbility(eStat.aMartialArtsAssessment, 10);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성이 10 상승했습니다."), "CloseCallback");
                    break;

                case 1:
                    actor.SetAbility(eStat.aHouseworkAssessment, 10);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("가사명성이 10 상승했습니다."), "CloseCallback");
                    break;

                case 2:
                    actor.SetAbility(eStat.aArtsAssessment, 10);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("예술명성이 10 상승했습니다."), "CloseCallback");
                    break;

                case 3:
                    actor.SetAbility(eStat.aSocialityAssessment, 10);
                    SLMgr.ShowMessage(PPUtil.NSLocalizedString("사교명성이 10 상승했습니다."), "CloseCallback");
                    break;
            }

            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아 정말 아깝게 됐네요 아가씨. 그래도 대등한 경기였습니다. 굉장하세요!", "집사"), 14, "RivalTalkCompleteCallback");
        }
    }

    #endregion

    /// <summary>
    /// Decides whether today is the actor's birthday, plays the matching greeting, and then
    /// branches on whether the actor owns a present item. If a present is owned, the chain goes to
    /// OpenPresentCallback; if not, it goes to PresentCancelCallback. Both paths end in
    /// CloseAndRunScheduleCallback.
    /// </summary>
    void ProcBirthday()
    {
        // These fields are read again from the singleton here because the callbacks that follow
        // (OpenPresentCallback, PresentConfirmCallback and CloseAndRunScheduleCallback) use them
        // without refreshing them.
        game = MainGameData.Instance;
        actor = MainGameData.Instance.actor;

        int year = 0;
        int month = 0;
        int day = 0;

        // The current in-game date is filled in through the ref arguments. Only its month and day
        // are compared below, and the year is ignored.
        PPUtil.GetCurrentDate(ref year, ref month, ref day);

        // For example, a birthday of 3/14 matches only when today is month 3, day 14. If the match
        // also falls on day 1, the day and month schedule result arrays are cleared as well.
        if (actor.actorBirthMonth == month && actor.actorBirthDay == day)
        {
            _todayIsBirthDay = true;
            if (day == 1)
            {
                actor.ClearDayScheduleResultArray();
                actor.ClearMonthScheduleResultArray();
            }
        }
        else
        {
            _todayIsBirthDay = false;
        }


        if (_todayIsBirthDay)
        {
            SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("다녀오겠습니다~", "딸"), 11, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨, 잠시 기다려주세요.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("오늘은 아가씨의 생일입니다.", "집사"), 14, "CloseCallback");
        }
        else
        {
            // This is the non-birthday path. The actor has come back from a contest, and the
            // butler explains that the party is being held late.
            SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("대회에 다녀왔습니다~", "딸"), 11, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨, 어서오세요.", "집사"), 14, "CloseCallback");
            if (_todayIsBirthDay)
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("다행이 늦지 않게 돌아오셨네요. 오늘은 아가씨의 생일입니다.", "집사"), 14, "CloseCallback");
            }
            else
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("이번 달에 아가씨의 생일이 있었는데 대회 때문에 바쁘셔서 그냥 지나가 버렸네요.", "집사"), 14, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("늦었지만 지금이라도 생일 파티를 하려고 합니다.", "집사"), 14, "CloseCallback");
            }
        }

        // Item 59 is checked before item 60, so an actor who owns both gets 59 as the present. The
        // chosen item is kept in _gameItemPresent, which OpenPresentCallback reads and then
        // removes from the inventory.
        if (actor.IsOwnItem(59))
        {
            _gameItemPresent = (CGameItem)game.gameItemArray[59];
        }
        else if (actor.IsOwnItem(60))
        {
            _gameItemPresent = (CGameItem)game.gameItemArray[60];
        }
        else
        {
            _gameItemPresent = null;
        }

        if (_gameItemPresent != null)
        {
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("아버지"), PPUtil.NSLocalizedString("자, 여기 선물 받으렴. 생일 축하한다~", "아버지"), 15, "CloseCallback");
            SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("와~", "딸:선물받고 기뻐함"), 8, "CloseCallback");
            SLMgr.ShowMessageForMarket(string.Format(PPUtil.NSLocalizedString("{0} {1} 열어봅니다.", "(딸이름)가 [무슨선물]을 열어봅니다."), PPUtil.PPJOSA(actor.actorName, "이"), PPUtil.PPJOSA(_gameItemPresent.itemName, "을")), _gameItemPresent.itemIndex, "OpenPresentCallback");
        }
        else
        {
            // With no present, the chain goes straight to PresentCancelCallback, which gives half
            // the stat bonus of the present path.
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("하지만, 안타깝게 선물은 준비하지 못했습니다.", "집사"), 14, "PresentCancelCallback");
        }
    }

    /// <summary>
    /// Chooses who receives the chocolate from three tallies read from the actor's event counts. It
    /// then plays that scene, passes 20 to one or two stats, records a Valentine event count for
    /// that recipient, and resets all three tallies.
    /// </summary>
    void ProcValentineday()
	{
        game = MainGameData.Instance;
        actor = MainGameData.Instance.actor;

		// giveWho starts at 0, so the father is the default recipient.
		int giveWho = 0;
		int ycForDaddy = 0;
        int ycForButler = 0;
        int ycForBoyfriend = 0;

        ycForDaddy = actor.GetEventCount(eEventType.ForValentine_Daddy);
        ycForButler = actor.GetEventCount(eEventType.ForValentine_Butler);
        ycForBoyfriend = actor.GetEventCount(eEventType.ForValentine_Boyfriend);

		// Each test needs a strictly greater count than both other tallies, so any tie leaves
		// giveWho at 0. For example, father 1, butler 3 and boyfriend 3 fails all three tests, and
		// the chocolate goes to the father. All zeros also go to the father.
		if (ycForDaddy > ycForButler && ycForDaddy > ycForBoyfriend)
		{
			// 아빠에게
			giveWho = 0;
		}

		if (ycForButler > ycForDaddy && ycForButler > ycForBoyfriend)
		{
			// 집사에게
			giveWho = 1;
		}

		if (ycForBoyfriend > ycForDaddy && ycForBoyfriend > ycForButler)
		{
			// 남친에게
			giveWho = 2;
		}

		switch(giveWho)
		{
			case 0 :
				// 아빠에게 초콜렛을 가지고 간다.
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("아빠 잠깐만요~", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("아버지"), PPUtil.NSLocalizedString("응? 무슨일이니??"), 15, "CloseCallback");
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("이거 받으세요~ 아빠, 사랑해요~", "집사"), 8, "CloseCallback");
                SLMgr.ShowMessage(string.Format(PPUtil.NSLocalizedString("{0} 당신에게 발렌타인데이 초콜렛을 선물했습니다."), PPUtil.PPJOSA(actor.actorName, "이")), "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨께서 직접 만드신 것인가보네요. 부럽습니다. 주인님.", "집사"), 14, "CloseCallback");
                // The stat change and the event count are applied right here, next to the dialog
                // calls, not in a later callback. Only the final message hands off to
                // CloseAndRunScheduleCallback.
                actor.SetAbility(eStat.aCharacter, 20);
                SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("성품이 20 상승했습니다."), new object[0]), "CloseAndRunScheduleCallback");
				actor.AddEventCount(eEventType.Valentine_Daddy);

				break;

			case 1 :
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("저...", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("네? 아가씨 무슨 일이신가요?", "집사"), 14, "CloseCallback");
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("저... 이거 받으세요! 후다닥", "집사"), 15, "CloseCallback");
                SLMgr.ShowMessage(string.Format(PPUtil.NSLocalizedString("{0} 집사에게 발렌타인데이 초콜렛을 선물했습니다."), PPUtil.PPJOSA(actor.actorName, "이")), "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아니, 아가씨께서 저에게 발렌타인데이 초콜렛을 주시다니...", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주.. 주인님... 거기 손에 흉기는 내려놓으시는 것이.....", "집사"), 14, "CloseCallback");
                // The butler branch is the only one that passes two stats, cooking and housework,
                // each with 20.
                actor.SetAbility(eStat.aCooking, 20);
                actor.SetAbility(eStat.aHousework, 20);
                SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("요리와 가사가 20 상승했습니다."), new object[0]), "CloseAndRunScheduleCallback");
				actor.AddEventCount(eEventType.Valentine_Butler);

				break;

			case 2 :
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("다녀오겠습니다~", "딸"), 11, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("어라, 아가씨께서 어젯밤 열심히 만드신 발렌타인데이 초콜렛을 가지고 가시네요.", "집사"), 14, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주인님께 드리는게 아니었군요. 그럼 남자 친구분에게라도 가져다 주시는걸까요.", "집사"), 14, "CloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("주.. 주인님... 참으세요! 쫓아가시면 안됩니다!", "집사"), 14, "CloseCallback");
                actor.SetAbility(eStat.aCharm, 20);
                SLMgr.ShowSimpleMessage(string.Format(PPUtil.NSLocalizedString("매력이 20 상승했습니다."), new object[0]), "CloseAndRunScheduleCallback");
				actor.AddEventCount(eEventType.Valentine_Boyfriend);

				break;
		}

		// All three tallies are cleared whichever branch ran, so the next tally starts from zero.
		actor.SetEventCount(eEventType.ForValentine_Daddy, 0);
		actor.SetEventCount(eEventType.ForValentine_Butler, 0);
		actor.SetEventCount(eEventType.ForValentine_Boyfriend, 0);

		return;
	}

    /// <summary>
    /// Turns the present box into an actual item. A roll chooses between three gift items (61 to
    /// 63) and three money items (64 to 66). The box is removed, the result is added to the
    /// inventory, and the chain goes on to PresentConfirmCallback. This is reached only from
    /// ProcBirthday after a present was found, so _gameItemPresent is set here.
    /// </summary>
    void OpenPresentCallback()
    {
        if (!SLMgr.CloseMessage())
        {
            return;
        }

        int[] giftIndex = { 61, 62, 63 };
        int[] money = { 64, 65, 66 };
        int itemIndex = 0;
        int itemType = -1;
        // rate is the random value plus 1. For example, a GetRandom result of 41 gives a rate of
        // 42.
        int rate = PPUtil.GetRandom(0, 100)+1;
        
        // itemType is used as a threshold. Item 59 gives 90 and item 60 gives 0, and any other
        // index keeps -1. With item 59, a rate of 42 is at most 90 and picks a gift, while a rate
        // of 95 picks money. With item 60, any rate of 1 or more picks money.
        if (_gameItemPresent.itemIndex == 59)
        {
            itemType = 90;
        }
        else if (_gameItemPresent.itemIndex == 60)
        {
            itemType = 0;
        }

        if (rate <= itemType)
        {
            // GetRandom(0, 3) indexes three-element arrays, so it has to return 0, 1 or 2.
            itemIndex = giftIndex[PPUtil.GetRandom(0, 3)];
        }
        else
        {
            itemIndex = money[PPUtil.GetRandom(0, 3)];
        }

        // 선물은 없어진다.
        actor.RemoveAnItemInOwnItemArray(_gameItemPresent.itemIndex);

        // The new item's index is added to ownGameItemArray directly, and that same index is used
        // to look up the name shown in the message.
        actor.ownGameItemArray.Add(itemIndex);
        CGameItem gameItem = (CGameItem)game.gameItemArray[itemIndex];

        SLMgr.ShowMessageForMarket(string.Format(PPUtil.NSLocalizedString("생일선물로 준비한 것은 {0} 입니다."), gameItem.itemName), gameItem.itemIndex, "PresentConfirmCallback");
    }

    /// <summary>
    /// Plays the thank-you dialog, then gives a bonus from whichever of twelve birth-date ranges
    /// holds the actor's birthday. A range that covers one stat passes 60 to it, and a range that
    /// covers two stats passes 30 to each. The chain then closes through
    /// CloseAndRunScheduleCallback.
    /// </summary>
    void PresentConfirmCallback()
    {
        if (!SLMgr.CloseMessage())
        {
            return;
        }

        SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("우와~! 정말 받고 싶었던 선물이예요. 감사합니다~", "딸"), 11, "CloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("아버지"), PPUtil.NSLocalizedString("앞으로도 훌륭한 딸로 자라주렴.", "아버지 : 생일선물 주고 덕담"), 15, "CloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아가씨가 매우 기뻐하셨습니다. 저도 무척 기쁩니다.", "집사"), 14, "CloseCallback");

        string strStat = string.Empty;

        // The twelve ranges cover every day of months 1 to 12 without overlap; each month is split
        // at a boundary day such as Jan 19/20 or Feb 18/19. For example, a birthday of Aug 7 falls
        // in the Jul 23 to Aug 22 range and passes 60 to grace.
        if ((actor.actorBirthMonth == 1 && actor.actorBirthDay >= 20) || (actor.actorBirthMonth == 2 && actor.actorBirthDay <= 18))
        {
            actor.SetAbility(eStat.aIntelligent, 60);
            strStat = PPUtil.NSLocalizedString("지능");
        }
        else if ((actor.actorBirthMonth == 2 && actor.actorBirthDay >= 19) || (actor.actorBirthMonth == 3 && actor.actorBirthDay <= 20))
        {
            actor.SetAbility(eStat.aSensitivity, 60);
            strStat = PPUtil.NSLocalizedString("감수성");
        }
        else if ((actor.actorBirthMonth == 3 && actor.actorBirthDay >= 21) || (actor.actorBirthMonth == 4 && actor.actorBirthDay <= 19))
        {
            actor.SetAbility(eStat.aStrength, 60);
            strStat = PPUtil.NSLocalizedString("근력");
        }
        else if ((actor.actorBirthMonth == 4 && actor.actorBirthDay >= 20) || (actor.actorBirthMonth == 5 && actor.actorBirthDay <= 20))
        {
            actor.SetAbility(eStat.aStamina, 60);
            strStat = PPUtil.NSLocalizedString("체력");
        }
        else if ((actor.actorBirthMonth == 5 && actor.actorBirthDay >= 21) || (actor.actorBirthMonth == 6 && actor.actorBirthDay <= 21))
        {
            actor.SetAbility(eStat.aMorality, 60);
            strStat = PPUtil.NSLocalizedString("도덕심");
        }
        else if ((actor.actorBirthMonth == 6 && actor.actorBirthDay >= 22) || (actor.actorBirthMonth == 7 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharm, 60);
            strStat = PPUtil.NSLocalizedString("매력");
        }
        else if ((actor.actorBirthMonth == 7 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 8 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aGrace, 60);
            strStat = PPUtil.NSLocalizedString("기품");
        }
        else if ((actor.actorBirthMonth == 8 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 9 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharacter, 60);
            strStat = PPUtil.NSLocalizedString("성품");
        }
        else if ((actor.actorBirthMonth == 9 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 10 && actor.actorBirthDay <= 23))
        {
            // The last four ranges split the bonus across two stats. For example, Oct 15 passes 30
            // to intelligence and 30 to morality.
            actor.SetAbility(eStat.aIntelligent, 30);
            actor.SetAbility(eStat.aMorality, 30);
            strStat = PPUtil.NSLocalizedString("지능과 도덕심");
        }
        else if ((actor.actorBirthMonth == 10 && actor.actorBirthDay >= 24) || (actor.actorBirthMonth == 11 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharm, 30);
            actor.SetAbility(eStat.aGrace, 30);
            strStat = PPUtil.NSLocalizedString("매력과 기품");
        }
        else if ((actor.actorBirthMonth == 11 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 12 && actor.actorBirthDay <= 21))
        {
            actor.SetAbility(eStat.aCharacter, 30);
            actor.SetAbility(eStat.aSensitivity, 30);
            strStat = PPUtil.NSLocalizedString("성품과 감수성");
        }
        else if ((actor.actorBirthMonth == 12 && actor.actorBirthDay >= 22) || (actor.actorBirthMonth == 1 && actor.actorBirthDay <= 19))
        {
            actor.SetAbility(eStat.aStamina, 30);
            actor.SetAbility(eStat.aStrength, 30);
            strStat = PPUtil.NSLocalizedString("체력과 근력");
        }

        // strStat holds the localized name or names of the raised stats and goes through PPJOSA
        // with "이" before being placed in the message. If the birth month is outside 1 to 12, no
        // range matches, no stat changes, and strStat stays empty.
        SLMgr.ShowMessage(string.Format(PPUtil.NSLocalizedString("생일선물을 받아서 크게 기뻐했습니다.\\n{0} 크게 올랐습니다."), PPUtil.PPJOSA(strStat, "이")), "CloseAndRunScheduleCallback");
    }

    /// <summary>
    /// This is the no-present version of PresentConfirmCallback. It uses the same twelve date
    /// ranges and stats, but each amount is halved: 30 for one stat, or 15 each for two. For
    /// example, a birthday of Aug 7 passes 30 to grace.
    /// </summary>
    void PresentCancelCallback()
    {
        if (!SLMgr.CloseMessage())
        {
            return;
        }

        SLMgr.ShowTalk(PPUtil.NSLocalizedString("아버지"), PPUtil.NSLocalizedString("미안하구나. 미처 선물을 준비 못했단다... 그래도, 생일 축하한단다.", "아버지"), 15, "CloseCallback");
        SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("괜찮아요 아빠! 앞으로 더욱 열심히 하겠습니다~", "딸"), 11, "CloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("선물이 없어 아가씨가 약간 실망한것 같지만, 그래도 기뻐하셨습니다.", "집사"), 14, "CloseCallback");

        string strStat = string.Empty;

        if ((actor.actorBirthMonth == 1 && actor.actorBirthDay >= 20) || (actor.actorBirthMonth == 2 && actor.actorBirthDay <= 18))
        {
            actor.SetAbility(eStat.aIntelligent, 30);
            strStat = PPUtil.NSLocalizedString("지능");
        }
        else if ((actor.actorBirthMonth == 2 && actor.actorBirthDay >= 19) || (actor.actorBirthMonth == 3 && actor.actorBirthDay <= 20))
        {
            actor.SetAbility(eStat.aSensitivity, 30);
            strStat = PPUtil.NSLocalizedString("감수성");
        }
        else if ((actor.actorBirthMonth == 3 && actor.actorBirthDay >= 21) || (actor.actorBirthMonth == 4 && actor.actorBirthDay <= 19))
        {
            actor.SetAbility(eStat.aStrength, 30);
            strStat = PPUtil.NSLocalizedString("근력");
        }
        else if ((actor.actorBirthMonth == 4 && actor.actorBirthDay >= 20) || (actor.actorBirthMonth == 5 && actor.actorBirthDay <= 20))
        {
            actor.SetAbility(eStat.aStamina, 30);
            strStat = PPUtil.NSLocalizedString("체력");
        }
        else if ((actor.actorBirthMonth == 5 && actor.actorBirthDay >= 21) || (actor.actorBirthMonth == 6 && actor.actorBirthDay <= 21))
        {
            actor.SetAbility(eStat.aMorality, 30);
            strStat = PPUtil.NSLocalizedString("도덕심");
        }
        else if ((actor.actorBirthMonth == 6 && actor.actorBirthDay >= 22) || (actor.actorBirthMonth == 7 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharm, 30);
            strStat = PPUtil.NSLocalizedString("매력");
        }
        else if ((actor.actorBirthMonth == 7 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 8 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aGrace, 30);
            strStat = PPUtil.NSLocalizedString("기품");
        }
        else if ((actor.actorBirthMonth == 8 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 9 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharacter, 30);
            strStat = PPUtil.NSLocalizedString("성품");
        }
        else if ((actor.actorBirthMonth == 9 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 10 && actor.actorBirthDay <= 23))
        {
            actor.SetAbility(eStat.aIntelligent, 15);
            actor.SetAbility(eStat.aMorality, 15);
            strStat = PPUtil.NSLocalizedString("지능과 도덕심");
        }
        else if ((actor.actorBirthMonth == 10 && actor.actorBirthDay >= 24) || (actor.actorBirthMonth == 11 && actor.actorBirthDay <= 22))
        {
            actor.SetAbility(eStat.aCharm, 15);
            actor.SetAbility(eStat.aGrace, 15);
            strStat = PPUtil.NSLocalizedString("매력과 기품");
        }
        else if ((actor.actorBirthMonth == 11 && actor.actorBirthDay >= 23) || (actor.actorBirthMonth == 12 && actor.actorBirthDay <= 21))
        {
            actor.SetAbility(eStat.aCharacter, 15);
            actor.SetAbility(eStat.aSensitivity, 15);
            strStat = PPUtil.NSLocalizedString("성품과 감수성");
        }
        else if ((actor.actorBirthMonth == 12 && actor.actorBirthDay >= 22) || (actor.actorBirthMonth == 1 && actor.actorBirthDay <= 19))
        {
            actor.SetAbility(eStat.aStamina, 15);
            actor.SetAbility(eStat.aStrength, 15);
            strStat = PPUtil.NSLocalizedString("체력과 근력");
        }

        SLMgr.ShowMessage(string.Format(PPUtil.NSLocalizedString("모두 함께 생일 파티를 즐겼습니다.\\n{0} 올랐습니다."), PPUtil.PPJOSA(strStat, "이")), "CloseAndRunScheduleCallback");
    }

    /// <summary>
    /// Shared end of the birthday and Valentine chains.
    /// </summary>
    void CloseAndRunScheduleCallback()
    {
        if (!SLMgr.CloseMessage())
        {
            return;
        }

        // The pending schedule count is read from the singleton, but the schedule is run through
        // the game field. ProcBirthday and ProcValentineday assign that field before these chains
        // start.
        if (MainGameData.Instance.gameScheduleArray.Count > 0)
        {
            game.RunSchedule();
        }
        else
        {
            // With no schedule left, Start is called directly, which runs the scene's Start setup
            // again.
            Start();
        }
    }
}
