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
			EngineLoop.quitRequested = false;
			EngineLoop.Errors.Clear();
			SceneTable.Fill();
			EngineLoop.LoadScene(scene);
			EngineLoop.Step();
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
