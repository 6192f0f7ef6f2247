/*
 * Runs the autumn festival contest: an opening animation, a contest menu, then up to three
 * tournament rounds fought in a BattleControlScene, ending with a prize payout and a load of
 * DefaultScene. Control moves through chained callbacks. Init starts open0, which times open1,
 * which tweens into open2. A menu choice sets lastBattleIndex and calls battleStart, whose last
 * talk calls battleStartCompleteCallback to launch the round. The public popBattleScene takes the
 * round result and either calls battleStart for the next round or queues result talks, the last of
 * which calls okCallback to save and leave. winCount and lastBattleIndex are the shared state that
 * picks round text, difficulty and reward.
 */
using System;
using UnityEngine;

public class BattleFestivalScene : MonoBehaviour
{
    /// <summary>
    /// Filled through ref by PPUtil.AddPanelSystemLayer in Awake; every talk and message in the
    /// scene is queued on it, and their close callbacks drive the flow.
    /// </summary>
    SystemLayerMgr SLMgr;
    MainGameData game;
    PPActor actor;
		
    public GameObject goPanelFestivalOpen;
    public GameObject goSpriteTitle1;
    public GameObject goSpriteTitle2;
    public GameObject goSpriteBlack;
    public GameObject goAngelLeft;
    public GameObject goAngelRight;
    public GameObject goPanelFestivalMenu;
    public GameObject[] goButtons;
    public GameObject goPanelBattleBG;
    public UITexture textureBattleBG;
    public UITexture textureBattleBG0;
    public GameObject goPanelFestivalWaitingRoom;
    public UISprite spriteBattleTitle;
    public GameObject goPanelBG;
    public GameObject goPanelBattle;

    /// <summary>
    /// Prize gold for this festival: 0 unless the player wins the tournament (1000) or loses the
    /// final (500); save adds it to the actor.
    /// </summary>
    int gameGold;
    /// <summary>
    /// Rounds won so far, 0 to 3; it selects the round text, the level from getLevel and, after a
    /// loss, the payout.
    /// </summary>
    int winCount;
    /// <summary>
    /// Chosen contest: 0 martial arts, 1 cooking, 2 arts, 3 dance; it picks the background, the
    /// title sprite and which assessment is rewarded.
    /// </summary>
    int lastBattleIndex;
    /// <summary>
    /// Assessment rewards. Each stays 0 except the one for the chosen contest, which becomes 100
    /// for a win or 50 for runner-up.
    /// </summary>
    int martialArtsAssessment;
    int houseworkAssessment;
    int socialityAssessment;
    int artsAssessment;
    /// <summary>
    /// True while the tutorial demo battle runs; that round uses level 0, does not change winCount
    /// and returns to the menu.
    /// </summary>
    bool _isTutorialBattle;

    public UISprite _winloseSprite;

    int _npcIndex;

    void Awake()
    {
        // 씬 전환 체크
        if (MainGameData.Instance.battleSceneType != 0)
        {
            // For any battleSceneType other than 0, the festival panels and this component are
            // destroyed and setup is skipped.
            goPanelFestivalOpen.SetActiveRecursively(false);
            GameObject.Destroy(goPanelFestivalOpen);
            goPanelFestivalMenu.SetActiveRecursively(false);
            GameObject.Destroy(goPanelFestivalMenu);
            goPanelFestivalWaitingRoom.SetActiveRecursively(false);
            GameObject.Destroy(goPanelFestivalWaitingRoom);
            GameObject.Destroy(this);
            return;
        }

        game = MainGameData.Instance;
        actor = MainGameData.Instance.actor;			

        PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
        PPUtil.AddPanelLetterBoxLayer(this.gameObject);
        PPUtil.AddGlobalEventMgr(true);

        // Both panels start hidden; open0 shows the opening panel and open3 shows the menu.
        goPanelFestivalMenu.SetActiveRecursively(false);
        goPanelFestivalOpen.SetActiveRecursively(false);
    }

    void Start()
    {
        PPMusicPlayer.Instance.PlayMusic(ePPMusicType.BattleIntro);

        Init();
    }

    void spendGameDay()
    {
        // Month lengths with February fixed at 28. gameMonth is used as 1-based, so it must be 1
        // to 12; for month 2 the actor advances 28 days.
        int[] monthDayArray = { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        int gameYear = 0, gameMonth = 0, gameDay = 0;
        PPUtil.GetCurrentDate(ref gameYear, ref gameMonth, ref gameDay);

        actor.gameDay += monthDayArray[gameMonth - 1];
        game.Save();
    }

    /// <summary>
    /// Shows or hides every contest button; hideMenus runs before the tutorial battle and showMenus
    /// after it.
    /// </summary>
    void showMenus()
    {
        foreach (var go in goButtons)
        {
            go.SetActiveRecursively(true);
        }
    }

    void hideMenus()
    {
        foreach (var go in goButtons)
        {
            go.SetActiveRecursively(false);
        }
    }

    void showOpeningMsg()
    {
        // Five butler talks queue in order; each closes through talkCloseCallback, which only
        // closes the current message.
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("가을 축제에 참가하셨습니다.", "집사"), 14, "talkCloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("축제에서는 무투대회, 요리대회, 미술대회, 댄스대회가 개최됩니다.", "집사"), 14, "talkCloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("세계 각지에서 모여든 우수한 인재들이 공식대회로 우승자에게는 거액의 상금과 최고의 명예가 주어집니다.", "집사"), 14, "talkCloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("경기는 토너먼트로 이루어지고, 3번 이기게 되면 우승하시게 됩니다.", "집사"), 14, "talkCloseCallback");
        SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("그럼, 아가씨~ 행운을 빕니다.", "집사"), 14, "talkCloseCallback");

    }

    void Init()
    {
        // Resets round and reward state so a festival starts with no wins and no payout.
        winCount = 0;

        martialArtsAssessment = 0;
        houseworkAssessment = 0;
        artsAssessment = 0;
        socialityAssessment = 0;
        gameGold = 0;

        this._isTutorialBattle = false;

        PPUtil.TryMemoryClear();
        // Advances the calendar by the current month's length before the opening plays.
        spendGameDay();
        actor.ClearDayScheduleResultArray();

        open0();
    }

    void open0()
    {
        // Opening step one: shows the opening panel, fades in the first title and schedules open1
        // after 1.5 seconds.
        goPanelFestivalOpen.SetActiveRecursively(true);
        goSpriteTitle1.GetComponent<TweenColor>().Play(true);
        PPUtil.TimeIntervalCallback(this.gameObject, 1.5f, "open1");
    }

    void open1()
    {
        // The angels are set to white before their animations play, then the second title fades
        // in.
        goAngelLeft.GetComponent<exSprite>().color = Color.white;
        goAngelRight.GetComponent<exSprite>().color = Color.white;

        goAngelLeft.GetComponent<exSpriteAnimation>().PlayDefault();
        goAngelRight.GetComponent<exSpriteAnimation>().PlayDefault();
        goSpriteTitle2.GetComponent<TweenColor>().Play(true);
        // iTween.MoveTo provides a 3-second delay, after which its oncomplete calls open2 on this
        // object.
        iTween.MoveTo(this.gameObject, iTween.Hash("time", 3.0f, "oncomplete", "open2"));
    }

    void open2()
    {
        goSpriteBlack.GetComponent<TweenColor>().Play(true);
    }

    void open3()
    {
        // Drops the opening panel and shows the contest menu with the opening talks, then asks
        // tutorialMgr to show the battle tutorial; its return value is not used.
        goPanelFestivalOpen.SetActiveRecursively(false);
        GameObject.Destroy(goPanelFestivalOpen);
        goPanelFestivalOpen = null;

        goPanelFestivalMenu.SetActiveRecursively(true);
        showOpeningMsg();

        this._isTutorialBattle = false;
        if (game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.BATTLE, 2) == true)
        {
        }
    }

    void emptyCallback()
    {
    }

    /// <summary>
    /// Difficulty from wins: 0 gives 1, 1 gives 2, 2 gives 3, and any other count also gives 3.
    /// </summary>
    int getLevel()
    {
        if (winCount == 0)
        {
            return 1;
        }
        else if (winCount == 1)
        {
            return 2;
        }
        else if (winCount == 2)
        {
            return 3;
        }

        return 3;
    }

    void battleStart()
    {
        // The tutorial branch hides the menu without destroying it, because popBattleScene shows
        // it again after the demo round.
        if (this._isTutorialBattle == true)
        {
            hideMenus();
            goPanelFestivalMenu.SetActiveRecursively(false);
            goPanelBattleBG.SetActiveRecursively(true);

            // The contest index is formatted with two digits, e.g. index 2 gives
            // Battle/BG/bg_battle_02_0-png; the as cast yields null if the loaded asset is not a
            // Material.
            textureBattleBG.material = Resources.Load("Battle/BG/" + String.Format("bg_battle_{0:d2}_0-png", lastBattleIndex)) as Material;
            textureBattleBG0.enabled = false;

            _winloseSprite.gameObject.SetActiveRecursively(false);

            goPanelFestivalWaitingRoom.SetActiveRecursively(true);

            switch(lastBattleIndex)
            {
                case 0:
                    spriteBattleTitle.spriteName = "ui_festival_title_martial";
                    break;
                case 1:
                    spriteBattleTitle.spriteName = "ui_festival_title_cook";
                    break;
                case 2:
                    spriteBattleTitle.spriteName = "ui_festival_title_art";
                    break;
                case 3:
                    spriteBattleTitle.spriteName = "ui_festival_title_dance";
                    break;
            }

            SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("게임 방법을 설명 드리겠습니다.", "진행위원"), 36, "battleStartCompleteCallback");
        }
        else
        {
            // Only the first real round destroys the menu and sets up the waiting room; later
            // rounds reuse the room already shown.
            if (winCount == 0)
            {
                if (goPanelFestivalMenu != null)
                {
                    goPanelFestivalMenu.SetActiveRecursively(false);
                    GameObject.Destroy(goPanelFestivalMenu);
                    goPanelFestivalMenu = null;
                }

                goPanelBattleBG.SetActiveRecursively(true);

                textureBattleBG.material = Resources.Load("Battle/BG/" + String.Format("bg_battle_{0:d2}_0-png", lastBattleIndex)) as Material;
                textureBattleBG0.enabled = false;
                _winloseSprite.gameObject.SetActiveRecursively(false);

                goPanelFestivalWaitingRoom.SetActiveRecursively(true);

                switch(lastBattleIndex)
                {
                    case 0:
                        spriteBattleTitle.spriteName = "ui_festival_title_martial";
                        break;
                    case 1:
                        spriteBattleTitle.spriteName = "ui_festival_title_cook";
                        break;
                    case 2:
                        spriteBattleTitle.spriteName = "ui_festival_title_art";
                        break;
                    case 3:
                        spriteBattleTitle.spriteName = "ui_festival_title_dance";
                        break;
                }
            }

            // Round one queues three talks, and only the last starts the battle; later rounds
            // queue one. A winCount outside 0 to 2 queues nothing, so no battle starts.
            switch (winCount)
            {
                case 0:
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("가을 축제에 오신 것을 환영합니다.", "진행위원"), 36, "talkCloseCallback");
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("왕국 최고의 자리를 겨루는 오늘!", "진행위원"), 36, "talkCloseCallback");
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("예선전 첫 경기를 시작하겠습니다.", "진행위원"), 36, "battleStartCompleteCallback");
                    break;
                case 1:
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("다음은 본선 무대입니다!", "진행위원"), 36, "battleStartCompleteCallback");
                    break;
                case 2:
                    SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("이제 본선 진출자들을 누르고 올라온 두명의 결승전 무대입니다!", "진행위원"), 36, "battleStartCompleteCallback");
                    break;
            }

        }
    }

    void battleStartCompleteCallback()
    {
        // When CloseMessage returns false the battle is not launched; the launch happens only on
        // the call where it returns true.
        if (SLMgr.CloseMessage() == false)
        {
            return;
        }

        if (this._isTutorialBattle == true)
        {
            goPanelBG.SetActiveRecursively(true);
            goPanelBattle.SetActiveRecursively(true);
            // Tutorial round: level 0 and a final true; a real round passes getLevel() and false.
            goPanelBattle.GetComponent<BattleControlScene>().init(null, this, SLMgr, false, lastBattleIndex, 0, winCount, true);
        }
        else 
        {
            goPanelBG.SetActiveRecursively(true);
            goPanelBattle.SetActiveRecursively(true);
            goPanelBattle.GetComponent<BattleControlScene>().init(null, this, SLMgr, false, lastBattleIndex, getLevel(), winCount, false);
        }
    }

    void battleOverAndChangeScene()
    {
        // Adds back the day battleOver removed, saves, clears the shared win count, asks for the
        // report and loads DefaultScene.
        MainGameData.Instance.actor.gameDay += 1;
        MainGameData.Instance.Save();
        MainGameData.Instance.battleWinCount = 0;
        MainGameData.Instance.isShowReport = true;
        Application.LoadLevel("DefaultScene");
    }

    void battleOver()
    {
        actor = MainGameData.Instance.actor;
        int gameYear = 0, gameMonth = 0, gameDay = 0;

        // gameDay is one lower while the date is read, so the birthday check uses the previous
        // day. battleOverAndChangeScene adds the day back, e.g. 120 becomes 119 for the check and
        // is 120 again before the save.
        actor.gameDay -= 1;
        PPUtil.GetCurrentDate(ref gameYear, ref gameMonth, ref gameDay);

        if (actor.actorBirthMonth == gameMonth)
        {
            MainGameData.Instance.battleBirthdayParty = true;
        }

        battleOverAndChangeScene();
    }

    void martialArtsCallback()
    {
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
        // Each menu button plays a click, records its contest index and starts the round.
        lastBattleIndex = 0;
        battleStart();    
    }

    void cookingCallback()
    {
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
        lastBattleIndex = 1;
        battleStart();
    }

    void artsCallback()
    {
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
        lastBattleIndex = 2;
        battleStart();    
    }

    void danceCallback()
    {
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
        lastBattleIndex = 3;
        battleStart();
    }

    void save()
    {
        actor = MainGameData.Instance.actor;
        // Prize gold is added to the actor's gold. SetAbility adds each assessment to the actor's,
        // so the contests not placed in add 0 and keep their earlier values.
        actor.gameGold += gameGold;
        actor.SetAbility(eStat.aMartialArtsAssessment, martialArtsAssessment);
        actor.SetAbility(eStat.aHouseworkAssessment, houseworkAssessment);
        actor.SetAbility(eStat.aArtsAssessment, artsAssessment);
        actor.SetAbility(eStat.aSocialityAssessment, socialityAssessment);
        MainGameData.Instance.Save();
    }

    void okCallback()
    {
        // Acts only once the last result talk has closed: it saves the prizes, clears the day's
        // schedule results, re-enables events and talk, resets marketSale to 1.0, then leaves
        // through battleOver.
        if (SLMgr.CloseMessage() == true)
        {
            save();

            actor = MainGameData.Instance.actor;
            actor.ClearDayScheduleResultArray();
            actor.canEvent = true;
            actor.canTalk = true;

            MainGameData.Instance.marketSale = 1.0f;
            MainGameData.Instance.Save();
            battleOver();
        }
    }

    void cancelCallback()
    {
        // Close handler that only closes the current message.
        if (SLMgr.CloseMessage() == true)
        {
        }
    }

    void showWinLost(int flag)
    {
        if (_winloseSprite)
        {
            _winloseSprite.gameObject.SetActiveRecursively(false);
        }
        

        _winloseSprite.gameObject.SetActiveRecursively(true);
        // A flag of 1 shows ui_battle_15; any other value shows ui_battle_16.
        if (flag == 1)
        {
            _winloseSprite.spriteName = "ui_battle_15";
        }
        else
        {
            _winloseSprite.spriteName = "ui_battle_16";
        }

    }

    public void popBattleScene(int flag, int npcIndex)
    {
        goPanelBattle.SetActiveRecursively(false);        
        // The round result arrives here with flag 1 meaning a win; npcIndex is not read. SLMgr is
        // handed back to this object before any new talk is queued.
        SLMgr.SetOwerGameObject(this.gameObject);

        // The tutorial round returns to the contest menu and replays the opening talks without
        // touching winCount or rewards.
        if (this._isTutorialBattle == true)
        {
            this._isTutorialBattle = false;

            goPanelBattleBG.SetActiveRecursively(false);
            goPanelFestivalWaitingRoom.SetActiveRecursively(false);
            goPanelFestivalMenu.SetActiveRecursively(true);

            showMenus();
            showOpeningMsg();

            return;
        }

        showWinLost(flag);

        // A win increments winCount. The third win pays the championship; any earlier win starts
        // the next round at once through battleStart.
        if (flag == 1)
        {
            winCount++;

            if (winCount == 3)
            {
                // Champion: 1000 gold plus 100 in the chosen contest's assessment. statIndex is
                // cast to eStat only to name that stat in the message.
                gameGold = 1000;

                PPFlurryAnalytics.LogGold("MAKEGOLD", "축제:우승", gameGold);

                string msg = String.Format(PPUtil.NSLocalizedString("축하드립니다. 가을축제에서 우승하셨습니다. {0} 골드의 우승 상금과 ", string.Empty), gameGold);

                // 우승 수당
                int statIndex = 0;
                int value = 0;
                switch (lastBattleIndex)
                {
                    case 0:
                        martialArtsAssessment = 100;
                        statIndex = 15;
                        value = martialArtsAssessment;
                        break;
                    case 1:
                        houseworkAssessment = 100;
                        statIndex = 16;
                        value = houseworkAssessment;
                        break;
                    case 2:
                        artsAssessment = 100;
                        statIndex = 18;
                        value = artsAssessment;
                        break;
                    case 3:
                        socialityAssessment = 100;
                        statIndex = 17;
                        value = socialityAssessment;
                        break;
                }

                msg += String.Format(PPUtil.NSLocalizedString("{0}의 {1} 받으셨습니다.", string.Empty), value, PPUtil.PPJOSA(PPUtil.GetStatName((eStat)statIndex), "을"));

                // The message and both talks queue in order; only the last one's okCallback saves
                // and leaves the scene.
                SLMgr.ShowMessage(msg, "talkCloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("우와... 아가씨가 가을축제에서 우승하시다니! 주인님께서 정말 기뻐하시겠네요.", "집사"), 14, "talkCloseCallback");
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("축하드려요 아가씨.", "집사"), 14, "okCallback");
            }
            else
            {
                battleStart();
            }
        }
        else if (winCount == 2)
        {
            // A loss after two wins is a lost final: 500 gold plus 50 in the chosen contest's
            // assessment, named through the same stat lookup as the win.
            gameGold = 500;

            PPFlurryAnalytics.LogGold("MAKEGOLD", "축제:준우승", gameGold);

            string msg = String.Format(PPUtil.NSLocalizedString("가을축제에서 준우승하셨습니다. {0} 골드의 준우승 상금과 ", string.Empty), gameGold);
            
            // 준우승 수당
            int statIndex = 0;
            int value = 0;
            switch (lastBattleIndex)
            {
                case 0:
                    martialArtsAssessment = 50;
                    statIndex = 15;
                    value = martialArtsAssessment;
                    break;
                case 1:
                    houseworkAssessment = 50;
                    statIndex = 16;
                    value = houseworkAssessment;
                    break;
                case 2:
                    artsAssessment = 50;
                    statIndex = 18;
                    value = artsAssessment;
                    break;
                case 3:
                    socialityAssessment = 50;
                    statIndex = 17;
                    value = socialityAssessment;
                    break;
            }
            msg += String.Format(PPUtil.NSLocalizedString("{0}의 {1} 받으셨습니다.", string.Empty), value, PPUtil.PPJOSA(PPUtil.GetStatName((eStat)statIndex), "을"));

            SLMgr.ShowMessage(msg, "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("아 정말 아깝게 됐네요 아가씨. 그래도 준우승이라니 굉장하세요!", "집사"), 14, "okCallback");
        }
        else if (winCount == 1)
        {
            // Losing in the main round or the preliminary gives no prize; gameGold and the
            // assessments stay 0, so save adds nothing.
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("본선전에서 패배하셨습니다."),"talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("이길 수 있었는데 아깝네요. 그래도 본선무대에 오르셨으니 대단하세요 아가씨.", "집사"), 14, "okCallback");
        }
        else
        {
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("예선전에서 패배하셨습니다."), "talkCloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사"), PPUtil.NSLocalizedString("이길 수 있었는데 아깝네요. 힘내서 내년에 다시 도전해봐요 아가씨.", "집사"), 14, "okCallback");
        }
    }

    void talkCloseCallback()
    {
        // Default close handler for queued talks; it closes the current message so the next queued
        // one can show.
        if (SLMgr.CloseMessage() == true)
        {
        }
    }

    // 튜토리얼에서 무투 대회를 체험할 수 있도록, 무투 대회를 튜토리얼 시작시 플레이할 수 있도록 구성한다
    public void beginTutorialBattle()
    {
        this._isTutorialBattle = true;

        // 이전에 나온 메세지를 닫아준다. 최대 횟수를 정하여 닫아준다
        for (int i = 0; i < 20; i++)
        {
            // Closes up to 20 leftover messages, such as the queued opening talks, before the
            // tutorial battle; any beyond 20 stay open.
            SLMgr.CloseMessage();
        }

        // The tutorial always uses the martial arts contest.
        this.lastBattleIndex = 0;
        
        this.battleStart();
    }
}
