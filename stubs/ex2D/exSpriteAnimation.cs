// Stand-in for ex2D (the 2D sprite library): the sprite animation component and the state of the
// clip it plays. A clip plays over game time at its state's speed; its events are sent to the
// object by method name as its time passes them; a Once clip stops at its end, a Loop clip wraps
// and raises its events again on each pass.
using System;
using System.Collections.Generic;
using UnityEngine;

// The clip being played, as GetCurrentAnimation gives it: speed and wrap mode start as the clip's
// and may be changed for this play.
public class exSpriteAnimState
{
	public readonly exSpriteAnimClip clip;
	public float speed;
	public WrapMode wrapMode;

	internal exSpriteAnimState(exSpriteAnimClip clip)
	{
		this.clip = clip;
		speed = clip.speed;
		wrapMode = clip.wrapMode;
	}

	// The clip's length in its own seconds (divide by speed for game time).
	public float length
	{
		get { return clip.length; }
	}

	internal bool Loops
	{
		get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong; }
	}

	internal bool StopsAtEnd
	{
		get { return !Loops && wrapMode != WrapMode.ClampForever; }
	}
}

public class exSpriteAnimation : MonoBehaviour
{
	const float Epsilon = 0.0001f;

	readonly List<exSpriteAnimClip> clips = new List<exSpriteAnimClip>();
	exSpriteAnimClip defaultClip;
	exSpriteAnimState current;
	bool playing;
	int playFrame;
	double elapsed;
	bool atStart;

	// The clip PlayDefault plays. The scene or prefab set it; a blank placeholder gets a blank
	// clip named after its object when it is first asked for.
	public exSpriteAnimClip defaultAnimation
	{
		get
		{
			if (defaultClip == null)
			{
				defaultClip = new exSpriteAnimClip();
				defaultClip.name = name;
			}
			return defaultClip;
		}
		set { defaultClip = value; }
	}

	public void AddAnimation(exSpriteAnimClip clip)
	{
		if (clip == null || clips.Contains(clip)) return;
		clips.RemoveAll(c => c.name == clip.name);
		clips.Add(clip);
	}

	public void RemoveAnimation(exSpriteAnimClip clip)
	{
		if (clip == null) return;
		if (current != null && current.clip == clip) Stop();
		clips.Remove(clip);
	}

	// Plays the added clip of that name from its start. The clips of a placeholder stand for what
	// the prefab held, so a name that was not added gets a blank clip.
	public void Play(string clipName)
	{
		exSpriteAnimClip clip = clips.Find(c => c.name == clipName);
		if (clip == null && defaultClip != null && defaultClip.name == clipName) clip = defaultClip;
		if (clip == null)
		{
			Debug.Log("exSpriteAnimation on " + name + ": no clip " + clipName + " was added, a blank one plays");
			clip = new exSpriteAnimClip();
			clip.name = clipName;
			clips.Add(clip);
		}
		Play(clip);
	}

	public void PlayDefault()
	{
		AddAnimation(defaultAnimation);
		Play(defaultAnimation);
	}

	public void Stop()
	{
		playing = false;
		current = null;
	}

	// The clip that is playing or last played, null after Stop.
	public exSpriteAnimState GetCurrentAnimation()
	{
		return current;
	}

	void Play(exSpriteAnimClip clip)
	{
		current = new exSpriteAnimState(clip);
		playing = true;
		playFrame = EngineLoop.frameCount;
		elapsed = 0.0;
		atStart = true;
	}

	// The clip's time runs from the frame after Play, as a WaitForSeconds started with it does.
	void Update()
	{
		if (!playing || current == null || EngineLoop.frameCount == playFrame) return;
		exSpriteAnimState state = current;
		double from = elapsed;
		elapsed += Time.deltaTime * Math.Max(0f, state.speed);
		bool ends = state.StopsAtEnd && elapsed >= state.length - Epsilon;
		double to = ends ? state.length : elapsed;
		bool includeFrom = atStart;
		atStart = false;
		if (!RaiseEvents(state, from, to, includeFrom)) return;
		if (ends) playing = false;
	}

	// Sends the clip's events whose time lies in (from, to] on the clip's timeline, which repeats
	// for a looping clip; false when an event changed what plays.
	bool RaiseEvents(exSpriteAnimState state, double from, double to, bool includeFrom)
	{
		List<exSpriteAnimClip.EventInfo> events = new List<exSpriteAnimClip.EventInfo>(state.clip.eventInfos);
		if (events.Count == 0) return true;
		double length = state.length;
		bool loops = state.Loops && length > 0f;
		int firstPass = loops ? (int)Math.Floor(from / length) : 0;
		for (int pass = firstPass; pass == firstPass || pass * length <= to; pass++)
		{
			foreach (exSpriteAnimClip.EventInfo e in events)
			{
				double at = (loops ? pass * length : 0.0) + e.time;
				bool passed = at > from || (includeFrom && at >= from);
				if (!passed || at > to) continue;
				Raise(e);
				if (current != state || !playing) return false;
			}
			if (!loops) break;
		}
		return true;
	}

	void Raise(exSpriteAnimClip.EventInfo e)
	{
		if (string.IsNullOrEmpty(e.methodName)) return;
		object value = e.paramType == exSpriteAnimClip.EventInfo.ParamType.String ? e.stringParam : null;
		gameObject.SendMessage(e.methodName, value, e.msgOptions);
	}
}
