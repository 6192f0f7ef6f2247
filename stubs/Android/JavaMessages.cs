// Stand-in for UnitySendMessage, the way the Java side answers the game: a message by object name
// and method name, with one text. The answer comes in a later frame, never inside the call that
// asked for it, as it would from another thread of the device.
using System.Collections.Generic;
using UnityEngine;

static class JavaMessages
{
	sealed class Message
	{
		public string objectName;
		public string methodName;
		public string text;
		public int frame;
	}

	static readonly List<Message> queue = new List<Message>();
	static JavaMessagePump pump;

	public static void Send(string objectName, string methodName, string text)
	{
		Debug.Log("Java side answers " + objectName + "." + methodName + " " + (text ?? string.Empty));
		queue.Add(new Message { objectName = objectName, methodName = methodName, text = text, frame = EngineLoop.frameCount });
		if (pump == null)
		{
			GameObject go = new GameObject("Java Side Messages");
			Object.DontDestroyOnLoad(go);
			pump = go.AddComponent<JavaMessagePump>();
		}
	}

	internal static void Clear()
	{
		queue.Clear();
	}

	// Sends the messages queued before this frame.
	internal static void Deliver()
	{
		List<Message> due = queue.FindAll(m => m.frame < EngineLoop.frameCount);
		queue.RemoveAll(due.Contains);
		foreach (Message m in due)
		{
			GameObject target = GameObject.Find(m.objectName);
			if (target == null) Debug.LogWarning("Java side: no object " + m.objectName + " for " + m.methodName);
			else target.SendMessage(m.methodName, m.text);
		}
	}
}

// Hidden, kept across scenes: hands the Java side's answers over in its Update.
sealed class JavaMessagePump : MonoBehaviour
{
	void Update()
	{
		JavaMessages.Deliver();
	}
}
