// Stand-in for the Unity engine (UnityEngine): Application, Resources, PlayerPrefs, Debug, Time,
// Input, Screen and the device. The player is the game's device (Android); its storage is folders
// under the working directory, or under GAME_PERSISTENT_DATA_PATH when that is set (for tests).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public enum WrapMode { Default = 0, Once = 1, Clamp = 1, Loop = 2, PingPong = 4, ClampForever = 8 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, OSXWebPlayer = 3, WindowsWebPlayer = 5, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
	public enum KeyCode { None = 0, Escape = 27 }
	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.Error.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			EngineLoop.Errors.Add(message == null ? "null" : message.ToString());
			Console.Error.WriteLine("Error: " + message);
		}

		public static void LogException(Exception exception)
		{
			LogError(exception.ToString());
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string loadedLevelName { get { return EngineLoop.loadedLevelName; } }

		// At the end of the frame the scene goes and the scene of that name is built from the table.
		public static void LoadLevel(string name)
		{
			EngineLoop.RequestLoad(name);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			EngineLoop.quitRequested = true;
		}

		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA_PATH");
				if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "PersistentData");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "Data"); }
		}

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
		}
	}

	public class TextAsset : Object
	{
		public TextAsset(string text)
		{
			this.text = text;
		}

		public string text { get; private set; }
	}

	// Assets: a real file under a Resources folder is a TextAsset with its text; all else a blank
	// placeholder, a prefab (GameObject) unless the kind of asset that path holds was registered.
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
		static readonly List<KeyValuePair<string, Type>> kinds = new List<KeyValuePair<string, Type>>();

		static readonly Dictionary<string, Action<GameObject>> prefabs = new Dictionary<string, Action<GameObject>>();

		public static void RegisterKind(string pathPart, Type type)
		{
			kinds.Add(new KeyValuePair<string, Type>(pathPart, type));
		}

		// What a prefab of the game held that no code asks for by GetComponent, and the values it set.
		public static void RegisterPrefab(string path, Action<GameObject> build)
		{
			prefabs[path] = build;
		}

		// A prefab that held these components and no other: GetComponent of another gives null.
		public static void RegisterPrefab(string path, params Type[] components)
		{
			RegisterPrefab(path, prefab => EngineLoop.HoldOnly(prefab, components));
		}

		public static Object Load(string path)
		{
			Type kind = kinds.Where(k => path.Contains(k.Key)).Select(k => k.Value).FirstOrDefault();
			return Load(path, kind ?? typeof(GameObject));
		}

		public static Object Load(string path, Type type)
		{
			string key = path + "|" + type.Name;
			Object found;
			if (loaded.TryGetValue(key, out found) && found) return found;
			string file = FindFile(path);
			string name = path.Substring(path.LastIndexOf('/') + 1);
			if (file != null) found = new TextAsset(File.ReadAllText(file)) { name = name };
			else if (type == typeof(GameObject))
			{
				GameObject prefab = EngineLoop.CreateAsset(name);
				Action<GameObject> build;
				if (prefabs.TryGetValue(path, out build)) build(prefab);
				found = prefab;
			}
			else if (typeof(Component).IsAssignableFrom(type)) found = EngineLoop.CreateAsset(name).GetComponent(type);
			else
			{
				found = (Object)Activator.CreateInstance(type, true);
				found.name = name;
			}
			loaded[key] = found;
			return found;
		}

		static string FindFile(string path)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
			if (!Directory.Exists(dir)) return null;
			string name = Path.GetFileName(path);
			return Directory.GetFiles(dir).FirstOrDefault(f => Path.GetFileNameWithoutExtension(f) == name);
		}
	}

	// A key/value store kept in a file of the device's storage.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				string file = FilePath;
				if (values == null || loadedFrom != file)
				{
					loadedFrom = file;
					values = File.Exists(file)
						? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
						: new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static void SetString(string key, string value) { Values[key] = value; }

		public static string GetString(string key)
		{
			string v;
			return Values.TryGetValue(key, out v) ? v : string.Empty;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(); }

		public static int GetInt(string key)
		{
			int v;
			return int.TryParse(GetString(key), out v) ? v : 0;
		}

		public static void Save()
		{
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float realtimeSinceStartup { get { return time; } }
	}

	public struct Touch
	{
		public Vector2 position;
	}

	// Keys and touches as the start program's input sets them for the next frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();

		public static void ReleaseKey(KeyCode key)
		{
			pending.Add(key);
		}

		internal static void BeginFrame()
		{
			keysUp.UnionWith(pending);
			pending.Clear();
		}

		internal static void EndFrame()
		{
			keysUp.Clear();
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return keysUp.Contains(key);
		}

		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class SystemInfo
	{
		public static string deviceUniqueIdentifier { get { return "3f2a9c1e7b6d4e0a8c5b2d1f9e7a6c4b"; } }
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("PlayFullScreenMovie " + path);
			return true;
		}
	}

	// Immediate-mode GUI of the iTween sample: the labels and buttons of the frame's OnGUI pass are
	// kept for the screen; a button pressed (Press) returns true in the next pass.
	public static class GUILayout
	{
		public static readonly List<string> Labels = new List<string>();
		public static readonly List<string> Buttons = new List<string>();
		static string pressed;

		public static void Label(string text, params object[] options)
		{
			Labels.Add(text);
		}

		public static void Press(string text)
		{
			pressed = text;
		}

		public static bool Button(string text, params object[] options)
		{
			Buttons.Add(text);
			if (pressed != text) return false;
			pressed = null;
			return true;
		}

		public static void BeginHorizontal(params object[] options)
		{
		}

		public static void EndHorizontal()
		{
		}
	}
}
