/*
 * These tests start sample scenes on fresh storage with Play.Start, drive them through Play.Do
 * commands, and check the printed scene, the quit flag, object positions or what was logged to
 * standard error. Logged swaps Console.Error for a StringWriter around an action. It restores the
 * real stream in finally, so a failing action still leaves the stream in place.
 */
using System;
using System.IO;
using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	public class SampleTests
	{
		[Fact]
		public void ButtonTestClickQuits()
		{
			Play.Start("ButtonTest");
			Assert.Contains("click: ButtonTest", Play.Do("show"));
			Play.Do("click ButtonTest");
			Assert.True(EngineLoop.quitRequested);
		}

		[Fact]
		public void PickerSamplesLabelTheSelectedEntries()
		{
			foreach (string scene in new[] { "PickerSelectionSample", "PickerSelectionSampleJS" })
			{
				// Play.Start destroys the root objects and resets the game data, so the second
				// scene does not inherit the first scene's picks.
				Play.Start(scene);
				Assert.Contains("label:  - Small - Red - 1 - Korea", Play.Do("show"));
				Play.Do("pick pickerHorizontal 0 2", "pick pickerVertical 1 3", "pick pickerVerticalCountries 0 1");
				Assert.Contains("label:  - Large - Red - 4 - Japan", Play.Do("show"));
			}
		}

		// What the program logged (Debug.Log writes to standard error) while it played.
		static string Logged(Action play)
		{
			TextWriter stderr = Console.Error;
			StringWriter log = new StringWriter();
			Console.SetError(log);
			try
			{
				play();
			}
			finally
			{
				Console.SetError(stderr);
			}
			return log.ToString();
		}

		[Fact]
		public void CallbackMoveSampleMovesThenCallsOnTest()
		{
			// The start and the first second of waiting must log no onTest, so the callback only
			// comes once the move has ended.
			Assert.DoesNotContain("onTest", Logged(() => Play.Start("CallbackMoveSample")) + Logged(() => Play.Do("wait 1")));
			Assert.Contains("onTest", Logged(() => Play.Do("wait 1")));
			Assert.Equal(2f, GameObject.Find("CallbackMoveSample").transform.localPosition.x);
		}

		[Fact]
		public void SystemLayberTestReportsTheStatChangesThenCallsBackTheScene()
		{
			Play.Start("SystemLayberTest");
			Assert.Equal("Anchor", GameObject.Find("PanelSystemLayer(Clone)").transform.parent.name);
			string report = Play.Do("wait 2", "show");
			// Abilities 0 and 4, 8, 12, 16 changed: +5 for stress, -5 for the other four; +99 gold.
			Assert.Contains("label: 스트레스\nlabel: +5\n", report);
			// Splitting on the label gives one more piece than there are matches, so subtracting 1
			// counts the four lowered abilities.
			Assert.Equal(4, report.Split("label: -5").Length - 1);
			Assert.Contains("label: +99", report);
			Play.Do("click PanelSystemLayer(Clone)", "wait 1");
			Assert.Contains("생일선물(보통)", Play.Do("show"));
			// A present's button calls back the scene once, which opens schedule 1's info.
			Play.Do("click ItemIconButtonBox(Clone)#1", "wait 1");
			Assert.Contains("label: 휴식", Play.Do("show"));
		}

		[Fact]
		public void SampleInfoLinkOpensTheSite()
		{
			Play.Start("SampleInfo");
			Assert.Contains("click: http://itween.pixelplacement.com", Play.Do("show"));
			Assert.Contains("OpenURL http://itween.pixelplacement.com", Logged(() => Play.Do("click http://itween.pixelplacement.com")));
		}
	}
}
