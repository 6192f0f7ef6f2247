/*
 * Drives the game through its scheduling screen and each work, lesson, rest and vacation scene by
 * scripted taps, and checks gold, stats, masterly, renown and dialogue afterwards. Daughter resets
 * the shared game singleton to a fixed 15-year-old at game day 731; RunBlocks then queues ten-day
 * blocks and taps through the run until home is reached again, collecting shown text in the static
 * seen. Each test must call Daughter before RunBlocks, because RunBlocks reads and changes
 * MainGameData.Instance and compares the final day with 731 plus ten per block. Queue, Stat and
 * Grade read state back out of that same singleton.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// Making a month's schedule and running it through every work scene.
	public class ScheduleTests
	{
		// What the screen showed on the way, one show a tap.
		static string seen;

		// A daughter of 15 on 1 January of year 3 with 40 in every stat and 3000 G; with item 131 equipped every day succeeds.
		static MainGameData Daughter(bool sure = true)
		{
			// Starting from the main menu and then calling Create replaces any daughter left over
			// from an earlier test, so tests don't share stats or queues.
			Play.Start("MainMenu");
			MainGameData game = MainGameData.Instance;
			game.Create("하나", 5, 21, Enumerable.Repeat(40f, 19).ToArray(), true);
			// 2 * 365 + 1 = 731, the start day that RunBlocks and the holiday comments count from.
			game.actor.gameDay = 2 * 365 + 1;
			if (sure) game.actor.equipGameItemArray.Add(131);
			return game;
		}

		// Runs 10-day blocks from home back home.
		static MainGameData RunBlocks(int masterly, params int[] schedules)
		{
			MainGameData game = MainGameData.Instance;
			foreach (int schedule in schedules)
			{
				// Masterly is set before the block is queued, so a test's starting masterly is
				// known exactly and its final value shows what one block added.
				game.actor.SetMasterly((eSchedule)schedule, masterly);
				// Ten calls fill one block; the second argument counts down 9 to 0 while the other
				// arguments stay 10 and 0.
				for (int i = 0; i < 10; i++) game.AddSchedule(schedule, 9 - i, 10, 0);
			}
			int days = schedules.Length * 10;
			game.isRunSchedule = true;
			// Removing the save first means the File.Exists check below can only pass if the run
			// itself wrote the file.
			File.Delete(Path.Combine(Play.Documents, "PPSaveData02.sav"));
			Play.Load("DefaultScene");
			seen = string.Empty;
			// The loop stops once the scene is DefaultScene again; i == 0 forces the first tap,
			// since DefaultScene is already loaded at that point. It allows at most 80 taps per
			// block, so two blocks give up to 160 taps.
			for (int i = 0; i < 80 * schedules.Length && (i == 0 || Application.loadedLevelName != "DefaultScene"); i++)
				seen += Play.Do("wait 2", "show", "click PanelSystemLayer(Clone)");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.True(game.isShowReport);
			Assert.True(File.Exists(Path.Combine(Play.Documents, "PPSaveData02.sav")));
			// Each block moves the day by 10, so a two-block run must end on day 751.
			Assert.Equal(2 * 365 + 1 + days, game.actor.gameDay);
			return game;
		}

		static int[] Queue()
		{
			// Gives the queued schedule indices in queue order, so a whole month can be compared
			// with one Assert.Equal.
			return MainGameData.Instance.gameScheduleArray.Cast<CScheduleItem>().Select(item => item.itemIndex).ToArray();
		}

		static int Stat(eStat stat)
		{
			// GetAbility gives an int, so the expected stat values in the tests are whole numbers.
			return MainGameData.Instance.actor.GetAbility(stat);
		}

		[Fact]
		public void AMonthIsMadeOfTenDayBlocksAndRunsOnlyWhenFull()
		{
			MainGameData game = Daughter();
			Play.Load("ScheduleScene");
			// The tap seems to clear the scene's opening dialogue before any buttons are used.
			Play.Do(Play.Taps(1));
			Play.Do("click Schedule_Button_MakeSchedule(Clone)", "wait 2", "click PanelSystemLayer(Clone)");
			// The part-time page opens on 9-17. Knitting (the 3rd) needs 16: a long press tells so, a tap adds nothing.
			Assert.Contains("label: 16세 이상부터 가능합니다.", Play.Do("press btnImage#3 1.5", "show"));
			Play.Do("press btnImage#3 0.2", "wait 2");
			Assert.Empty(Queue());
			Assert.Contains("label: 기본 성공확률", Play.Do("press btnImage#7 1.5", "show"));
			Play.Do("press btnImage#7 0.2", "wait 2");
			// Button 7 queues schedule 15, farm watering, as ten entries; the daughter is 15, so
			// knitting's age limit kept the queue empty before this.
			Assert.Equal(Enumerable.Repeat(15, 10), Queue());
			// With the page open again, a tap on the calendar takes nothing back.
			Play.Do("click Icon5", "wait 1");
			Assert.Equal(Enumerable.Repeat(15, 10), Queue());
			// The queued entry holds the pay per day, 7 G, the same daily pay used in the farm
			// watering sum.
			Assert.Equal(7, game.gameScheduleArray.Cast<CScheduleItem>().Last().gold);
			Play.Do("click Schedule_Button_ScheduleExec(Clone)", "wait 1");
			// Starting with only 10 of January's 31 days filled leaves the scene open.
			Assert.Equal("ScheduleScene", Application.loadedLevelName);
			// Fried egg, then curry for the 11 days left; a tap on the calendar takes the last block back.
			Play.Do("press btnImage#4 0.2", "wait 2", "press btnImage#5 0.2", "wait 3");
			// 10 farm days + 10 fried egg days + 11 curry days = 31, the full month.
			Assert.Equal(31, Queue().Length);
			Play.Do("click Icon30", "wait 1", "click Schedule_Button_Rest(Clone)", "wait 1", "press btnImage#1 0.2", "wait 3");
			// After the curry block is removed, rest (index 1) fills the same 11 days, so the 31
			// days become 15×10, 12×10 and 1×11.
			Assert.Equal(Enumerable.Repeat(15, 10).Concat(Enumerable.Repeat(12, 10)).Concat(Enumerable.Repeat(1, 11)), Queue());
			Play.Do("click Schedule_Button_ScheduleExec(Clone)", "wait 1");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Contains("이번 달 스케줄을 시작합니다.", Play.Do("show"));
		}

		[Fact]
		public void CloseGoesHomeAndTheOctoberFestivalAndTheArenaGoToBattle()
		{
			MainGameData game = Daughter();
			// 2 * 365 + 274 = 1004, which the comment gives as 1 October, the date the festival
			// button is tested on.
			game.actor.gameDay = 2 * 365 + 274;	// 1 October
			Play.Load("ScheduleScene");
			Play.Do(Play.Taps(1));
			Play.Do("click Schedule_Button_Close(Clone)", "wait 1");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Play.Load("ScheduleScene");
			Play.Do(Play.Taps(1));
			Play.Do("click Schedule_Button_Festival(Clone)", "wait 1");
			// Scene name and battleSceneType are compared as a pair; the festival gives type 0 and
			// the arena, after its confirmation, gives type 1.
			Assert.Equal(new object[] { "BattleScene", 0 }, new object[] { Application.loadedLevelName, game.battleSceneType });
			Play.Load("ScheduleScene");
			Play.Do(Play.Taps(1));
			Play.Do("click Schedule_Button_Arena(Clone)", "click buttonOK", "wait 1");
			Assert.Equal(new object[] { "BattleScene", 1 }, new object[] { Application.loadedLevelName, game.battleSceneType });
		}

		[Fact]
		public void FarmWateringPaysNineDaysAndTheAllSuccessBonusAndRaisesMartialRenown()
		{
			// The 5th day (game day 735) is a holiday; masterly 4 + 1 reaches 6: the farmer raises the pay.
			Daughter();
			MainGameData game = RunBlocks(4, 15);
			// Nine paid days at 7 G give 63, and 7 × 4 = 28 more makes 91, which is the +91 in the
			// report label; total 3091.
			Assert.Equal(3000 + 7 * 9 + 7 * 4, game.actor.gameGold);
			// Over nine working days stress goes up by 27 (3 a day), stamina and strength by 9
			// each, and grace goes down by 5.
			Assert.Equal(new[] { 67, 49, 49, 35 }, new[] { Stat(eStat.aStress), Stat(eStat.aStamina), Stat(eStat.aStrength), Stat(eStat.aGrace) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiFarmWatering));
			// Martial renown goes from 40 to 45, the rise of 5 shown in the renown message.
			Assert.Equal(45, Stat(eStat.aMartialArtsAssessment));
			// The farmer's talks, the raise, and the day report of the block (gold +91).
			string[] lines = { "오늘은 휴일입니다", "정말 열심히 일했구나. 고마워서 보너스를 좀 더 넣었어.", "그동안 열심히 한것 같아서 다음부터는 급료를 좀 더 올려줄게.",
				"무예명성이 5 상승했습니다.", "label: 농장물주기(초보자)", "label: +91" };
			Assert.All(lines, line => Assert.Contains(line, seen));
		}

		[Fact]
		public void KitchenFriedEggPaysAndRaisesHouseworkRenown()
		{
			// A tap on the speed button turns the work's speed 1 -> 2 -> 4 -> 1.
			MainGameData speed = Daughter();
			// The block is queued straight into the singleton so KitchenScene can be loaded
			// without a run.
			for (int i = 0; i < 10; i++) speed.AddSchedule(12, 9 - i, 10, 0);
			Play.Load("KitchenScene");
			Play.Do("wait 1");
			// Each of the three taps is followed by a read of aniSpeed: 2, then 4, then back to 1.
			Assert.Equal(new[] { 2f, 4f, 1f }, new[] { 1, 2, 3 }.Select(tap => { Play.Do("click button"); return speed.aniSpeed; }));

			// Calling Daughter again gives a fresh daughter, so the kitchen run starts from 3000 G
			// and all stats at 40.
			Daughter();
			MainGameData game = RunBlocks(4, 12);
			// 5 G × 9 + 5 × 4 = 65, so gold ends at 3065.
			Assert.Equal(3000 + 5 * 9 + 5 * 4, game.actor.gameGold);
			Assert.Equal(new[] { 58, 49, 49, 35 }, new[] { Stat(eStat.aStress), Stat(eStat.aSensitivity), Stat(eStat.aCooking), Stat(eStat.aStrength) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiCookFriedEgg));
			Assert.Equal(45, Stat(eStat.aHouseworkAssessment));
		}

		[Fact]
		public void CareOfFrogsPaysAndItsLevelUpGivesNoRenown()
		{
			Daughter();
			MainGameData game = RunBlocks(4, 3);
			// Frog care pays like farm watering, 7 × 9 + 28 = 91, but its stats change
			// differently: morality +9, martial arts +4 and intelligence −5.
			Assert.Equal(3000 + 7 * 9 + 7 * 4, game.actor.gameGold);
			Assert.Equal(new[] { 67, 49, 44, 35 }, new[] { Stat(eStat.aStress), Stat(eStat.aMorality), Stat(eStat.aMartialArts), Stat(eStat.aIntelligent) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiCareFrog));
			// All four renown stats staying at 40 gives 4 × 40 = 160, so no renown went up.
			Assert.Equal(160, Stat(eStat.aMartialArtsAssessment) + Stat(eStat.aHouseworkAssessment) + Stat(eStat.aSocialityAssessment) + Stat(eStat.aArtsAssessment));
		}

		[Fact]
		public void HouseCleaningPaysAndRaisesHouseworkRenown()
		{
			Daughter();
			MainGameData game = RunBlocks(4, 10);
			// Pay 5 × 9 + 20 = 65; stress, character and housework each go up by 18 (2 a day) and
			// charm goes down by 9.
			Assert.Equal(3000 + 5 * 9 + 5 * 4, game.actor.gameGold);
			Assert.Equal(new[] { 58, 58, 58, 31 }, new[] { Stat(eStat.aStress), Stat(eStat.aCharacter), Stat(eStat.aHousework), Stat(eStat.aCharm) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiHouseClean));
			Assert.Equal(45, Stat(eStat.aHouseworkAssessment));
		}

		[Fact]
		public void BarCleaningPaysAndRaisesSocialRenown()
		{
			Daughter();
			MainGameData game = RunBlocks(4, 18);
			// 12 × 9 + 12 × 4 = 156, so gold ends at 3156; stress goes up by 45, which is 5 a day.
			Assert.Equal(3000 + 12 * 9 + 12 * 4, game.actor.gameGold);
			Assert.Equal(new[] { 85, 49, 44, 35 }, new[] { Stat(eStat.aStress), Stat(eStat.aCharm), Stat(eStat.aArts), Stat(eStat.aMorality) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiBarClean));
			Assert.Equal(45, Stat(eStat.aSocialityAssessment));
		}

		[Fact]
		public void TutoringPaysAndRaisesArtsRenown()
		{
			Daughter();
			MainGameData game = RunBlocks(4, 6);
			// Tutoring has the same pay and stress figures as bar cleaning: +156 G and +45 stress.
			Assert.Equal(3000 + 12 * 9 + 12 * 4, game.actor.gameGold);
			Assert.Equal(new[] { 85, 49, 44, 35 }, new[] { Stat(eStat.aStress), Stat(eStat.aIntelligent), Stat(eStat.aConversation), Stat(eStat.aSensitivity) });
			Assert.Equal(5, game.actor.GetMasterly(eSchedule.tiEduElementary));
			Assert.Equal(45, Stat(eStat.aArtsAssessment));
		}

		[Fact]
		public void ScienceLessonsCostTheFeeAndRaiseArtsRenownAtMasterlySeven()
		{
			Daughter();
			MainGameData game = RunBlocks(5, 21);
			// Lessons cost money: 30 G on each of the nine non-holiday days, 270 in all, so gold
			// ends at 2730 and there is no bonus.
			Assert.Equal(3000 - 30 * 9, game.actor.gameGold);
			Assert.Equal(new[] { 49, 49, 44 }, new[] { Stat(eStat.aStress), Stat(eStat.aIntelligent), Stat(eStat.aSensitivity) });
			// Masterly goes from 5 to 6 after one block.
			Assert.Equal(6, game.actor.GetMasterly(eSchedule.tiNaturalScience));
			Assert.Equal(45, Stat(eStat.aArtsAssessment));
		}

		[Fact]
		public void RestThenAWinterVacationLowerStressAndTheTripCosts()
		{
			// Holidays: game days 735 (rest), 742 and 749 (vacation).
			Daughter().actor.gameAbilitys[(int)eStat.aStress] = 200f;
			MainGameData game = RunBlocks(0, 1, 2);
			// Rest takes 5 off stress on each of its 9 working days and the vacation takes 10 off
			// on each of its 8, so 200 − 45 − 80 = 75.
			Assert.Equal(200 - 5 * 9 - 10 * 8, Stat(eStat.aStress));
			// Only the vacation costs money: 17 G on each of 8 days makes 136, so gold ends at
			// 2864.
			Assert.Equal(3000 - 17 * 8, game.actor.gameGold);
			// Bit 0 of vacationFlag is set by the winter trip.
			Assert.Equal(1, game.actor.vacationFlag & 1);
			Assert.Equal(new[] { 1, 1 }, new[] { game.actor.GetMasterly(eSchedule.tiRest), game.actor.GetMasterly(eSchedule.tiVacation) });
		}

		[Fact]
		public void LessonsWithoutTheFeeFailEveryDayAndTakeBackTheMasterly()
		{
			Daughter().actor.gameGold = 0;
			MainGameData game = RunBlocks(0, 23);
			// With 0 G no day is paid for, and gold, stress, arts and intelligence all stay as
			// they were.
			Assert.Equal(new[] { 0, 40, 40, 40 }, new[] { game.actor.gameGold, Stat(eStat.aStress), Stat(eStat.aArts), Stat(eStat.aIntelligent) });
			Assert.Equal(0, game.actor.GetMasterly(eSchedule.tiArts));
		}

		[Fact]
		public void FailedHarvestDaysStillChangeTheStatsButPayNothing()
		{
			// No strength, stamina or sensitivity and full stress: the success chance is 0.
			MainGameData game = Daughter(false);
			// All 19 stats go to 0 except stress, which goes to 999; without item 131 the run uses
			// the computed success chance.
			for (int i = 0; i < 19; i++) game.actor.gameAbilitys[i] = i == (int)eStat.aStress ? 999f : 0f;
			RunBlocks(0, 17);
			Assert.Contains("제대로 일해줘. 하나도 도움이 안됐어.", seen);
			// No pay, but stamina and strength still go from 0 to 27, and grace stays at 0.
			Assert.Equal(new[] { 3000, 27, 27, 0 }, new[] { game.actor.gameGold, Stat(eStat.aStamina), Stat(eStat.aStrength), Stat(eStat.aGrace) });
		}

		/// <summary>
		/// Sets the masterly on the shared actor as a side effect, then reads only the grade that
		/// GetScheduleInfo fills in through its ref arguments; the other values are thrown away.
		/// </summary>
		static int Grade(eSchedule schedule, int masterly)
		{
			PPActor actor = MainGameData.Instance.actor;
			actor.SetMasterly(schedule, masterly);
			string name = null, comment = null;
			int icon = 0, grade = 0, gold = 0, needAge = 0;
			PPSchedule.GetScheduleInfo(actor, schedule, ref name, ref comment, ref icon, ref grade, ref gold, ref needAge);
			return grade;
		}

		[Fact]
		public void EachScheduleHasItsOwnSuccessChanceAndGradeTiers()
		{
			MainGameData game = Daughter(false);
			// All other stats are left at 40, so the farm formula's second term is (40 − 40) ×
			// 0.25 = 0, and 60 / 8 + 50 gives 57.5.
			game.actor.gameAbilitys[(int)eStat.aSensitivity] = 120f;
			Play.Load("ScheduleScene");
			Play.Do(Play.Taps(1));
			Play.Do("click Schedule_Button_MakeSchedule(Clone)", "wait 2", "click PanelSystemLayer(Clone)");
			// Farm watering goes by sensitivity: (120 x 0.5 + (40 - 40) x 0.25) / 8 + 50.
			Assert.Contains("label: 기본 성공확률 57.5%", Play.Do("press btnImage#7 1.5", "show"));
			// Work and tutoring step up at masterly 6, 12, 25 and 44; lessons at 7, 21 and 45.
			Assert.Equal(new[] { 1, 2, 5 }, new[] { Grade(eSchedule.tiCareFrog, 5), Grade(eSchedule.tiCareFrog, 6), Grade(eSchedule.tiEduHigh, 44) });
			// Natural science is at grade 1 at masterly 6 and grade 2 at 7; martial arts lessons
			// reach grade 4 at 45.
			Assert.Equal(new[] { 1, 2, 4 }, new[] { Grade(eSchedule.tiNaturalScience, 6), Grade(eSchedule.tiNaturalScience, 7), Grade(eSchedule.tiMartialArts, 45) });
			// House watering stays at grade 0 even at masterly 44.
			Assert.Equal(0, Grade(eSchedule.tiHouseWatering, 44));
		}

		[Fact]
		public void MartialArtsAfterABirthdaySkipsItsIntroLikeEveryLesson()
		{
			// The flag is set before the run, so the martial arts intro line should not show up in
			// seen and the run should clear the flag.
			Daughter().isSkipScheduleFirstTalk = true;
			MainGameData game = RunBlocks(0, 26);
			Assert.DoesNotContain("튼튼한 몸에 바른 정신이 함께하는 법이다.", seen);
			Assert.False(game.isSkipScheduleFirstTalk);
		}
	}
}
