// Stand-in for the Flurry analytics plug-in (FlurryAgent): no analytics service here, so it only
// records the events it is given (Events, for tests to read) and logs them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlurryAgent
{
	public sealed class LoggedEvent
	{
		public string Id;
		public Dictionary<string, string> Parameters;
		public bool Timed;
	}

	public static readonly FlurryAgent Instance = new FlurryAgent();

	public readonly List<LoggedEvent> Events = new List<LoggedEvent>();
	public bool SessionOn { get; private set; }

	public void ON()
	{
		SessionOn = true;
		Debug.Log("Flurry: session on");
	}

	// Also called from MainGameData's finalizer, at the end of the run: it only notes the end.
	public void onEndSession()
	{
		SessionOn = false;
		Debug.Log("Flurry: session ended");
	}

	public void logEvent(string id, Dictionary<string, string> parameters)
	{
		logEvent(id, parameters, false);
	}

	public void logEvent(string id, Dictionary<string, string> parameters, bool timed)
	{
		Dictionary<string, string> copy = parameters == null ? new Dictionary<string, string>() : new Dictionary<string, string>(parameters);
		lock (Events) Events.Add(new LoggedEvent { Id = id, Parameters = copy, Timed = timed });
		Debug.Log("Flurry: " + id + (timed ? " (timed)" : string.Empty) + " " + string.Join(", ", copy.Select(p => p.Key + "=" + p.Value)));
	}
}
