// Stand-in for NGUI (the UI library of the Unity game): the tweens. UITweener runs a value from
// `from` to `to` over `duration` seconds of game time while it is enabled; TweenColor, TweenPosition,
// TweenScale and TweenRotation say what the value is. Begin starts one on an object.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, EaseIn, EaseOut, EaseInOut }
	// Once: runs to its end, turns itself off and calls back. Loop: starts over. PingPong: turns back.
	public enum Style { Once, Loop, PingPong }

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float duration = 1f;
	// Set by the code to an object that already exists, so the wiring leaves it alone.
	[NonSerialized] public GameObject eventReceiver;
	// Sent to eventReceiver when a Once tween ends; nothing is sent while empty.
	public string callWhenFinished = string.Empty;

	// How far along the tween is, 0 (from) to 1 (to), and which way it runs.
	float factor;
	bool forward = true;

	// Plays from where it is, towards `to` (forward) or back towards `from`.
	public void Play(bool forward)
	{
		this.forward = forward;
		enabled = true;
	}

	// Back to the start of the way it runs, to play again.
	public void Reset()
	{
		factor = forward ? 0f : 1f;
	}

	void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		factor += forward ? step : -step;
		// A hair from the end counts as the end: steps of 1/30 s don't add up exactly.
		bool past = forward ? factor >= 1f - 1e-4f : factor <= 1e-4f;
		bool ended = false;
		if (past)
		{
			switch (style)
			{
				case Style.Once:
					factor = forward ? 1f : 0f;
					ended = true;
					break;
				case Style.Loop:
					factor = Mathf.Clamp01(forward ? factor - 1f : factor + 1f);
					break;
				case Style.PingPong:
					factor = Mathf.Clamp01(forward ? 2f - factor : -factor);
					forward = !forward;
					break;
			}
		}
		Sample(Ease(factor));
		if (!ended) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	float Ease(float t)
	{
		switch (method)
		{
			case Method.EaseIn: return t * t;
			case Method.EaseOut: return 1f - (1f - t) * (1f - t);
			case Method.EaseInOut: return t * t * (3f - 2f * t);
			default: return t;
		}
	}

	// Puts the value at that point between from (0) and to (1).
	protected abstract void Sample(float t);

	// Begin's first half: gets or adds the tween on the object and rewinds it with the new duration.
	protected static T Prepare<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.forward = true;
		tween.Reset();
		return tween;
	}

	// Begin's second half, once from and to are set: plays, or with no duration goes to the end at once.
	protected void Launch()
	{
		if (duration > 0f)
		{
			enabled = true;
			return;
		}
		factor = 1f;
		Sample(1f);
		enabled = false;
	}
}

// Tweens the colour of the widget on its object; with no widget there it keeps the colour itself.
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;

	Color kept = Color.white;

	Color current
	{
		get
		{
			UIWidget widget = Widget();
			return widget != null ? widget.color : kept;
		}
		set
		{
			kept = value;
			UIWidget widget = Widget();
			if (widget != null) widget.color = value;
		}
	}

	UIWidget Widget()
	{
		UIWidget[] widgets = gameObject.GetComponents<UIWidget>();
		return widgets.Length > 0 ? widgets[0] : null;
	}

	protected override void Sample(float t)
	{
		current = Color.Lerp(from, to, t);
	}

	public static TweenColor Begin(GameObject go, float duration, Color color)
	{
		TweenColor tween = Prepare<TweenColor>(go, duration);
		tween.from = tween.current;
		tween.to = color;
		tween.Launch();
		return tween;
	}
}

// Tweens its object's localPosition.
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float t)
	{
		transform.localPosition = Vector3.Lerp(from, to, t);
	}

	public static TweenPosition Begin(GameObject go, float duration, Vector3 position)
	{
		TweenPosition tween = Prepare<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = position;
		tween.Launch();
		return tween;
	}
}

// Tweens its object's localScale. Its ends come only from Begin (the code sets no other); a tween
// not started by Begin leaves the scale as it is.
public class TweenScale : UITweener
{
	Vector3 from = Vector3.one;
	Vector3 to = Vector3.one;
	bool hasEnds;

	protected override void Sample(float t)
	{
		if (hasEnds) transform.localScale = Vector3.Lerp(from, to, t);
	}

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Prepare<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.hasEnds = true;
		tween.Launch();
		return tween;
	}
}

// Tweens its object's localRotation. Its ends come only from Begin (the code sets no other); a
// tween not started by Begin leaves the rotation as it is.
public class TweenRotation : UITweener
{
	Quaternion from = Quaternion.identity;
	Quaternion to = Quaternion.identity;
	bool hasEnds;

	protected override void Sample(float t)
	{
		if (hasEnds) transform.localRotation = Slerp(from, to, t);
	}

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rotation)
	{
		TweenRotation tween = Prepare<TweenRotation>(go, duration);
		tween.from = go.transform.localRotation;
		tween.to = rotation;
		tween.hasEnds = true;
		tween.Launch();
		return tween;
	}

	// The even turn from a to b, the short way round.
	static Quaternion Slerp(Quaternion a, Quaternion b, float t)
	{
		double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
		if (dot < 0)
		{
			b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			dot = -dot;
		}
		double wa = 1 - t, wb = t;
		if (dot < 0.9995)
		{
			double angle = Math.Acos(dot), sin = Math.Sin(angle);
			wa = Math.Sin((1 - t) * angle) / sin;
			wb = Math.Sin(t * angle) / sin;
		}
		Quaternion q = new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
		double length = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return new Quaternion((float)(q.x / length), (float)(q.y / length), (float)(q.z / length), (float)(q.w / length));
	}
}
