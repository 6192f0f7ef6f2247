/*
 * Every frame, reads the selected entry of three GUIPickerView components found on the assigned
 * objects and shows them in this object's guiText. The vertical picker supplies two columns
 * (pickerParams 0 and 1), while the horizontal and countries pickers supply one each, giving four
 * values joined with " - " separators.
 */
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
		GUIPickerView horizontalPicker = (GUIPickerView)pickerHorizontal.GetComponent(typeof(GUIPickerView));
		// The selected index goes straight into column, so it must lie within that column's
		// entries for the lookup to succeed.
		int horizontalIndex = horizontalPicker.pickerParams[0].selectedIndexReadOnly;
		string horizontalText = horizontalPicker.pickerParams[0].column[horizontalIndex];
		GUIPickerView verticalPicker = (GUIPickerView)pickerVertical.GetComponent(typeof(GUIPickerView));
		int verticalIndex = verticalPicker.pickerParams[0].selectedIndexReadOnly;
		string verticalText = verticalPicker.pickerParams[0].column[verticalIndex];
		int verticalSecondIndex = verticalPicker.pickerParams[1].selectedIndexReadOnly;
		string verticalSecondText = verticalPicker.pickerParams[1].column[verticalSecondIndex];
		GUIPickerView countriesPicker = (GUIPickerView)pickerVerticalCountries.GetComponent(typeof(GUIPickerView));
		int countryIndex = countriesPicker.pickerParams[0].selectedIndexReadOnly;
		string countryText = countriesPicker.pickerParams[0].column[countryIndex];
		guiText.text = " - " + horizontalText + " - " + verticalText + " - " + verticalSecondText + " - " + countryText;
	}

	public virtual void Main()
	{
	}
}
