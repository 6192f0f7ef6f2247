// Stand-in for ex2D (the 2D sprite library): the sprite animation clip, an asset with its speed,
// length, wrap mode and the events it raises by method name at given times.
// The clips' frames are art that is not in the project: a blank clip runs 1 second.
using System.Collections.Generic;
using UnityEngine;

public class exSpriteAnimClip : UnityEngine.Object
{
	// A message sent to the animated object when the clip's time passes `time`.
	public class EventInfo
	{
		public enum ParamType
		{
			None,
			String,
		}

		public float time;
		public string methodName = string.Empty;
		public ParamType paramType = ParamType.None;
		public string stringParam = string.Empty;
		public SendMessageOptions msgOptions = SendMessageOptions.RequireReceiver;
	}

	public float speed = 1f;
	public float length = 1f;
	public WrapMode wrapMode = WrapMode.Once;
	public List<EventInfo> eventInfos = new List<EventInfo>();

	// Adds the event, keeping the list in time order.
	public void AddEvent(EventInfo eventInfo)
	{
		int i = 0;
		while (i < eventInfos.Count && eventInfos[i].time <= eventInfo.time) i++;
		eventInfos.Insert(i, eventInfo);
	}
}
