// Drives the game as the start program does: the same scene table, player loop and commands.
using System;
using System.IO;
using GameStart;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GameTests
{
	static class Play
	{
		// Loads the scene on a fresh device storage, as a new install would start it.
		public static void Start(string scene)
		{
			string storage = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH", storage);
			// What the game does once at its start (MainGameData's constructor) for this storage.
			PPUtil.CheckDocumentsDirectory();
			EngineLoop.quitRequested = false;
			EngineLoop.Errors.Clear();
			UnityEngine.Random.seed = 0;
			// A fresh install: the portal handler the game made starts anew, for a member with no achievements.
			GameObject portal = GameObject.Find("PmangPlus");
			if (portal != null) UnityEngine.Object.DestroyImmediate(portal);
			PmangPlusFacade.Achievements.Clear();
			AndroidDevice.RegisterAll();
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
