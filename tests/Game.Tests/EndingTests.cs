using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The ending at eighteen and the gallery of endings.
	public class EndingTests
	{
		// A daughter of game year 6 (age 18) with these stats (the rest 40), as her save would hold her.
		static PPActor Daughter(params (eStat stat, float value)[] stats)
		{
			Play.Start("MainMenu");
			MainGameData game = MainGameData.Instance;
			game.Create("하나", 3, 4, Enumerable.Repeat(40f, 19).ToArray(), true);
			foreach (var (stat, value) in stats) game.actor.gameAbilitys[(int)stat] = value;
			game.actor.gameDay = 5 * 365 + 1;
			return game.actor;
		}

		// A scientist (ending 2, 11 rubies): balanced assessments of grade A and intelligence 650.
		static PPActor Scientist()
		{
			return Daughter((eStat.aMartialArtsAssessment, 400), (eStat.aHouseworkAssessment, 400), (eStat.aSocialityAssessment, 400),
				(eStat.aArtsAssessment, 400), (eStat.aIntelligent, 650));
		}

		// Taps through the ending's talks, cards and notices until it leaves; what the screen showed.
		static string Finish()
		{
			string shown = string.Empty;
			for (int i = 0; i < 80 && Application.loadedLevelName == "EndingScene"; i++)
			{
				string show = Play.Do("wait 2", "show");
				shown += show;
				Play.Do(show.Contains("buttonClose") ? "click buttonClose" : "click PanelSystemLayer(Clone)");
			}
			return shown;
		}

		[Fact]
		public void AtEighteenTheEndingTakesTheRubiesOfferedAndGivesItsRewards()
		{
			PPActor actor = Scientist();
			MainGameData.Instance.Save();
			Play.Load("MainMenu");
			// The home's first-visit tutorial is declined; then the five farewell talks.
			Play.Do("click ContinueBtn", "wait 1");
			Play.Do(Play.Taps(1));
			Play.Do("click buttonCancel");
			Play.Do(Play.Taps(5));
			Assert.Equal("EndingScene", Application.loadedLevelName);
			int gold = actor.gameGold;
			Assert.Contains("고귀한 루비를", Play.Do("wait 1", "show"));
			Play.Do("click buttonOK");
			string shown = Finish();

			Assert.Equal("IntroScene", Application.loadedLevelName);
			Assert.Contains("label: - 11", shown);
			Assert.Equal(30 - 11, actor.gameRuby);
			Assert.Equal(gold + 1000, actor.gameGold);
			Assert.Contains(73, actor.ownGameItemArray.Cast<int>());
			Assert.Equal(1, actor.gameEndingCount);
			Assert.Equal(100002, actor.actorBirthMonth);
			Assert.Equal(1, System.Convert.ToInt32(PPUtil.Load("PPSaveData07.sav")[2]));
			Assert.Contains((int)PmangPlusMgr.Archievement.ENDING002, PmangPlusFacade.Achievements);
		}

		[Fact]
		public void DecliningTheRubiesLeadsOnToTheFreeEnding()
		{
			PPActor actor = Scientist();
			int free = PPEnding.GetCurrentEndingIndexWithNoUseRuby(actor);
			Play.Load("EndingScene");
			Play.Do("click buttonCancel");
			Finish();

			Assert.NotEqual(2, free);
			Assert.Equal(100000 + free, actor.actorBirthMonth);
			Assert.Equal(30, actor.gameRuby);
			Assert.Equal(0, actor.endingFlags[2]);
			Assert.Equal(1, actor.endingFlags[free]);
		}

		[Fact]
		public void TheEndingFollowsTheGradeStatsAndWorkOfTwoDaughters()
		{
			// Social grade C, intelligence 200 and conversation 100: the secretary (18).
			PPActor actor = Daughter((eStat.aSocialityAssessment, 300), (eStat.aIntelligent, 200), (eStat.aConversation, 100));
			Play.Load("EndingScene");
			Finish();
			Assert.Equal(100018, actor.actorBirthMonth);

			// Balanced grade D and the farm worked most, 12 times: the farm part-timer (40).
			actor = Daughter();
			actor.SetMasterly(eSchedule.tiFarmMilking, 12);
			actor.SetMasterly(eSchedule.tiHouseClean, 11);
			Play.Load("EndingScene");
			// Her letter names the two schedules she mastered most.
			string letter = Finish();
			Assert.Contains("그때마다 젖짜기", letter);
			Assert.Contains("그리고 집청소도", letter);
			Assert.Equal(100040, actor.actorBirthMonth);
		}

		[Fact]
		public void AnEndingAlreadyGrantedIsReplayedWithoutRewards()
		{
			PPActor actor = Scientist();
			actor.actorBirthMonth = 100034;
			actor.actorBirthDay = 100004;
			Play.Load("EndingScene");
			string shown = Finish();

			Assert.DoesNotContain("고귀한 루비를", shown);
			Assert.Contains("label: 백수", shown);
			Assert.Equal(0, actor.gameEndingCount);
			Assert.Equal(30, actor.gameRuby);
			Assert.Equal(0, actor.endingFlags[34]);

			// 100000 holds ending 0, the queen: it is replayed too.
			actor = Scientist();
			actor.actorBirthMonth = 100000;
			actor.actorBirthDay = 100004;
			Play.Load("EndingScene");
			Assert.Contains("label: 여왕", Finish());
			Assert.Equal(0, actor.gameEndingCount);
		}

		[Fact]
		public void TheEndingsTalksPutTheParticleThatFitsTheName()
		{
			// The swindler's ending (30), replayed, under names ending in a vowel, in ㄹ and in another consonant.
			foreach (var (name, topic, subject, cause) in new[] { ("하나", "하나는", "하나가", "하나로"), ("하늘", "하늘은", "하늘이", "하늘로"), ("미정", "미정은", "미정이", "미정으로") })
			{
				PPActor actor = Daughter();
				actor.actorName = name;
				actor.actorBirthMonth = 100030;
				actor.actorBirthDay = 100004;
				Play.Load("EndingScene");
				string shown = Finish();
				Assert.Contains("label: " + topic + " [0000FF]사기꾼[-]이 되었습니다.", shown);
				Assert.Contains("봉투를 열자 " + subject + " 흘려 쓴 편지가 있다.", shown);
				Assert.Contains("많은 사람들은 " + cause + " 인해 피해를", shown);
			}
		}

		static T Shown<T>() where T : Component
		{
			return EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<T>()).Last();
		}

		[Fact]
		public void TheGalleryShowsAGroupsEndingsByPageAndOpensTheBigCard()
		{
			Play.Start("MainMenu");
			MainGameData game = MainGameData.Instance;
			game.actor.endingFlags[34] = 1;
			Play.Do("send galleryCallback", "wait 1", "click tabMartialArts", "wait 1");

			// The martial group's first nine; the unseen ones show their backs, the seen 백수 its face.
			string shown = Play.Do("show");
			Assert.Contains("label: 용사", shown);
			Assert.DoesNotContain("label: 여왕", shown);
			GallerySmallCard[] cards = EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<GallerySmallCard>()).ToArray();
			Assert.Equal(9, cards.Length);
			Assert.Equal("ui_gallery_card_back_s", cards[0].background.spriteName);
			Assert.Equal("ui_gallery_card_front_bg", cards[8].background.spriteName);
			Assert.Equal("ui_gallery_ending_image_34", cards[8].Ending.spriteName);
			Play.Do("drag Gallery 300,300 100,300", "wait 1");
			Assert.Equal(9, game.currentGalleryPage);
			Assert.Contains("label: 사채업자", Play.Do("show"));
			Play.Do("drag Gallery 100,300 300,300", "wait 1");
			Assert.Equal(0, game.currentGalleryPage);
			// A group tapped while the page still slides: that group's pages turn too.
			Play.Do("drag Gallery 300,300 100,300", "click tabAll", "wait 1", "drag Gallery 300,300 100,300", "wait 1");
			Assert.Equal(9, game.currentGalleryPage);
			Play.Do("click tabMartialArts", "wait 1");

			// The last card of the page, 백수: its art comes from the ending bundle; a swipe shows the next, locked.
			Play.Do("click card(Clone)", "wait 1");
			Assert.Equal("GalleryImageScene", Application.loadedLevelName);
			Assert.Contains("label: 백수", Play.Do("show"));
			Assert.Equal("ui_ending_image_34", Shown<GalleryBigCard>().Ending_Big.spriteName);
			Assert.NotNull(Shown<GalleryBigCard>().Ending_Big.atlas);
			Play.Do("drag Script 300,300 200,300", "wait 1.5");
			Assert.Contains("label: 사채업자", Play.Do("show"));
			Assert.Equal("ui_gallery_card_big_front_lock", Shown<GalleryBigCard>().Background.spriteName);
			Play.Do("key Escape", "wait 0.1");
			Assert.Equal("GalleryScene", Application.loadedLevelName);
			Play.Do("key Escape", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}

		[Fact]
		public void ABonusEndingsArtistIsCreditedInItsGroupToo()
		{
			// 퇴마사 (ending 65) is the 16th card of the martial group.
			Play.Start("MainMenu");
			MainGameData.Instance.currentGalleryGroup = eGalleryDefines.GALLERY_MENU_INDEX_MARTIALARTS;
			MainGameData.Instance.clickGalleryIndex = 15;
			Play.Load("GalleryImageScene");
			string shown = Play.Do("show");
			Assert.Contains("label: 퇴마사", shown);
			Assert.Contains("label: by Sample Artist 5", shown);
		}
	}
}
