// Stand-in for iTween (the tweening library): MoveTo/From/By/Add, ScaleTo/From, FadeTo/From,
// ValueTo, RotateBy/Add and Stop, each driven by a Hashtable of named arguments (Hash).
// A call adds an iTween component to the object. After "delay" it changes the value over "time"
// seconds of game time along an easing curve, looping where "looptype" asks. At the end of each
// pass it sends "oncomplete" to "oncompletetarget" (the tweened object by default) with
// "oncompleteparams". A value tween sends each value to "onupdate" on "onupdatetarget".
// A new tween of the same kind and form on an object replaces the one running there.
// There is no renderer material here: a fade keeps the object's alpha and sets the colour alpha
// of its ex2D sprites and those of its children.
using System;
using System.Collections;
using System.Globalization;
using System.Runtime.CompilerServices;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType
	{
		linear,
		easeInQuint,
		easeOutQuint,
		easeOutQuart,
		easeOutSine,
		easeInOutCirc,
		easeOutBounce,
		easeOutExpo,
		easeInOutExpo,
		easeInOutBack,
	}

	enum Kind { Move, Scale, Rotate, Fade, Value }

	// To: from now to the given value; From: from the given value to now; By: now plus the given
	// amount (rotations in whole turns); Add: now plus the given amount (rotations in degrees).
	enum Form { To, From, By, Add }

	enum LoopType { None, Loop, PingPong }

	const float Epsilon = 0.0001f;
	const float DefaultTime = 1f;
	const EaseType DefaultEase = EaseType.easeOutExpo;

	// The alpha each faded object was left at.
	static readonly ConditionalWeakTable<GameObject, StrongBox<float>> alphas = new ConditionalWeakTable<GameObject, StrongBox<float>>();

	Kind kind;
	Form form;
	Hashtable args;
	float duration;
	float delay;
	float waited;
	float elapsed;
	EaseType ease;
	LoopType loopType;
	bool isLocal;
	bool running;
	bool finished;
	bool backwards;
	Vector3 start;
	Vector3 end;
	Quaternion startRotation;

	// ---------------------------------------------------------------- the calls

	// The arguments as name, value pairs.
	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		if (args.Length % 2 != 0) Debug.LogError("iTween.Hash: an odd number of arguments; the last is left out");
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	// Readies an object for tweens ahead of time; nothing needs it here.
	public static void Init(GameObject target)
	{
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Form.To); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Form.From); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Form.By); }
	public static void MoveAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, Form.Add); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Form.To); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, Form.From); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, Form.To); }
	public static void FadeFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Fade, Form.From); }
	public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, Form.To); }
	public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, Form.By); }
	public static void RotateAdd(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, Form.Add); }

	// Ends the object's tweens where they are, without their oncomplete.
	public static void Stop(GameObject target)
	{
		if (target == null) return;
		foreach (iTween tween in target.GetComponents<iTween>()) tween.Dispose();
	}

	// Ends every tween of the scene.
	public static void Stop()
	{
		foreach (GameObject go in EngineLoop.SceneObjects()) Stop(go);
	}

	static void Launch(GameObject target, Hashtable args, Kind kind, Form form)
	{
		if (target == null)
		{
			Debug.LogError("iTween: there is no object to tween");
			return;
		}
		// Names are read in any letter case: the game writes both isLocal and islocal.
		Hashtable named = new Hashtable();
		if (args != null)
			foreach (DictionaryEntry pair in args)
				named[pair.Key.ToString().ToLowerInvariant()] = pair.Value;

		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.form = form;
		tween.args = named;
		tween.duration = Number(named, "time", DefaultTime);
		tween.delay = Number(named, "delay", 0f);
		tween.ease = EaseOf(named["easetype"]);
		tween.loopType = LoopOf(named["looptype"]);
		tween.isLocal = Flag(named, "islocal");
		// A From tween puts the object at its starting value at once.
		if (form == Form.From)
		{
			tween.Capture();
			tween.Apply(0f);
		}
	}

	// ---------------------------------------------------------------- the player loop

	void Update()
	{
		if (finished) return;
		float step = Time.deltaTime;
		if (!running)
		{
			waited += step;
			if (waited < delay - Epsilon) return;
			step = Math.Max(0f, waited - delay);
			Begin();
		}
		elapsed += step;
		if (elapsed < duration - Epsilon)
		{
			Apply(Ease(ease, elapsed / duration));
			return;
		}
		Apply(1f);
		if (loopType == LoopType.None || duration <= 0f)
		{
			Dispose();
			Callback("oncomplete", "oncompletetarget", args["oncompleteparams"]);
			return;
		}
		elapsed = 0f;
		if (loopType == LoopType.PingPong) backwards = !backwards;
		Callback("oncomplete", "oncompletetarget", args["oncompleteparams"]);
	}

	// The tween starts after its delay: it takes over from a running one of the same kind and
	// form on the object, and reads the values it starts from.
	void Begin()
	{
		running = true;
		if (kind != Kind.Value)
			foreach (iTween other in gameObject.GetComponents<iTween>())
				if (other != this && other.running && other.kind == kind && other.form == form) other.Dispose();
		if (form != Form.From) Capture();
	}

	void Dispose()
	{
		if (finished) return;
		finished = true;
		Destroy(this);
	}

	// ---------------------------------------------------------------- values

	void Capture()
	{
		switch (kind)
		{
			case Kind.Move:
				Targets(isLocal ? transform.localPosition : transform.position, "position");
				break;
			case Kind.Scale:
				Targets(transform.localScale, "scale");
				break;
			case Kind.Rotate:
				startRotation = transform.localRotation;
				start = Vector3.zero;
				end = Given(Vector3.zero, "amount");
				if (form == Form.By) end = end * 360f;
				break;
			case Kind.Fade:
				float now = AlphaOf(gameObject);
				float given = Number(args, "alpha", Number(args, "amount", 0f));
				start = new Vector3(form == Form.From ? given : now, 0f, 0f);
				end = new Vector3(form == Form.From ? now : given, 0f, 0f);
				break;
			case Kind.Value:
				start = new Vector3(Number(args, "from", 0f), 0f, 0f);
				end = new Vector3(Number(args, "to", 0f), 0f, 0f);
				break;
		}
	}

	// Start and end of a move or scale from the current value and the given one.
	void Targets(Vector3 now, string vectorName)
	{
		start = now;
		end = now;
		if (form == Form.To) end = Given(now, vectorName);
		else if (form == Form.From) start = Given(now, vectorName);
		else end = now + Given(Vector3.zero, "amount");
	}

	// The vector the arguments give: the whole vector under its name, then x, y and z one by one,
	// each axis that is not given kept from `baseline`.
	Vector3 Given(Vector3 baseline, string vectorName)
	{
		Vector3 v = baseline;
		if (args[vectorName] is Vector3 whole) v = whole;
		v.x = Number(args, "x", v.x);
		v.y = Number(args, "y", v.y);
		v.z = Number(args, "z", v.z);
		return v;
	}

	// Puts the value at `fraction` of the way from start to end (the other way on a ping-pong's
	// way back).
	void Apply(float fraction)
	{
		if (backwards) fraction = 1f - fraction;
		Vector3 v = start + (end - start) * fraction;
		switch (kind)
		{
			case Kind.Move:
				if (start == end) return;
				if (isLocal) transform.localPosition = v;
				else transform.position = v;
				break;
			case Kind.Scale:
				if (start != end) transform.localScale = v;
				break;
			case Kind.Rotate:
				transform.localRotation = startRotation * Quaternion.Euler(v);
				break;
			case Kind.Fade:
				SetAlpha(gameObject, v.x);
				break;
			case Kind.Value:
				Callback("onupdate", "onupdatetarget", v.x);
				break;
		}
	}

	void Callback(string methodKey, string targetKey, object value)
	{
		string method = args[methodKey] as string;
		if (string.IsNullOrEmpty(method)) return;
		GameObject target = args[targetKey] as GameObject;
		if (ReferenceEquals(target, null)) target = gameObject;
		if (!target) return;
		target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
	}

	static float AlphaOf(GameObject go)
	{
		foreach (exSprite sprite in go.GetComponents<exSprite>()) return sprite.color.a;
		StrongBox<float> kept;
		return alphas.TryGetValue(go, out kept) ? kept.Value : 1f;
	}

	static void SetAlpha(GameObject go, float alpha)
	{
		alphas.AddOrUpdate(go, new StrongBox<float>(alpha));
		foreach (exSprite sprite in go.GetComponents<exSprite>())
		{
			Color c = sprite.color;
			c.a = alpha;
			sprite.color = c;
		}
		foreach (Transform child in go.transform) SetAlpha(child.gameObject, alpha);
	}

	// ---------------------------------------------------------------- arguments

	static float Number(Hashtable args, string key, float fallback)
	{
		object value = args[key];
		if (value == null) return fallback;
		try
		{
			return Convert.ToSingle(value, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			Debug.LogError("iTween: " + key + " is not a number: " + value);
			return fallback;
		}
	}

	static bool Flag(Hashtable args, string key)
	{
		object value = args[key];
		if (value is bool b) return b;
		bool parsed;
		return value is string s && bool.TryParse(s, out parsed) && parsed;
	}

	static EaseType EaseOf(object value)
	{
		if (value == null) return DefaultEase;
		if (value is EaseType ease) return ease;
		EaseType parsed;
		if (value is string s && Enum.TryParse(s, true, out parsed)) return parsed;
		Debug.LogWarning("iTween: unknown ease type " + value + ", easeOutExpo is used");
		return DefaultEase;
	}

	static LoopType LoopOf(object value)
	{
		string s = value == null ? "none" : value.ToString().ToLowerInvariant();
		if (s == "loop") return LoopType.Loop;
		if (s == "pingpong") return LoopType.PingPong;
		if (s != "none") Debug.LogWarning("iTween: unknown loop type " + value);
		return LoopType.None;
	}

	// ---------------------------------------------------------------- easing curves, t in 0..1

	static float Ease(EaseType ease, float t)
	{
		t = Mathf.Clamp01(t);
		double x = t;
		switch (ease)
		{
			case EaseType.easeInQuint:
				return (float)Math.Pow(x, 5);
			case EaseType.easeOutQuint:
				return (float)(1 - Math.Pow(1 - x, 5));
			case EaseType.easeOutQuart:
				return (float)(1 - Math.Pow(1 - x, 4));
			case EaseType.easeOutSine:
				return (float)Math.Sin(x * Math.PI / 2);
			case EaseType.easeInOutCirc:
				return (float)(x < 0.5
					? (1 - Math.Sqrt(1 - 4 * x * x)) / 2
					: (Math.Sqrt(1 - Math.Pow(2 - 2 * x, 2)) + 1) / 2);
			case EaseType.easeOutBounce:
				return (float)Bounce(x);
			case EaseType.easeOutExpo:
				return (float)(x >= 1 ? 1 : 1 - Math.Pow(2, -10 * x));
			case EaseType.easeInOutExpo:
				if (x <= 0 || x >= 1) return t;
				return (float)(x < 0.5 ? Math.Pow(2, 20 * x - 10) / 2 : (2 - Math.Pow(2, 10 - 20 * x)) / 2);
			case EaseType.easeInOutBack:
				// Overshoots a little backwards at the start and forwards near the end.
				const double s = 1.70158 * 1.525;
				return (float)(x < 0.5
					? Math.Pow(2 * x, 2) * ((s + 1) * 2 * x - s) / 2
					: (Math.Pow(2 * x - 2, 2) * ((s + 1) * (2 * x - 2) + s) + 2) / 2);
			default:
				return t;
		}
	}

	// A ball dropped on the floor: four arcs, each lower than the last.
	static double Bounce(double x)
	{
		const double n = 7.5625, d = 2.75;
		if (x < 1 / d) return n * x * x;
		if (x < 2 / d) { x -= 1.5 / d; return n * x * x + 0.75; }
		if (x < 2.5 / d) { x -= 2.25 / d; return n * x * x + 0.9375; }
		x -= 2.625 / d;
		return n * x * x + 0.984375;
	}
}
