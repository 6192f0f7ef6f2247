// Drives the game as the start program does: the same scene table, player loop and commands.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameStart;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
	static class Play
	{
		// Loads the scene on a fresh device storage, as the program's first start after a new install:
		// none of the objects an earlier start kept, the game's data as its constructor makes it, and
		// the portal's member with no achievements, scores or pages opened yet.
		public static void Start(string scene)
		{
			string storage = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", storage);
			foreach (GameObject go in EngineLoop.SceneObjects().Where(g => g.transform.parent == null).ToList())
				UnityEngine.Object.DestroyImmediate(go);
			EngineLoop.quitRequested = false;
			EngineLoop.Errors.Clear();
			UnityEngine.Random.seed = 0;
			PmangPlusFacade.Achievements.Clear();
			PmangPlusFacade.Opened.Clear();
			PmangPlusFacade.Scores.Clear();
			PmangPlusFacade.LoginTimeUtc = null;
			AndroidDevice.RegisterAll();
			object fresh = Activator.CreateInstance(typeof(MainGameData), true);
			GC.SuppressFinalize(fresh);
			foreach (FieldInfo field in typeof(MainGameData).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				field.SetValue(MainGameData.Instance, field.GetValue(fresh));
			Load(scene);
		}

		// Loads the scene as Application.LoadLevel does, on the same device.
		public static void Load(string scene)
		{
			SceneTable.Fill();
			EngineLoop.LoadScene(scene);
			EngineLoop.Step();
		}

		// The taps that close that many talk windows (each finished typing first).
		public static string[] Taps(int count)
		{
			string[] taps = new string[count * 2];
			for (int i = 0; i < count; i++)
			{
				taps[i * 2] = "wait 2";
				taps[i * 2 + 1] = "click PanelSystemLayer(Clone)";
			}
			return taps;
		}

		// Taps the talk windows until the chain hands the home to the player, or a window shows that text.
		public static string TapThrough(string until = null)
		{
			string shown = Do("show");
			for (int i = 0; i < 30 && shown.Contains("PanelSystemLayer(Clone)") && (until == null || !shown.Contains(until)); i++)
				shown += Do("click PanelSystemLayer(Clone)", "wait 2", "show");
			return shown;
		}

		// The device's storage of this test: where the game's save files go.
		public static string Documents
		{
			get { return Path.Combine(Application.persistentDataPath, "Documents"); }
		}

		// Runs the start program's commands; gives what they printed.
		public static string Do(params string[] commands)
		{
			StringWriter output = new StringWriter();
			foreach (string command in commands) Commands.Run(command, output);
			return output.ToString();
		}
	}
}
