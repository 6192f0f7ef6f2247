// Stand-in for the Unity engine (UnityEngine): the player loop, in fixed time steps.
// Awake/OnEnable on AddComponent, Start before the first Update, Update/LateUpdate/OnGUI each frame,
// coroutines, Invoke, SendMessage by method name, Destroy at the end of the frame, and the scenes:
// Application.LoadLevel builds the scene that the start program put in the table. Objects the
// unwritten scenes and prefabs would hold are blank placeholders, wired as DESIGN.md says; a prefab
// whose components the scene table names holds those alone (CreatePrefab).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		/// <summary>
		/// Every frame counts as exactly 1/30 second here, because Step sets Time.deltaTime and
		/// Time.time from this constant; Unity measures each frame's real duration instead, so its
		/// deltaTime varies.
		/// </summary>
		public const float FrameTime = 1f / 30f;

		// Scene table: scene name -> what the scene holds.
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		// Wiring data that only the scene knew: "Type.field" -> array length, Own or Empty.
		static readonly Dictionary<string, object> fieldRules = new Dictionary<string, object>();
		public static readonly object Own = "own object";
		public static readonly object Root = "the scene's root object";
		public static readonly object Empty = "left empty";
		// Scripts that sit on a scene's root only: no placeholder stands for an object holding one.
		static readonly HashSet<Type> rootScripts = new HashSet<Type>();

		public static void AddRootScript(Type type)
		{
			rootScripts.Add(type);
		}

		internal static bool IsRootScript(Type type)
		{
			return rootScripts.Contains(type);
		}

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Invocation> invocations = new List<Invocation>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();
		static string pendingLevel;
		static bool inEndOfFrame;

		public static int frameCount;
		public static string loadedLevelName = string.Empty;
		public static bool quitRequested;
		public static readonly List<string> Errors = new List<string>();

		public static void RegisterScene(string name, Action build)
		{
			scenes[name] = build;
		}

		public static bool HasScene(string name)
		{
			return scenes.ContainsKey(name);
		}

		public static void SetFieldRule(Type type, string field, object rule)
		{
			fieldRules[type.Name + "." + field] = rule;
		}

		// A scene object made by the table: a placeholder in the scene.
		public static GameObject CreateSceneObject(string name, Transform parent = null)
		{
			GameObject go = new GameObject(name, true, false);
			if (parent != null) go.transform.parent = parent;
			return go;
		}

		public static IEnumerable<GameObject> SceneObjects()
		{
			foreach (GameObject root in roots.ToList())
				foreach (GameObject go in Walk(root))
					yield return go;
		}

		static IEnumerable<GameObject> Walk(GameObject go)
		{
			if (go.destroyed) yield break;
			yield return go;
			foreach (Transform child in go.transform.ChildList())
				foreach (GameObject g in Walk(child.gameObject))
					yield return g;
		}

		internal static void AddRoot(GameObject go)
		{
			if (!roots.Contains(go)) roots.Add(go);
		}

		internal static void RemoveRoot(GameObject go)
		{
			roots.Remove(go);
		}

		static bool InScene(GameObject go)
		{
			return !go.transform.root.gameObject.asset && !go.destroyed;
		}

		internal static GameObject CreatePlaceholder(string name, Transform parent)
		{
			GameObject go = new GameObject(name, true, parent.gameObject.asset);
			go.wiringDepth = parent.gameObject.wiringDepth + 1;
			go.transform.parent = parent;
			return go;
		}

		// A blank asset: what Resources.Load gives for art and prefabs that are not in the project.
		public static GameObject CreateAsset(string name)
		{
			return new GameObject(name, true, true);
		}

		// A prefab of the scene table holding these components, wired as a placeholder's; it holds
		// no others (GetComponent of a missing one gives null, as the callers test), nor its copies.
		public static GameObject CreatePrefab(string name, params Type[] components)
		{
			GameObject go = CreateAsset(name);
			HoldOnly(go, components);
			return go;
		}

		// Gives the prefab these components, and makes them all it holds.
		internal static void HoldOnly(GameObject prefab, Type[] components)
		{
			foreach (Type t in components) prefab.AddComponent(t);
			prefab.placeholder = false;
		}

		internal static Type FindType(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className, false);
				if (t != null) return t;
			}
			return null;
		}

		// ---------------------------------------------------------------- components

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = NewComponent(go, type);
			if (go.placeholder) Wire(c);
			if (c is Behaviour b && InScene(go) && go.activeInHierarchy) Wake(b);
			return c;
		}

		static Component NewComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			return c;
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null, false);
			}
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable", null, false);
		}

		static IEnumerable<FieldInfo> SceneFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false)) continue;
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) yield return f;
				}
			}
		}

		static object RuleFor(Component c, FieldInfo f)
		{
			object rule;
			if (fieldRules.TryGetValue(c.GetType().Name + "." + f.Name, out rule)) return rule;
			if (fieldRules.TryGetValue(f.DeclaringType.Name + "." + f.Name, out rule)) return rule;
			return null;
		}

		static bool IsSceneType(Type t)
		{
			return t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t);
		}

		// The placeholder's fields that a scene or prefab fills: a child named after the field, carrying the
		// component asked for; a back reference to a game script finds it on this object or above.
		static void Wire(Component c)
		{
			GameObject go = c.owner;
			foreach (FieldInfo f in SceneFields(c.GetType()))
			{
				Type ft = f.FieldType;
				object value = f.GetValue(c);
				object rule = RuleFor(c, f);
				if (ft == typeof(string))
				{
					if (value == null) f.SetValue(c, string.Empty);
					continue;
				}
				if (value != null || rule == Empty || go.wiringDepth > 6) continue;
				if (ft.IsArray && (IsSceneType(ft.GetElementType()) || ft.GetElementType().IsDefined(typeof(SerializableAttribute), false)))
				{
					// The scene's array: its children, or the entries of a serializable class it held.
					Type et = ft.GetElementType();
					int n = rule is int len ? len : 0;
					Array arr = Array.CreateInstance(et, n);
					for (int i = 0; i < n; i++) arr.SetValue(IsSceneType(et) ? ChildFor(go, f.Name + i, et) : Activator.CreateInstance(et), i);
					f.SetValue(c, arr);
				}
				else if (IsSceneType(ft) && !ft.IsAbstract)
				{
					object target = null;
					GameObject holder = rule == Own ? go : rule == Root ? go.transform.root.gameObject : null;
					if (holder != null) target = ft == typeof(GameObject) ? holder : holder.GetComponent(ft);
					else if (ft.Assembly != typeof(GameObject).Assembly && typeof(Component).IsAssignableFrom(ft)) target = FindUp(go, ft);
					f.SetValue(c, target ?? ChildFor(go, f.Name, ft));
				}
			}
		}

		static Component FindUp(GameObject go, Type type)
		{
			for (Transform t = go.transform; t != null; t = t.parent)
			{
				Component found = t.gameObject.FindComponent(type);
				if (found != null) return found;
			}
			return null;
		}

		static object ChildFor(GameObject go, string name, Type type)
		{
			GameObject child = CreatePlaceholder(name, go.transform);
			if (type == typeof(GameObject)) return child;
			if (type == typeof(Transform)) return child.transform;
			return child.GetComponent(type);
		}

		internal static void ActiveChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive || !InScene(go)) return;
			foreach (GameObject g in Walk(go).ToList())
			{
				if (g != go && !g.activeSelf) continue;
				foreach (Component c in g.components.ToList())
				{
					if (!(c is Behaviour b) || c.destroyed) continue;
					if (now && g.activeInHierarchy) Wake(b);
					else if (!now && b.awoken && b.enabled) Call(b, "OnDisable", null, false);
				}
			}
			if (!now) routines.RemoveAll(r => r.owner.gameObject != null && !r.owner.gameObject.activeInHierarchy);
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b.owner == null || !InScene(b.owner) || !b.owner.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else if (b.awoken) Call(b, "OnDisable", null, false);
		}

		// ---------------------------------------------------------------- instantiate and destroy

		internal static Object Instantiate(Object original)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			if (original is GameObject go)
			{
				var map = new Dictionary<object, object>();
				GameObject copy = CloneTree(go, null, map);
				copy.name = go.name + "(Clone)";
				foreach (var pair in map)
					if (pair.Key is Component oc && !(oc is Transform)) CopyFields(oc, (Component)pair.Value, map);
				if (copy.activeInHierarchy)
					foreach (GameObject g in Walk(copy).ToList())
						if (g.activeInHierarchy)
							foreach (Component c in g.components.ToList())
								if (c is Behaviour b && !c.destroyed) Wake(b);
				return copy;
			}
			if (original is Component comp)
			{
				GameObject copy = (GameObject)Instantiate(comp.gameObject);
				return copy.GetComponent(comp.GetType());
			}
			Object clone = (Object)Activator.CreateInstance(original.GetType(), true);
			CopyFields(original, clone, new Dictionary<object, object>());
			clone.name = original.name + "(Clone)";
			return clone;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(source.name, source.placeholder, false);
			copy.activeSelf = source.activeSelf;
			copy.wiringDepth = source.wiringDepth;
			if (parent != null) copy.transform.parent = parent;
			Transform st = source.transform, ct = copy.transform;
			ct.localPosition = st.localPosition;
			ct.localScale = st.localScale;
			ct.localRotation = st.localRotation;
			map[source] = copy;
			map[st] = ct;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component nc = NewComponent(copy, c.GetType());
				if (c is Behaviour b) ((Behaviour)nc).enabled = b.enabled;
				map[c] = nc;
			}
			foreach (Transform child in st.ChildList())
				CloneTree(child.gameObject, ct, map);
			return copy;
		}

		/// <summary>
		/// Copies every instance field, private and non-serialized ones included, and passes on
		/// as-is any reference that is not in the map and is not an array or list. Unity's
		/// Instantiate copies only serialized data, so in a Unity clone the non-serialized fields
		/// start at their defaults.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<object, object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly && f.FieldType.IsValueType == false && t == typeof(Transform)) continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
		}

		static object Remap(object value, Dictionary<object, object> map)
		{
			if (value == null) return null;
			object mapped;
			if (map.TryGetValue(value, out mapped)) return mapped;
			if (value is Array arr && !arr.GetType().GetElementType().IsValueType)
			{
				Array copy = (Array)arr.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && !(value is Array) && value.GetType().GetConstructor(Type.EmptyTypes) != null)
			{
				IList copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}

		internal static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
		}

		/// <summary>
		/// A Transform given here falls through to the last branch and is only marked destroyed,
		/// with no message. Unity refuses to destroy a Transform and logs an error asking for
		/// Destroy on the GameObject instead.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go)
			{
				foreach (GameObject g in Walk(go).ToList())
				{
					foreach (Component c in g.components.ToList())
						DestroyComponent(c);
					g.destroyed = true;
				}
				go.transform.parent = null;
				roots.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				DestroyComponent(c);
				c.owner.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			if (c is Behaviour b && b.awoken)
			{
				if (b.enabled && b.owner.activeInHierarchy) Call(b, "OnDisable", null, false);
				Call(b, "OnDestroy", null, false);
			}
			c.destroyed = true;
			routines.RemoveAll(r => r.owner == c);
			invocations.RemoveAll(i => i.owner == c);
		}

		// ---------------------------------------------------------------- messages

		static MethodInfo[] Methods(Type type, string name)
		{
			MethodInfo[] found;
			if (methodCache.TryGetValue((type, name), out found)) return found;
			var list = new List<MethodInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition));
			found = list.ToArray();
			methodCache[(type, name)] = found;
			return found;
		}

		static bool Accepts(ParameterInfo p, object value)
		{
			return value == null ? !p.ParameterType.IsValueType || Nullable.GetUnderlyingType(p.ParameterType) != null : p.ParameterType.IsInstanceOfType(value);
		}

		static MethodInfo Pick(MethodInfo[] methods, object value, out object[] args)
		{
			args = null;
			MethodInfo none = methods.FirstOrDefault(m => m.GetParameters().Length == 0);
			MethodInfo one = methods.FirstOrDefault(m => m.GetParameters().Length == 1 && Accepts(m.GetParameters()[0], value))
				?? methods.FirstOrDefault(m => m.GetParameters().Length == 1);
			if (value == null && none != null) return none;
			if (one != null && (value != null || none == null))
			{
				Type pt = one.GetParameters()[0].ParameterType;
				object arg = value;
				if (value == null) arg = pt.IsValueType ? Activator.CreateInstance(pt) : null;
				else if (!pt.IsInstanceOfType(value))
				{
					// An enum parameter takes the number of a member (the market tabs send theirs so).
					try { arg = pt.IsEnum && !(value is string) ? Enum.ToObject(pt, value) : Convert.ChangeType(value, pt); }
					catch (Exception) { if (none == null) { Debug.LogError("Failed to call " + one.Name + ": wrong argument"); return null; } return none; }
				}
				args = new object[] { arg };
				return one;
			}
			return none;
		}

		// Calls the method of that name on the component, as Unity's messages do; true when one was there.
		internal static bool Call(Component c, string name, object value, bool passValue)
		{
			MethodInfo[] methods = Methods(c.GetType(), name);
			if (methods.Length == 0) return false;
			object[] args;
			MethodInfo m = Pick(methods, passValue ? value : null, out args);
			if (m == null) return false;
			object result = Guard(() => m.Invoke(c, args));
			if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
			return true;
		}

		internal static object Guard(Func<object> action)
		{
			try
			{
				return action();
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException ?? e);
			}
			catch (Exception e)
			{
				Debug.LogException(e);
			}
			return null;
		}

		internal static void SendMessage(GameObject go, string methodName, object value, SendMessageOptions options)
		{
			if (go == null || !go.activeInHierarchy) return;
			bool received = false;
			foreach (Component c in go.components.ToList())
				if (!c.destroyed && c is MonoBehaviour && Call(c, methodName, value, true)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + go.name + "!");
		}

		internal static IEnumerator CallForRoutine(MonoBehaviour owner, string name, object value)
		{
			MethodInfo[] methods = Methods(owner.GetType(), name);
			object[] args;
			MethodInfo m = Pick(methods, value, out args);
			if (m == null)
			{
				Debug.LogError("Coroutine '" + name + "' couldn't be started!");
				return null;
			}
			return Guard(() => m.Invoke(owner, args)) as IEnumerator;
		}

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.TrimStart('/').Split(new[] { '/' }, 2);
				foreach (GameObject root in roots.ToList())
				{
					if (root.destroyed || root.name != parts[0] || !root.activeInHierarchy) continue;
					if (parts.Length == 1) return root;
					Transform t = FindPath(root.transform, parts[1]);
					if (t != null) return t.gameObject;
				}
				return null;
			}
			return SceneObjects().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		static Transform FindPath(Transform t, string path)
		{
			foreach (string part in path.Split('/'))
			{
				t = t.ChildList().FirstOrDefault(c => !c.destroyed && c.gameObject.name == part && c.gameObject.activeInHierarchy);
				if (t == null) return null;
			}
			return t;
		}

		// ---------------------------------------------------------------- coroutines and invoke

		sealed class Routine
		{
			public MonoBehaviour owner;
			public string methodName;
			public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
			public object waitFor;
			public float resumeTime;
			public int yieldFrame;
			public int endOfFrame = -1;
			public Coroutine handle;
		}

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string methodName;
			public float time;
			public float repeat;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName = null)
		{
			Routine r = new Routine { owner = owner, methodName = methodName, handle = new Coroutine() };
			r.stack.Push(routine);
			routines.Add(r);
			Advance(r);
			return r.handle;
		}

		internal static void StopCoroutines(MonoBehaviour owner, string methodName)
		{
			foreach (Routine r in routines.Where(r => r.owner == owner && (methodName == null || r.methodName == methodName)).ToList())
			{
				r.handle.done = true;
				routines.Remove(r);
			}
		}

		// Runs the routine to its next yield and notes what it waits for.
		static void Advance(Routine r)
		{
			while (r.stack.Count > 0)
			{
				IEnumerator top = r.stack.Peek();
				bool more = false;
				try
				{
					more = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					r.stack.Clear();
					break;
				}
				if (!more)
				{
					r.stack.Pop();
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator nested)
				{
					r.stack.Push(nested);
					continue;
				}
				r.waitFor = current;
				r.yieldFrame = frameCount;
				if (current is WaitForSeconds w) r.resumeTime = Time.time + w.seconds;
				if (current is WaitForEndOfFrame) r.endOfFrame = inEndOfFrame ? frameCount + 1 : frameCount;
				return;
			}
			r.handle.done = true;
			routines.Remove(r);
		}

		static bool Alive(MonoBehaviour owner)
		{
			return owner != null && owner.gameObject != null && owner.gameObject.activeInHierarchy;
		}

		static void RunRoutines(bool endOfFrame)
		{
			foreach (Routine r in routines.ToList())
			{
				if (!routines.Contains(r)) continue;
				if (!Alive(r.owner))
				{
					r.handle.done = true;
					routines.Remove(r);
					continue;
				}
				bool ready;
				if (r.waitFor is WaitForEndOfFrame) ready = endOfFrame && r.endOfFrame <= frameCount;
				else if (endOfFrame || r.yieldFrame >= frameCount) ready = false;
				else if (r.waitFor is WaitForSeconds) ready = Time.time >= r.resumeTime - 0.0001f;
				else if (r.waitFor is Coroutine c) ready = c.done;
				else ready = true;
				if (ready) Advance(r);
			}
		}

		internal static void Invoke(MonoBehaviour owner, string methodName, float time, float repeat)
		{
			invocations.Add(new Invocation { owner = owner, methodName = methodName, time = Time.time + time, repeat = repeat });
		}

		internal static void CancelInvoke(MonoBehaviour owner, string methodName)
		{
			invocations.RemoveAll(i => i.owner == owner && (methodName == null || i.methodName == methodName));
		}

		internal static bool IsInvoking(MonoBehaviour owner, string methodName)
		{
			return invocations.Any(i => i.owner == owner && i.methodName == methodName);
		}

		static void RunInvocations()
		{
			foreach (Invocation i in invocations.Where(i => Time.time >= i.time - 0.0001f).ToList())
			{
				if (i.repeat > 0f) i.time += i.repeat;
				else invocations.Remove(i);
				if (i.owner != null && !i.owner.destroyed && !Call(i.owner, i.methodName, null, false))
					Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.methodName + " couldn't be called.");
			}
		}

		// ---------------------------------------------------------------- frames and scenes

		internal static void RequestLoad(string name)
		{
			pendingLevel = name;
		}

		// Loads the scene at once: the scene's objects go, all but the ones kept on load.
		public static void LoadScene(string name)
		{
			pendingLevel = null;
			foreach (GameObject root in roots.ToList())
				if (!root.keepOnLoad) DestroyNow(root);
			destroyQueue.Clear();
			loadedLevelName = name;
			Action build;
			if (scenes.TryGetValue(name, out build)) build();
			else Debug.LogError("Level '" + name + "' is not in the scene table.");
		}

		static List<Behaviour> LiveBehaviours()
		{
			var list = new List<Behaviour>();
			foreach (GameObject go in SceneObjects())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
					if (c is Behaviour b && b.enabled && !b.destroyed) list.Add(b);
			}
			return list;
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.owner != null && !b.owner.destroyed && b.owner.activeInHierarchy;
		}

		// One frame of the player loop.
		public static void Step()
		{
			frameCount++;
			Time.deltaTime = FrameTime;
			Time.time = frameCount * FrameTime;
			Input.BeginFrame();
			List<Behaviour> live = LiveBehaviours();
			foreach (Behaviour b in live)
			{
				// One destroyed before its first frame (e.g. in Awake) goes without a Start.
				if (b.started || !Live(b) || destroyQueue.Contains(b) || destroyQueue.Contains(b.owner)) continue;
				b.started = true;
				Call(b, "Start", null, false);
			}
			foreach (Behaviour b in live)
				if (b.started && Live(b)) Call(b, "Update", null, false);
			RunRoutines(false);
			RunInvocations();
			foreach (Behaviour b in live)
				if (b.started && Live(b)) Call(b, "LateUpdate", null, false);
			GUILayout.Labels.Clear();
			GUILayout.Buttons.Clear();
			// OnGUI runs once per frame here. Unity calls it at least twice per frame, for the
			// layout and repaint events, and once more for each input event.
			foreach (Behaviour b in live)
				if (b.started && Live(b)) Call(b, "OnGUI", null, false);
			inEndOfFrame = true;
			RunRoutines(true);
			inEndOfFrame = false;
			Input.EndFrame();
			foreach (Object obj in destroyQueue.ToList()) DestroyNow(obj);
			destroyQueue.Clear();
			if (pendingLevel != null) LoadScene(pendingLevel);
		}

		// Runs the player loop for that much game time.
		public static void Run(float seconds)
		{
			int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
			for (int i = 0; i < frames && !quitRequested; i++) Step();
		}
	}

	public sealed class Coroutine
	{
		internal bool done;
	}
}
