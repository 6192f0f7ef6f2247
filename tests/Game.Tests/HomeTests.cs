using System.IO;
using System.Linq;
using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The home scene (DefaultScene) and its panels.
	public class HomeTests
	{
		// A daughter as a saved game holds her: name 하나, born 5/21, every stat 40, on that day.
		static PPActor Daughter(int gameDay)
		{
			Play.Start("MainMenu");
			MainGameData game = MainGameData.Instance;
			game.Create("하나", 5, 21, Enumerable.Repeat(40f, 19).ToArray(), true);
			game.actor.gameDay = gameDay;
			game.actor.actorEndingIndex = 10;
			game.tutorialMgr.off();
			game.isShowReport = false;
			game.Save();
			return game.actor;
		}

		[Fact]
		public void NewYearMonthStartRunsTheChainWithTheHud()
		{
			PPActor actor = Daughter(2 * 365 + 1);
			Play.Load("DefaultScene");
			string hud = Play.Do("wait 1", "show");
			Assert.Contains("label: 2013", hud);
			Assert.Contains("label: 하나", hud);
			Assert.Contains("label: 15", hud);
			Assert.Contains("label: 3000", hud);
			string shown = Play.TapThrough();
			Assert.Contains("새해가 밝았습니다~", shown);
			Assert.Contains("15살이 되었습니다. 이제부터", shown);
			Assert.False(MainGameData.Instance.mission.IsMissionEmpty());
			Assert.False(actor.canEvent);
			// The bottom layer shows the month's mission in place of the job.
			string home = Play.Do("show");
			Assert.Contains("saoActor", home);
			Assert.Contains("label: " + MainGameData.Instance.mission.GetMissionExplain(), home);
			Assert.DoesNotContain("label: 무용가", home);
			// The winter window's snow falls, and each flake goes once it has fallen.
			SnowflakeControl flake = EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<SnowflakeControl>()).First();
			Play.Do("wait 15");
			Assert.False(flake);

			// In her birth month the chain offers a present: one tap buys one.
			actor = Daughter(365 + 304 + 1);
			actor.actorBirthMonth = 11;
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough("선물을 준비하시겠습니까?");
			Assert.Contains("생일선물이 준비되었습니다.", Play.Do("click ItemIconButtonBox(Clone)#1", "show"));
			Assert.Equal(2000, actor.gameGold);
			Assert.Equal(new[] { 59 }, actor.ownGameItemArray.Cast<int>());
		}

		[Fact]
		public void TalkOnceAMonthRaisesMoralityAndSaves()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 1);
			Play.Load("DefaultScene");
			Play.TapThrough();
			int morality = actor.GetAbility(eStat.aMorality);
			// A roll of 17: the morality lesson.
			UnityEngine.Random.seed = 20;
			Play.Do("send TalkCallback");
			Assert.Contains("도덕심이 25 증가했습니다.", Play.TapThrough());
			Assert.Equal(morality + 25, actor.GetAbility(eStat.aMorality));
			Assert.Equal((morality + 25).ToString(), (string)PPUtil.Load("PPSaveData02.sav")[(int)eStat.aMorality]);
			UnityEngine.Random.seed = 20;
			Play.Do("send TalkCallback");
			Play.TapThrough();
			Assert.Equal(morality + 25, actor.GetAbility(eStat.aMorality));
		}

		[Fact]
		public void TalkCanRewindTimeByThePreviousMonth()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 1);
			Play.Load("DefaultScene");
			Play.TapThrough();
			// A roll of 4 in March: the month goes back by February's 28 days.
			UnityEngine.Random.seed = 14;
			Play.Do("send TalkCallback");
			Assert.Contains("시간이 한달 되돌아갔습니다.", Play.TapThrough());
			Assert.Equal(365 + 31 + 1, actor.gameDay);

			// Not in the month after her birthday: born in November, in December the roll eases her stress instead.
			actor = Daughter(365 + 334 + 1);
			actor.actorBirthMonth = 11;
			actor.equipGameItemArray.Add(3);
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough();
			UnityEngine.Random.seed = 14;
			Play.Do("send TalkCallback");
			Assert.Contains("스트레스가 100 감소했습니다.", Play.TapThrough());
			Assert.Equal(365 + 334 + 1, actor.gameDay);
		}

		[Fact]
		public void ThiefEventRunningAwayCostsGold()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 1);
			actor.SetAbility(eStat.aMartialArts, 110f);
			actor.SetAbility(eStat.aMorality, -30f);
			MainGameData.Instance.Save();
			// This roll lands in the thief's band (20-24): gold 3000 and martial arts 150 let him come.
			UnityEngine.Random.seed = 15;
			Play.Load("DefaultScene");
			Play.TapThrough("도둑과 싸워 제압하시겠습니까?");
			Play.Do("click buttonCancel", "wait 1");
			Assert.Contains("1000G를 빼앗겼습니다.", Play.TapThrough("1000G"));
			Assert.Equal(2000, actor.gameGold);
			Assert.Equal(1, actor.GetEventCount(eEventType.Thief));
			Play.TapThrough();
			Assert.Equal("2000", (string)PPUtil.Load("PPSaveData00.sav")[1]);
		}

		[Fact]
		public void MissionSucceedsWithItsRewardOrFailsPastItsTime()
		{
			MainGameData game = MainGameData.Instance;
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			// A sick daughter's mission: 30 more stamina within 90 days, worth 50 stress less.
			actor.currentGameActorStatus = eActorStatus.Sick;
			game.mission.MakeNewMission();
			actor.currentGameActorStatus = eActorStatus.Normal;
			Assert.Equal(Defines.MISSION_TALK_TYPE_ILL, game.mission.GetMissionTalkType());
			actor.SetAbility(eStat.aStamina, 30f);
			actor.SetAbility(eStat.aStress, 40f);
			actor.canEvent = false;
			game.Save();
			Play.Load("DefaultScene");
			string explain = game.mission.GetMissionExplain();
			Assert.Contains("아가씨가 목표달성에 성공하셨습니다.", Play.TapThrough());
			Assert.Equal(30, actor.GetAbility(eStat.aStress));
			Assert.True(game.mission.IsMissionEmpty());
			// The bottom layer shows the job again, not the finished mission.
			string home = Play.Do("show");
			Assert.Contains("label: 무용가", home);
			Assert.DoesNotContain(explain, home);

			actor.currentGameActorStatus = eActorStatus.Sick;
			game.mission.MakeNewMission();
			actor.currentGameActorStatus = eActorStatus.Normal;
			actor.gameDay += 90;
			actor.canEvent = false;
			game.Save();
			Play.Load("DefaultScene");
			Assert.Contains("아가씨가 목표달성에 실패하셨습니다.", Play.TapThrough());
			Assert.Equal(30, actor.GetAbility(eStat.aStress));
			Assert.True(game.mission.IsMissionEmpty());
		}

		[Fact]
		public void RivalComesOnHerFirstVisitAndSpursTheDaughterOn()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			actor.SetMasterly(eSchedule.tiFarmWatering, 3);
			actor.canEvent = false;
			MainGameData.Instance.Save();
			int reputation = actor.GetAbility(eStat.aMartialArtsAssessment);
			Play.Load("DefaultScene");
			string shown = Play.TapThrough();
			Assert.Contains("카산드라 라이온하트라는 분이 아가씨를 찾아왔습니다.", shown);
			Assert.Contains("무예명성이 10 상승했습니다.", shown);
			Assert.Equal(1, actor.GetEventCount(eEventType.MeetMartialRival));
			Assert.Equal(0, actor.GetAbility(eStat.aStress));
			Assert.Equal(reputation + 10, actor.GetAbility(eStat.aMartialArtsAssessment));
		}

		[Fact]
		public void MonthReportShowsLastMonthsResultsThenClearsThem()
		{
			PPActor actor = Daughter(365 + 31 + 1);
			actor.monthScheduleResults[(int)eStat.aCharm] = 12;
			actor.monthScheduleResults[(int)eStat.aGoldIncome] = 500;
			actor.monthScheduleResults[(int)eStat.aGoldSpend] = -200;
			actor.canEvent = false;
			MainGameData.Instance.isShowReport = true;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			string report = Play.Do("wait 1", "show");
			Assert.Contains("label: 1월 보고서", report);
			Assert.Contains("label: 매력\nlabel: +12", report);
			Assert.Contains("label: +300 G", report);
			Assert.Equal(0f, actor.monthScheduleResults[(int)eStat.aCharm]);
			Play.Do("click panelReport(Clone)", "wait 1");
			Assert.DoesNotContain("보고서", Play.Do("show"));

			// In January the year's report follows December's.
			actor.gameDay = 2 * 365 + 1;
			actor.yearScheduleResults[(int)eStat.aArts] = 30;
			MainGameData.Instance.isShowReport = true;
			Play.Load("DefaultScene");
			Assert.Contains("label: 12월 보고서", Play.TapThrough("12월 보고서"));
			string year = Play.Do("click panelReport(Clone)", "wait 1", "show");
			Assert.Contains("label: 연간 보고서", year);
			Assert.Contains("label: 예술\nlabel: +30", year);
		}

		[Fact]
		public void SickDaughterTreatedForGoldSpendsAMonthAndRecovers()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			actor.SetAbility(eStat.aStress, 40f);
			actor.equipGameItemArray.Add(11);
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough("치료 하시겠습니까?");
			Assert.Equal(eActorStatus.Sick, actor.currentGameActorStatus);
			// The sickness marker sits by the worn ear item (item 11).
			Assert.Equal(new Vector3(-278, 132, 0), GameObject.Find("actor_sick(Clone)").GetComponentInChildren<actor_sick_Control>().transform.localPosition);
			Play.Do("click buttonOK");
			Assert.Contains("아가씨를 치료하는데 500G가 소모되었습니다.", Play.TapThrough("500G가 소모"));
			Play.TapThrough();
			// April's 30 days went by; stress is gone and she is well again.
			Assert.Equal(365 + 31 + 28 + 31 + 30 + 1, actor.gameDay);
			Assert.Equal(2500, actor.gameGold);
			Assert.Equal(0, actor.GetAbility(eStat.aStress));
			Assert.Equal(eActorStatus.Normal, actor.currentGameActorStatus);
		}

		[Fact]
		public void RunawayLeftToTheButlerTakesTwoMonthsAndCalmsHer()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			actor.SetAbility(eStat.aSensitivity, 60f);
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough("찾아 오시겠습니까?");
			Assert.Equal(eActorStatus.Out, actor.currentGameActorStatus);
			Assert.StartsWith("actor_status_out_", GameObject.Find("bg_status_out(Clone)").GetComponent<StatusOut>().spriteText.spriteName);
			Play.Do("click buttonCancel");
			Assert.Contains("아가씨를 찾는데 두달이나 걸렸군요.", Play.TapThrough("두달이나"));
			Play.TapThrough();
			// April and May went by; sensitivity fell by morality + grace - sensitivity - 20 = 40.
			Assert.Equal(365 + 31 + 28 + 31 + 30 + 31 + 1, actor.gameDay);
			Assert.Equal(60, actor.GetAbility(eStat.aSensitivity));
			Assert.Equal(3000, actor.gameGold);
			Assert.Equal(eActorStatus.Normal, actor.currentGameActorStatus);
		}

		// A daughter at home with the month's talks done, the home in the player's hands.
		static PPActor AtHome()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough();
			return actor;
		}

		[Fact]
		public void OptionsTurnTheMusicOffSavedAndBackToTheMainMenu()
		{
			AtHome();
			MainGameData game = MainGameData.Instance;
			game.isBGMON = true;
			Play.Do("click saoActor", "wait 0.1", "click buttonSystem", "click checkBoxMusicOff");
			Assert.False(game.isBGMON);
			Assert.True(PPMusicPlayer.Instance.audio.mute);
			game.isBGMON = true;
			game.LoadGameOption();
			Assert.False(game.isBGMON);
			Play.Do("click buttonGoIntroMenu", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}

		[Fact]
		public void HelpBookTurnsPagesAndTheBackKeyClosesItThenAsksToQuit()
		{
			AtHome();
			Play.Do("click saoActor", "wait 0.1", "click buttonOpenHelpbook");
			HelpbookControl book = GameObject.Find("DefaultSceneHelpBook").GetComponent<HelpbookControl>();
			Play.Do("click buttonMenu3", "click buttonNext");
			Assert.Equal("bg_helpbook_page_08-png", book.texturePage.material.name);
			Play.Do("drag DefaultSceneHelpBook 400,480 200,480");
			Assert.Equal("bg_helpbook_page_09-png", book.texturePage.material.name);
			Play.Do("key Escape", "wait 0.1");
			Assert.Null(GameObject.Find("DefaultSceneHelpBook"));
			Play.Do("key Escape", "wait 0.1");
			Assert.Contains("정말 게임을 종료하시겠습니까?", Play.Do("show"));
		}

		[Fact]
		public void MagicTouchSwishUsesTheFanAndWithoutOneSheSulks()
		{
			PPActor actor = AtHome();
			actor.ownGameItemArray.Add(55);
			int morality = actor.GetAbility(eStat.aMorality);
			// A quick level stroke is the cane's swish: the fan of honour (item 55), morality +50.
			Play.Do("send PlayCallback", "drag panelMagicTouch(Clone) 200,480 260,480 320,480 380,480 440,480", "wait 1");
			Assert.Equal(morality + 50, actor.GetAbility(eStat.aMorality));
			Assert.DoesNotContain(55, actor.ownGameItemArray.Cast<int>());
			// With no fan left, the swish only makes her angry (action 06, once her happy dance is over).
			Play.Do("click PanelSystemLayer(Clone)", "wait 5");
			Play.Do("send PlayCallback", "drag panelMagicTouch(Clone) 200,480 260,480 320,480 380,480 440,480", "wait 0.5");
			Assert.Equal(morality + 50, actor.GetAbility(eStat.aMorality));
			Assert.EndsWith("_06", GameObject.Find("saoActor").GetComponent<exSpriteAnimation>().GetCurrentAnimation().clip.name);
			// The panel's Close turns the mode off; its Market opens the market, and back home the panel opens again.
			Play.Do("send PlayCallback", "click goButtonClose", "wait 0.1");
			Assert.Contains("saoActor", Play.Do("show"));
			Assert.Null(GameObject.Find("panelMagicTouch(Clone)"));
			Play.Do("send PlayCallback", "click goButtonMarket", "wait 0.1");
			Assert.Equal("MarketScene", Application.loadedLevelName);
			Play.Do("key Escape", "wait 1");
			Assert.True(GameObject.Find("UI Root (2D)").GetComponent<DefaultScene>().isMagicTouchMode);
			Assert.NotNull(GameObject.Find("panelMagicTouch(Clone)"));
		}

		// Buys the item in the market and puts it in the room; back home.
		static void BuyForTheRoom(int item)
		{
			Play.Do("send MarketCallback", "wait 1", "send ItemClick " + item, "click buttonOK", "click PanelSystemLayer(Clone)", "click buttonOK",
				"click PanelSystemLayer(Clone)", "key Escape", "wait 1");
		}

		// The bundle of the action the pet plays (between two actions, none for the frame its next one loads).
		static string PetAction(GameObject pet)
		{
			exSpriteAnimation animation = pet.GetComponent<exSpriteAnimation>();
			for (int i = 0; i < 5 && animation.GetCurrentAnimation() == null; i++) Play.Do("wait 0.03");
			return animation.GetCurrentAnimation().clip.name;
		}

		[Fact]
		public void WhatIsBoughtForTheRoomIsAtHomeAndThePetLandsWhereItIsDropped()
		{
			PPActor actor = Daughter(365 + 31 + 28 + 31 + 1);
			actor.gameGold = 20000;
			actor.canEvent = false;
			MainGameData.Instance.Save();
			Play.Load("DefaultScene");
			Play.TapThrough();
			// With no pet its collider is off: a touch does not reach it.
			GameObject pet = GameObject.Find("_saoPet");
			Vector3 start = pet.transform.localPosition;
			Play.Do("drag _saoPet 0,0 0,400", "wait 1");
			Assert.False(pet.collider.enabled);
			Assert.Equal(start, pet.transform.localPosition);
			// The spring window's petals fall.
			Assert.NotEmpty(EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<CherryBlossomsControl>()));

			// The gray mouse bought plays its actions from their bundles and moves about on its own.
			BuyForTheRoom(88);
			pet = GameObject.Find("_saoPet");
			Transform at = pet.transform;
			start = at.localPosition;
			Play.Do("wait 5");
			Assert.NotEqual(start, at.localPosition);
			Assert.StartsWith("pet_ani_00_", PetAction(pet));
			// A second pet takes its place.
			BuyForTheRoom(89);
			pet = GameObject.Find("_saoPet");
			at = pet.transform;
			Play.Do("wait 1");
			Assert.StartsWith("pet_ani_01_", PetAction(pet));
			Assert.Equal(new[] { 89 }, actor.equipGameItemArray.Cast<int>());

			// Lifted over the window sill (x -90..100, height 172), the pet falls onto it and runs along it.
			int x = (int)at.localPosition.x;
			Play.Do("drag _saoPet 0,0 " + -x + ",0 " + -x + ",400", "wait 1");
			Assert.Equal(172f, at.localPosition.y);
			Play.Do("wait 3");
			Assert.Equal(172f, at.localPosition.y);
			Assert.InRange(at.localPosition.x, -90f, 100f);

			// A frame bought for the room hangs there, on the second furniture layer.
			BuyForTheRoom(13);
			Assert.Contains("bg_default_13(Clone)", GameObject.Find("goBG_Funiture2").transform.Cast<Transform>().Select(t => t.name));
		}

		[Fact]
		public void StatusTabsShowTheDaughterAndTheBackKeyGoesHome()
		{
			AtHome();
			// The ring menu opens on a tap on the daughter and closes on the next; its buttons are reached only while it is open.
			Assert.DoesNotContain("buttonStatus", Play.Do("show"));
			Assert.Contains("buttonStatus", Play.Do("click saoActor", "wait 0.1", "show"));
			Assert.DoesNotContain("buttonStatus", Play.Do("click saoActor", "wait 0.1", "show"));
			string basic = Play.Do("click saoActor", "wait 0.1", "click buttonStatus", "wait 1", "show");
			Assert.Contains("label: No. 1\nlabel: 나이\nlabel: 14살\nlabel: 생일\nlabel: 5월21일\nlabel: 쌍둥이자리", basic);
			Assert.Contains("label: [000000]전투기술[-]", Play.Do("click buttonStatusFigure", "wait 1", "show"));
			string estimation = Play.Do("click buttonStatusEstimation", "wait 1", "show");
			Assert.Contains("label: [장래희망]\nlabel: 무용가\nlabel: [달성조건]\nlabel: 사교A\nlabel: 매력 700 이상", estimation);
			// A social goal marks the social reputation's gauge, and not the others.
			var edges = EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<GaugeControl>())
				.ToDictionary(gauge => gauge.labelStatName.text, gauge => gauge.spriteGaugeEdge.spriteName);
			Assert.Equal("ui_gauge_edge1", edges["[000000]사교명성[-]"]);
			Assert.Equal("ui_gauge_edge", edges["[000000]예술명성[-]"]);
			Assert.Equal("ui_gauge_edge", edges["[000000]무예명성[-]"]);
			Play.Do("key Escape", "wait 1");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.False(MainGameData.Instance.isReturnFromOtherSceneToDefaultScene);
		}

		[Fact]
		public void ATutorialRunsOnceAndItsFlagIsSaved()
		{
			AtHome();
			MainGameData.Instance.tutorialMgr.on();
			Assert.Contains("아가씨의 여러가지 정보가 기록되는 곳입니다.", Play.Do("send StatusCallback", "wait 2", "show"));
			Play.TapThrough();
			Play.Do("key Escape", "wait 1");
			Play.TapThrough();
			Assert.Equal(1, (int)PPUtil.Load("PPSaveData10.sav")[1 + (int)ePP_TUTORIAL_INDEX.STATUS]);
			Assert.DoesNotContain("아가씨의 여러가지 정보가", Play.Do("send StatusCallback", "wait 2", "show"));
		}
	}
}
