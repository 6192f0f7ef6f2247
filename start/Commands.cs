// The start program's input: each command stands for what a player does on the device.
//   click NAME         a touch on the active object NAME (it gets OnClick, as NGUI's camera sends it)
//   send METHOD [ARG]  the message a button of the unwritten scene would send to the scene's root script
//   key NAME           a key of the device let go (Escape is the Android back key)
//   wait SECONDS       runs the player loop for that much game time
//   show               the scene's name, the text of every active label, the objects a click reaches
//   quit               ends the program (so does the end of the input)
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace GameStart
{
	public static class Commands
	{
		public static bool Run(string line, TextWriter output)
		{
			string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
			if (parts.Length == 0) return true;
			string rest = parts.Length > 1 ? parts[1].Trim() : string.Empty;
			switch (parts[0])
			{
				case "click":
					if (!Click(rest)) output.WriteLine("no active object '" + rest + "' that a click reaches");
					break;
				case "send":
					string[] call = rest.Split(new[] { ' ' }, 2);
					if (!Send(call[0], call.Length > 1 ? call[1] : null)) output.WriteLine("no scene root to send to");
					break;
				case "key":
					Input.ReleaseKey((KeyCode)Enum.Parse(typeof(KeyCode), rest));
					EngineLoop.Step();
					break;
				case "wait":
					EngineLoop.Run(float.Parse(rest, CultureInfo.InvariantCulture));
					break;
				case "show":
					Show(output);
					break;
				case "quit":
					return false;
				default:
					output.WriteLine("unknown command: " + parts[0]);
					break;
			}
			return !EngineLoop.quitRequested;
		}

		static bool HasMethod(Component c, string name)
		{
			for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly) != null) return true;
			return false;
		}

		// An active object with a receiver of the tap, and no disabled collider in the way.
		public static bool Clickable(GameObject go)
		{
			if (!go.activeInHierarchy) return false;
			Collider collider = go.GetComponents<Collider>().FirstOrDefault();
			if (collider != null && !collider.enabled) return false;
			return go.GetComponents<MonoBehaviour>().Any(c => HasMethod(c, "OnClick"));
		}

		public static bool Click(string name)
		{
			GameObject target = EngineLoop.SceneObjects().LastOrDefault(g => g.name == name && Clickable(g));
			if (target == null) return false;
			target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			EngineLoop.Step();
			return true;
		}

		public static bool Send(string method, string arg)
		{
			List<GameObject> roots = SceneTable.Roots();
			if (roots.Count == 0) return false;
			foreach (GameObject root in roots) root.SendMessage(method, arg, SendMessageOptions.DontRequireReceiver);
			EngineLoop.Step();
			return true;
		}

		public static IEnumerable<string> Labels()
		{
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (GUIText text in go.GetComponents<GUIText>())
					if (!string.IsNullOrEmpty(text.text)) yield return text.text;
			}
		}

		public static void Show(TextWriter output)
		{
			output.WriteLine("scene: " + Application.loadedLevelName);
			foreach (string text in Labels()) output.WriteLine("label: " + text.Replace("\n", "\\n"));
			output.WriteLine("click: " + string.Join(", ", EngineLoop.SceneObjects().Where(Clickable).Select(g => g.name).Distinct()));
		}
	}
}
