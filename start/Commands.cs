// The start program's input: each command stands for what a player does on the device.
//   click NAME         a touch on the active object NAME (it gets OnClick, as NGUI's camera sends it), or on an OnGUI button by its text
//   send METHOD [ARG]  the message a button of the unwritten scene would send to the scene's root script
//   type NAME TEXT     typing on the device keyboard into the input field NAME
//   pick NAME WHEEL I  turning wheel WHEEL of the picker NAME to its entry I (both from 0)
//   drag NAME X,Y X,Y...  a finger put on NAME at the first point, moved through the others, lifted
//   press NAME SECONDS a finger held on NAME for that long, then lifted
//   key NAME           a key of the device let go (Escape is the Android back key)
//   wait SECONDS       runs the player loop for that much game time
//   show               the scene's name, the text of every active label, the objects (and OnGUI buttons) a click reaches
//   quit               ends the program (so does the end of the input)
// NAME#N is the Nth (from 1) of the active objects named NAME, e.g. one of a list's cards.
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
				case "type":
				case "pick":
				case "drag":
				case "press":
					string[] target = rest.Split(new[] { ' ' }, 2);
					GameObject go = Named(target[0], Touchable);
					if (go == null) output.WriteLine("no active object '" + target[0] + "' that a touch reaches");
					else Touch(parts[0], go, target.Length > 1 ? target[1] : string.Empty);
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

		// An active object with no disabled collider in the way: a touch reaches it.
		static bool Touchable(GameObject go)
		{
			if (!go.activeInHierarchy) return false;
			Collider collider = go.GetComponents<Collider>().FirstOrDefault();
			return collider == null || collider.enabled;
		}

		// One a touch reaches, with a receiver of the tap.
		public static bool Clickable(GameObject go)
		{
			return Touchable(go) && go.GetComponents<MonoBehaviour>().Any(c => c.enabled && HasMethod(c, "OnClick"));
		}

		// An object a click reaches, or else a button of the last OnGUI pass, by its text.
		public static bool Click(string name)
		{
			GameObject target = Named(name, Clickable);
			if (target != null) target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			else if (GUILayout.Buttons.Contains(name)) GUILayout.Press(name);
			else return false;
			EngineLoop.Step();
			return true;
		}

		// The active object NAME (the last one) or NAME#N (the Nth one) that passes the test.
		static GameObject Named(string name, Func<GameObject, bool> test)
		{
			int hash = name.LastIndexOf('#'), n;
			if (hash < 0 || !int.TryParse(name.Substring(hash + 1), out n)) return EngineLoop.SceneObjects().LastOrDefault(g => g.name == name && test(g));
			return EngineLoop.SceneObjects().Where(g => g.name == name.Substring(0, hash) && test(g)).ElementAtOrDefault(n - 1);
		}

		// The device's input on one object: the keyboard, a picker's wheel, or a finger.
		public static void Touch(string kind, GameObject go, string arg)
		{
			switch (kind)
			{
				case "type":
					go.SendMessage("OnInput", arg, SendMessageOptions.DontRequireReceiver);
					break;
				case "pick":
					go.SendMessage("OnPick", arg, SendMessageOptions.DontRequireReceiver);
					break;
				case "press":
					Finger(go, new Vector2(Screen.width / 2, Screen.height / 2), true);
					EngineLoop.Run(float.Parse(arg, CultureInfo.InvariantCulture));
					Finger(go, UICamera.currentTouch.pos, false);
					break;
				case "drag":
					Vector2[] points = arg.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(p =>
					{
						string[] xy = p.Split(',');
						return new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
					}).ToArray();
					Finger(go, points[0], true);
					for (int i = 1; i < points.Length; i++)
					{
						Vector2 delta = points[i] - points[i - 1];
						UICamera.currentTouch.pos = points[i];
						UICamera.currentTouch.totalDelta = points[i] - points[0];
						go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
						EngineLoop.Step();
					}
					Finger(go, points[points.Length - 1], false);
					break;
			}
			EngineLoop.Step();
		}

		// NGUI's camera: the touch it reports, then OnPress to the object touched.
		static void Finger(GameObject go, Vector2 pos, bool down)
		{
			if (down) UICamera.currentTouch = new UICamera.MouseOrTouch { pos = pos, totalDelta = Vector2.zero };
			else UICamera.currentTouch.pos = pos;
			go.SendMessage("OnPress", down, SendMessageOptions.DontRequireReceiver);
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
				foreach (UILabel label in go.GetComponents<UILabel>())
					if (!string.IsNullOrEmpty(label.text) && label.enabled) yield return label.text;
			}
			foreach (string text in GUILayout.Labels) yield return text;
		}

		public static void Show(TextWriter output)
		{
			output.WriteLine("scene: " + Application.loadedLevelName);
			foreach (string text in Labels()) output.WriteLine("label: " + text.Replace("\n", "\\n"));
			output.WriteLine("click: " + string.Join(", ", EngineLoop.SceneObjects().Where(Clickable).Select(g => g.name).Concat(GUILayout.Buttons).Distinct()));
		}
	}
}
