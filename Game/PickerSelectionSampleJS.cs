using Boo.Lang.Runtime;
using System;
using UnityEngine;

[Serializable]
public class PickerSelectionSampleJS : MonoBehaviour
{
	public GameObject pickerHorizontal;

	public GameObject pickerVertical;

	public GameObject pickerVerticalCountries;

	public virtual void Update()
	{
		// Runs every frame, so the label always reflects the wheels' current positions without any
		// change callback.
		GUIPickerView gUIPickerView = (GUIPickerView)pickerHorizontal.GetComponent(typeof(GUIPickerView));
		int selectedIndexReadOnly = gUIPickerView.pickerParams[0].selectedIndexReadOnly;
		string text = gUIPickerView.pickerParams[0].column[selectedIndexReadOnly];
		GUIPickerView gUIPickerView2 = (GUIPickerView)pickerVertical.GetComponent(typeof(GUIPickerView));
		int selectedIndexReadOnly2 = gUIPickerView2.pickerParams[0].selectedIndexReadOnly;
		string text2 = gUIPickerView2.pickerParams[0].column[selectedIndexReadOnly2];
		// The vertical picker has two columns; column 1 is read with its own selected index.
		int selectedIndexReadOnly3 = gUIPickerView2.pickerParams[1].selectedIndexReadOnly;
		string text3 = gUIPickerView2.pickerParams[1].column[selectedIndexReadOnly3];
		GUIPickerView gUIPickerView3 = (GUIPickerView)pickerVerticalCountries.GetComponent(typeof(GUIPickerView));
		int selectedIndexReadOnly4 = gUIPickerView3.pickerParams[0].selectedIndexReadOnly;
		string text4 = gUIPickerView3.pickerParams[0].column[selectedIndexReadOnly4];
		// Writes to the GUIText on this same object, so one must be attached.
		guiText.text = " - " + text + " - " + text2 + " - " + text3 + " - " + text4;
	}

	public virtual void Main()
	{
	}
}
