/*
 * Every frame, reads the selected entry of four picker columns and shows them as text. It takes
 * column 0 of the horizontal picker, columns 0 and 1 of the vertical picker and column 0 of the
 * countries picker. It looks each selected index up in its column's strings and writes them on
 * this object's guiText, each one preceded by " - ".
 */
using UnityEngine;

public class PickerSelectionSample : MonoBehaviour {
	public GameObject pickerHorizontal;	
	public GameObject pickerVertical;
	public GameObject pickerVerticalCountries;
	
	void Start () {
		
	}
	
	void Update () {
		// Looked up again on every frame. The selected index is used directly as the position in
		// the column's list of strings.
		GUIPickerView pHorizontal = (GUIPickerView) pickerHorizontal.GetComponent(typeof(GUIPickerView));
		int colH0 = pHorizontal.pickerParams[0].selectedIndexReadOnly;
		string colStrH0 = pHorizontal.pickerParams[0].column[colH0];
		
		GUIPickerView pVertical = (GUIPickerView) pickerVertical.GetComponent(typeof(GUIPickerView));
		int colV0 = pVertical.pickerParams[0].selectedIndexReadOnly;
		string colStrV0 = pVertical.pickerParams[0].column[colV0];
		
		int colV1 = pVertical.pickerParams[1].selectedIndexReadOnly;
		string colStrV1 = pVertical.pickerParams[1].column[colV1];
		
		GUIPickerView pVerticalCountries = (GUIPickerView) pickerVerticalCountries.GetComponent(typeof(GUIPickerView));
		int colC0 = pVerticalCountries.pickerParams[0].selectedIndexReadOnly;
		string colStrC0 = pVerticalCountries.pickerParams[0].column[colC0];
		
		// Needs a GUIText on this same object.
		guiText.text = " - " + colStrH0
					+ " - " + colStrV0
					+ " - " + colStrV1
					+ " - " + colStrC0;
	}
}
