// The start program: does the Unity player's part. It fills the scene table, loads the first
// scene (IntroCIScene, or the scene named as the first argument) and runs the player loop, reading
// the player's taps as commands from standard input (see README.md).
using System;
using UnityEngine;

namespace GameStart
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			SceneTable.Fill();
			EngineLoop.LoadScene(args.Length > 0 ? args[0] : SceneTable.BootScene);
			EngineLoop.Step();
			string line;
			while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null)
			{
				if (!Commands.Run(line, Console.Out)) break;
			}
			return 0;
		}
	}
}
