// Stand-in for NGUI (the UI library of the Unity game): UICheckbox, a box that is checked or not
// and reports each change of its state by message.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	// The state the box takes at its Start.
	public bool startsChecked;
	// Set by the code to an object that already exists, so the wiring leaves it alone.
	[NonSerialized] public GameObject eventReceiver;
	// Sent with the new state each time the state changes after Start; nothing is sent while empty.
	public string functionName = string.Empty;

	bool state;
	bool ready;	// Start has run

	public bool isChecked
	{
		get { return state; }
		set
		{
			// Before Start the box only notes the state it will start with.
			if (!ready)
			{
				state = value;
				startsChecked = value;
				return;
			}
			if (state == value) return;
			state = value;
			Report();
		}
	}

	void Start()
	{
		state = startsChecked;
		ready = true;
	}

	// A tap. The checkboxes that share a parent are one group, of which one is checked: a tap checks
	// this box and unchecks the others, and a tap on the checked box does nothing. A box alone toggles.
	void OnClick()
	{
		if (!enabled) return;
		UICheckbox[] group = Siblings();
		if (group.Length == 0)
		{
			isChecked = !isChecked;
			return;
		}
		if (isChecked) return;
		foreach (UICheckbox other in group)
			other.isChecked = false;
		isChecked = true;
	}

	UICheckbox[] Siblings()
	{
		Transform parent = transform.parent;
		if (parent == null) return new UICheckbox[0];
		return parent.Cast<Transform>()
			.SelectMany(child => child.gameObject.GetComponents<UICheckbox>())
			.Where(box => box != this)
			.ToArray();
	}

	// To the eventReceiver when set, else to the first object upward (this one, then its parents)
	// that has a method of that name.
	void Report()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = eventReceiver;
		for (Transform t = transform; receiver == null && t != null; t = t.parent)
			if (HasMethod(t.gameObject, functionName)) receiver = t.gameObject;
		if (receiver != null) receiver.SendMessage(functionName, state, SendMessageOptions.DontRequireReceiver);
	}

	static bool HasMethod(GameObject go, string name)
	{
		const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>())
			for (Type t = script.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				if (t.GetMethods(flags).Any(m => m.Name == name)) return true;
		return false;
	}
}
