// Stand-in for GUIPickerView (the picker-wheel plug-in): a view of one or more wheels, each a
// column of strings with a selected index. There is no screen to spin a wheel on, so input comes
// by message: OnPick("WHEEL INDEX") (or OnPick("INDEX") for wheel 0) selects an entry.
using System;
using UnityEngine;

public class GUIPickerView : MonoBehaviour
{
	[Serializable]
	public class PickerParam
	{
		public string[] column = new string[0];
		// The wheel's selection. The picker sets it; the game writes it too when it rebuilds a wheel.
		public int selectedIndexReadOnly;
		// Where a newly built wheel stands.
		public int initialIndex;
		// The index the wheel turns to.
		public int indexChange;
		// The wheel's scrolling smoothness: kept, there is no scrolling here.
		public float deltaSmooth;
		public float smoothFactor;

		// The column the wheel was last built from.
		internal string[] builtColumn;
	}

	// One entry per wheel, as the scene set them.
	public PickerParam[] pickerParams;

	void Start()
	{
		if (pickerParams == null) return;
		foreach (PickerParam wheel in pickerParams)
			if (wheel != null) Build(wheel);
	}

	// A wheel whose column was replaced is built anew at its initialIndex; a selection is always
	// kept inside the column.
	void Update()
	{
		if (pickerParams == null) return;
		foreach (PickerParam wheel in pickerParams)
		{
			if (wheel == null) continue;
			if (wheel.column != wheel.builtColumn) Build(wheel);
			else wheel.selectedIndexReadOnly = Clamp(wheel, wheel.selectedIndexReadOnly);
		}
	}

	// The player turns a wheel: "WHEEL INDEX" (both from 0) or "INDEX" for wheel 0. An index past
	// the ends of the column stops at its first or last entry.
	public void OnPick(string pick)
	{
		string[] parts = (pick ?? string.Empty).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
		int wheelIndex = 0, index = 0;
		bool valid = parts.Length == 1 ? int.TryParse(parts[0], out index)
			: parts.Length == 2 && int.TryParse(parts[0], out wheelIndex) && int.TryParse(parts[1], out index);
		if (!valid)
		{
			Debug.LogError("GUIPickerView.OnPick: expected \"WHEEL INDEX\" or \"INDEX\", got \"" + pick + "\"");
			return;
		}
		if (pickerParams == null || wheelIndex < 0 || wheelIndex >= pickerParams.Length || pickerParams[wheelIndex] == null)
		{
			Debug.LogError("GUIPickerView.OnPick: " + name + " has no wheel " + wheelIndex);
			return;
		}
		PickerParam wheel = pickerParams[wheelIndex];
		wheel.selectedIndexReadOnly = Clamp(wheel, index);
		wheel.indexChange = wheel.selectedIndexReadOnly;
		Debug.Log(name + " wheel " + wheelIndex + " picks " + wheel.selectedIndexReadOnly
			+ (wheel.column != null && wheel.column.Length > 0 ? " (" + wheel.column[wheel.selectedIndexReadOnly] + ")" : string.Empty));
	}

	static void Build(PickerParam wheel)
	{
		wheel.builtColumn = wheel.column;
		wheel.selectedIndexReadOnly = Clamp(wheel, wheel.initialIndex);
		wheel.indexChange = wheel.selectedIndexReadOnly;
	}

	static int Clamp(PickerParam wheel, int index)
	{
		int count = wheel.column == null ? 0 : wheel.column.Length;
		return count == 0 ? 0 : Mathf.Clamp(index, 0, count - 1);
	}
}
