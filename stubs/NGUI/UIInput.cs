// Stand-in for NGUI (the UI library of the Unity game): UIInput, a text field. Its text shows on its
// label. Typed text comes as the message OnInput(string), which the start program sends as the
// device keyboard.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	// The most characters the field takes; 0 takes any number.
	public int maxChars;

	string typed = string.Empty;

	public string text
	{
		get { return typed; }
		set
		{
			typed = value ?? string.Empty;
			if (label != null) label.text = typed;
		}
	}

	// Adds the typed characters, as many as maxChars lets in; a backspace ('\b') takes one away, and
	// other control characters are left out.
	void OnInput(string input)
	{
		if (!enabled || input == null) return;
		string result = typed;
		foreach (char c in input)
		{
			if (c == '\b')
			{
				if (result.Length > 0) result = result.Substring(0, result.Length - 1);
			}
			else if (!char.IsControl(c) && (maxChars <= 0 || result.Length < maxChars))
			{
				result += c;
			}
		}
		text = result;
	}
}
