using System.Collections;
using System.Linq;
using System.Reflection;
using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The battles: the arena, the festival and the rival's duel, and the duel's rules.
	public class BattleTests
	{
		const int April = 2 * 365 + 91, October = 2 * 365 + 274;
		// The rolls of the battles, the same in every run.
		const int Seed = 9;

		// A daughter with every stat at `stat` (stress and reputations 0) and 1000 G on that day of
		// her third year, with the tutorials off.
		static MainGameData Daughter(float stat, int day)
		{
			Play.Start("MainMenu");
			MainGameData game = MainGameData.Instance;
			float[] stats = Enumerable.Range(0, 19).Select(i => i == 0 || i >= 15 ? 0f : stat).ToArray();
			game.Create("셋", 1, 1, stats, true);
			game.actor.gameDay = day;
			game.actor.gameGold = 1000;
			game.tutorialMgr.off();
			return game;
		}

		// The same daughter back home from elsewhere.
		static MainGameData Home(float stat, int day)
		{
			MainGameData game = Daughter(stat, day);
			game.isReturnFromOtherSceneToDefaultScene = true;
			Play.Load("DefaultScene");
			Random.seed = Seed;
			return game;
		}

		// The rival's duel of that type, as her visit at home hands it on to the battle scene.
		static void Rival(MainGameData game, int battleType)
		{
			game.battleType = battleType;
			game.battleSceneType = 2;
			Random.seed = Seed;
			Play.Load("BattleScene");
		}

		// A martial duel with the rival not met yet, past its banner, playing her first card (level 0),
		// with the given cards put first in the hands and on the board.
		static BattleControlScene Exchange(float stat, (int color, int number) actor, (int color, int number) npc, params (int color, int number)[] balls)
		{
			Rival(Daughter(stat, April), 0);
			Play.Do("wait 4");
			BattleControlScene duel = Duel();
			Set(duel, "npcLevel", 0);
			Card(duel, "actorCommandArray", 0, actor);
			for (int slot = 0; slot < ((ArrayList)Get(duel, "npcCommandArray")).Count; slot++) Card(duel, "npcCommandArray", slot, npc);
			foreach (var ball in balls)
			{
				CBINGO_DATA cell = ((CBINGO_DATA[])Get(duel, "bingo"))[ball.number - 1];
				cell.color = ball.color;
				cell.number = ball.number;
			}
			return duel;
		}

		static void Card(BattleControlScene duel, string hand, int slot, (int color, int number) card)
		{
			CCommand command = (CCommand)((ArrayList)Get(duel, hand))[slot];
			command.color = card.color;
			command.number = card.number;
		}

		static object Get(object o, string field)
		{
			return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
		}

		static void Set(object o, string field, object value)
		{
			o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
		}

		// The duel on screen.
		static BattleControlScene Duel()
		{
			return EngineLoop.SceneObjects().SelectMany(g => g.GetComponents<BattleControlScene>()).First();
		}

		// Plays as a player would (a crown card, else the highest number, the lowest once the board is
		// reversed), or as badly as can be, tapping the talks until the result shows; true for a win.
		static bool PlayDuel(bool toWin = true)
		{
			for (int turn = 0; turn < 60; turn++)
			{
				string screen = Play.Do("show");
				if (screen.Contains("승리하였습니다.")) return true;
				if (screen.Contains("패배하였습니다.")) return false;
				if (screen.Contains("PanelSystemLayer(Clone)")) Play.Do("click PanelSystemLayer(Clone)", "wait 2");
				else
				{
					BattleControlScene duel = Duel();
					var cards = Enumerable.Range(0, 7).Where(i => duel.actorCards[i].activeInHierarchy).Select(i =>
					{
						int number;
						if (duel.actorCards[i].GetComponent<UIImageButton>().normalSprite == "ui_battle_03") return (i, score: toWin ? 10 : -1);
						if (!int.TryParse(duel.actorCards[i].GetComponentInChildren<UILabel>().text, out number)) return (i, score: -1);
						return (i, score: duel.GetWinType() == 0 ? number : 10 - number);
					}).Where(c => c.score >= 0);
					int best = (toWin ? cards.OrderByDescending(c => c.score) : cards.OrderBy(c => c.score)).First().i;
					Play.Do("click actorCards" + best, "wait 3");
				}
			}
			throw new Xunit.Sdk.XunitException("the duel did not end");
		}

		[Fact]
		public void ArenaSpendsTheMonthAndPaysTheStreakOnlyOnStop()
		{
			MainGameData game = Home(600, April);
			Play.Do("send GoldCallback", "click buttonOK", "wait 1");
			Assert.Equal("BattleScene", Application.loadedLevelName);
			Assert.Equal(April + 30, game.actor.gameDay);
			Assert.Equal((April + 30).ToString(), PPUtil.Load("PPSaveData01.sav")[0]);
			Play.Do("send martialArtsCallback");
			for (int win = 1; win <= 5; win++)
			{
				if (win > 1) Play.Do("send cancelCallback");
				Assert.True(PlayDuel());
				Play.Do("click PanelSystemLayer(Clone)", "wait 2", "click PanelSystemLayer(Clone)");
			}
			Assert.Contains("10000", Play.Do("show"));
			// Each round won sent the streak to the portal's leaderboard.
			Assert.Equal(5, PmangPlusFacade.Scores[2736]);
			Assert.Equal(1000, game.actor.gameGold);
			Assert.Equal(0, game.actor.GetAbility(eStat.aMartialArtsAssessment));
			// Stop: paid, then home with the report (which pays its own rewards on its start).
			Play.Do("send okCallback");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.True(game.isShowReport);
			Assert.Equal(5, game.battleWinCount);
			Assert.Equal(11000, game.actor.gameGold);
			Assert.Equal(10 + 20 + 30 + 40 + 50, game.actor.GetAbility(eStat.aMartialArtsAssessment));
			Assert.Equal(April + 30, game.actor.gameDay);
		}

		[Fact]
		public void ArenaLossAllowsOnePaidRetryAndHandsBackTheWinnings()
		{
			MainGameData game = Home(150, April);
			Play.Do("send GoldCallback", "click buttonOK", "wait 1", "send cookingCallback");
			Assert.True(PlayDuel());
			Play.Do("click PanelSystemLayer(Clone)", "wait 2", "click PanelSystemLayer(Clone)", "send cancelCallback");
			Assert.False(PlayDuel(false));
			Play.Do("click PanelSystemLayer(Clone)", "wait 2", "click PanelSystemLayer(Clone)");
			Assert.Contains("120G의 수수료", Play.Do("show"));
			Play.Do("click buttonOK");
			Assert.Equal(1000 - 120, game.actor.gameGold);
			Assert.False(PlayDuel(false));
			// No second retry: the visit ends, and the win's reputation is not kept.
			Play.Do("click PanelSystemLayer(Clone)", "wait 2", "click PanelSystemLayer(Clone)");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Equal(1000 - 120, game.actor.gameGold);
			Assert.Equal(0, game.actor.GetAbility(eStat.aHouseworkAssessment));
		}

		[Fact]
		public void FestivalChampionWinsThreeRoundsAndThePrize()
		{
			MainGameData game = Home(600, October);
			Play.Do("send FestivalOkCallback", "wait 7");
			Assert.Equal(October + 31, game.actor.gameDay);
			Play.Do(Play.Taps(5));
			Play.Do("send danceCallback");
			for (int round = 1; round <= 3; round++)
			{
				Assert.True(PlayDuel());
				Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			}
			Assert.Contains("축하드립니다. 가을축제에서 우승하셨습니다. 1000 골드", Play.Do("show"));
			Play.Do(Play.Taps(3));
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Equal(2000, game.actor.gameGold);
			Assert.Equal(100, game.actor.GetAbility(eStat.aSocialityAssessment));
			Assert.Equal(October + 31, game.actor.gameDay);
		}

		[Fact]
		public void FestivalFinalLostGivesTheRunnerUpPrize()
		{
			MainGameData game = Home(150, October);
			Play.Do("send FestivalOkCallback", "wait 7");
			Play.Do(Play.Taps(5));
			Play.Do("send cookingCallback");
			Assert.True(PlayDuel());
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.True(PlayDuel());
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.False(PlayDuel(false));
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.Contains("가을축제에서 준우승하셨습니다. 500 골드", Play.Do("show"));
			Play.Do(Play.Taps(2));
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Equal(1500, game.actor.gameGold);
			Assert.Equal(50, game.actor.GetAbility(eStat.aHouseworkAssessment));
		}

		[Fact]
		public void RivalDuelFacesThatRivalAndTakesTheResultHome()
		{
			MainGameData game = Daughter(600, April);
			game.actor.AddEventCount(eEventType.MeetDanceRival);
			game.actor.SetAbility(eStat.aStress, 100);
			Rival(game, 3);
			Assert.Contains("프리티아 터너", Play.Do("wait 1", "show"));
			Assert.True(PlayDuel());
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Contains("사교명성이 20 상승했습니다.", Play.Do("show"));
			Play.Do(Play.Taps(3));
			Assert.Equal(20, game.actor.GetAbility(eStat.aSocialityAssessment));
			Assert.Equal(0, game.actor.GetAbility(eStat.aMartialArtsAssessment));
			Assert.Equal(0, game.actor.GetAbility(eStat.aStress));
		}

		[Fact]
		public void ACounterCardWinsTheExchangeItsSideLost()
		{
			// Seven cards against three: a win moves the balance 300 x 4, from 1000 past 2000.
			BattleControlScene duel = Exchange(600, (0, 2), (1, 8));
			Card(duel, "actorCommandArray", 1, ((int)ActorCounterCommand.ACTOR_COUNTER, 0));
			Play.Do("click actorCards0", "wait 4");
			Assert.Contains("승리하였습니다.", Play.Do("show"));
		}

		[Fact]
		public void ALineOfOneColourRaisesTheBalanceAndReversesTheRule()
		{
			// Three cards each: 300 for the exchange won, 700 for the red line 1-3-4.
			BattleControlScene duel = Exchange(100, (0, 4), (1, 2), (0, 1), (0, 3));
			Play.Do("click actorCards0", "wait 6");
			Assert.Contains("승리하였습니다.", Play.Do("show"));
			Assert.Equal(1, duel.GetWinType());
		}

		[Fact]
		public void UnderTheReversedRuleTheLowerNumberWinsAndALineOfThreeColoursLowersTheBalance()
		{
			BattleControlScene duel = Exchange(100, (2, 4), (0, 9), (0, 1), (1, 3));
			Set(duel, "winType", 1);
			Play.Do("click actorCards0", "wait 6");
			Assert.Equal(1000f + 300 - 700, Get(duel, "balance"));
			Assert.Equal(0, duel.GetWinType());
		}
	}
}
