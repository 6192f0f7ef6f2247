/*
 * Drives the game through start-up, the main menu, creating a new daughter and continuing a saved
 * one. Each test begins with Play.Start on fresh storage, sends the start program's commands
 * through Play.Do, and checks the loaded level, the text shown and MainGameData.Instance. The
 * tests share that static game data and the engine loop, so they run one at a time.
 */
using System.IO;
using System.Linq;
using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// Start-up, the main menu, a new daughter and continue.
	public class StartUpTests
	{
		[Fact]
		public void BootFetchesTheExpansionFileAndReachesTheMainMenu()
		{
			Play.Start("IntroCIScene");
			Play.Do("wait 2");
			// Two seconds in, the logo is still playing, so no update text shows yet.
			Assert.DoesNotContain("업데이트", Play.Do("show"));
			// The logo's three tweens take 3 s; a fresh device has no expansion file yet.
			Play.Do("wait 2");
			Assert.Contains("업데이트를 시작합니다.", Play.Do("show"));
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			// After the first tap and a second's wait, an expansion file path resolves, so the
			// download has already happened.
			Assert.NotNull(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()));
			Assert.Contains("업데이트가 끝났습니다.", Play.Do("show"));
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.Equal("IntroScene", Application.loadedLevelName);
			Play.Do("click IntroSceneControl", "wait 1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}

		[Fact]
		public void NewGameCreatesTheDaughterAndGoesHome()
		{
			Play.Start("MainMenu");
			Play.Do("send newCallback", "wait 1");
			// Four talk windows, each given two seconds to finish typing before its tap.
			Play.Do(Play.Taps(4));
			Play.Do("send newCompleteCallback", "wait 1");
			Assert.Equal("NewCharacterNameScene", Application.loadedLevelName);
			Play.Do("send OnClickInputNameCallback", "type InputName 하나", "send newNameOkCallback", "wait 1");
			// Picker rows count from zero: month row 4 and day row 20 become 5 and 21, asserted
			// below.
			Play.Do("pick MonthPicker 0 4", "pick DayPicker 0 20", "wait 1");
			Assert.Contains("쌍둥이자리", Play.Do("show"));
			// Confirms level row 2, then backs out to the job screen so the next pick shows the
			// level change.
			Play.Do("send OkCallBack", "wait 1", "pick PickerLevel 0 2", "wait 1", "send OkCallBack", "wait 1", "send BackCallBack", "wait 1");
			// Back on the job screen at the saved level's first job, another level lists its own jobs.
			Play.Do("pick PickerLevel 0 3", "wait 1");
			// With level 3 picked, the chosen job is the first opened goal of difficulty 3.
			Assert.Equal(MainGameData.Instance.endingGoalArray.Cast<CEndingGoalItem>()
				.First(goal => goal.goalDifficult1 == 3 && goal.isOpened).goalIndex, MainGameData.Instance.new_actorEndingIndex);
			Play.Do("pick PickerLevel 0 2", "wait 1", "pick PickerJob 0 1", "wait 1");
			// Level 2 lists the opened goals of difficulty 2; the second one is picked.
			int job = MainGameData.Instance.endingGoalArray.Cast<CEndingGoalItem>()
				.Where(goal => goal.goalDifficult1 == 2 && goal.isOpened).ElementAt(1).goalIndex;
			Play.Do("send OkCallBack", "wait 1", "send ClickAge15", "send OkCallBack", "wait 1");
			Play.Do("click Checkbox3", "wait 1", "send OkCallBack", "wait 1", "send ClickBType", "send OkCallBack", "wait 1");
			Assert.Equal("NewCharacterFinalScene", Application.loadedLevelName);
			Play.Do("send finalOkCallback", "wait 1", "click buttonOK", "wait 1");

			PPActor actor = MainGameData.Instance.actor;
			Assert.Equal("하나", actor.actorName);
			Assert.Equal(5, actor.actorBirthMonth);
			Assert.Equal(21, actor.actorBirthDay);
			// That is 731 days.
			Assert.Equal(2 * 365 + 1, actor.gameDay);
			Assert.Equal(job, actor.actorEndingIndex);
			// Caring with type B at age index 2: grace 32 x 2.32, stamina 26 x 3.6.
			Assert.Equal(74, actor.GetAbility(eStat.aGrace));
			// 32 x 2.32 is 74.24 and 26 x 3.6 is 93.6, so the fractions are dropped.
			Assert.Equal(93, actor.GetAbility(eStat.aStamina));
			// The first save slot is written once the daughter is made.
			Assert.True(File.Exists(Path.Combine(Play.Documents, "PPSaveData01.sav")));

			Play.Do(Play.Taps(3));
			Assert.Equal("PrologueScene2", Application.loadedLevelName);
			// Two more windows close after timed waits before the chain reaches the home scene.
			Play.Do("wait 5", "click PanelSystemLayer(Clone)", "wait 2", "click PanelSystemLayer(Clone)", "wait 8");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
		}

		[Fact]
		public void NameScreenRefusesNoNameAndABackslashAndGoesBack()
		{
			MainGameData.Instance.new_actorName = string.Empty;
			Play.Start("NewCharacterNameScene");
			Play.Do("send newNameOkCallback");
			Assert.Contains("입력된 이름이 없습니다.", Play.Do("show"));
			Play.Do("click PanelSystemLayer(Clone)", "send OnClickInputNameCallback", "send newNameOkCallback");
			Assert.Contains("입력된 이름이 없습니다.", Play.Do("show"));
			// The C# literal types the three characters a, backslash, b.
			Play.Do("click PanelSystemLayer(Clone)", "type InputName a\\b", "send newNameOkCallback");
			Assert.Contains("해당 특수문자를 입력할수 없습니다.", Play.Do("show"));
			Assert.Equal("NewCharacterNameScene", Application.loadedLevelName);
			// Refused names are never stored.
			Assert.Equal(string.Empty, MainGameData.Instance.new_actorName);
			Play.Do("key Escape", "wait 0.1");
			Assert.Equal("MainMenu", Application.loadedLevelName);
		}

		[Fact]
		public void ContinueLoadsTheSavedDaughterAndIsGreyedWithoutOne()
		{
			Play.Start("MainMenu");
			// Fresh storage has no save, so the button is not listed.
			Assert.DoesNotContain("ContinueBtn", Play.Do("show"));
			MainGameData game = MainGameData.Instance;
			game.Create("둘", 3, 4, Enumerable.Repeat(40f, 19).ToArray(), true);
			game.actor.gameDay = 91;
			game.Save();
			// These in-memory changes differ from the save, so the asserts below prove Continue
			// reloads the file.
			game.actor.actorName = "x";
			game.actor.gameDay = 5;
			game.actor.SetAbility(eStat.aCharm, 100f);

			// Reloading the menu makes it check the new save.
			Play.Load("MainMenu");
			Assert.Contains("ContinueBtn", Play.Do("show"));
			Play.Do("click ContinueBtn", "wait 0.1");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			Assert.Equal("둘", game.actor.actorName);
			Assert.Equal(91, game.actor.gameDay);
			Assert.Equal(40, game.actor.GetAbility(eStat.aCharm));
		}

		[Fact]
		public void MenuOpensThePortalForAMemberAndQuits()
		{
			Play.Start("MainMenu");
			Play.Do("wait 1", "send archievementCallback", "send scoreCallback");
			Assert.DoesNotContain("피망플러스외부업체경고문", Play.Do("show"));
			// The achievement and leaderboard pages open in that order, without the warning
			// window.
			Assert.Equal(new[] { "openAchievement", "openLeaderboard" }, PmangPlusFacade.Opened.Skip(PmangPlusFacade.Opened.Count - 2));
			Play.Do("send exitCallback");
			Assert.True(EngineLoop.quitRequested);
		}
	}
}
