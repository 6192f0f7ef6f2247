// The sample and test scenes' data: what their scenes held that the code needs.
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void SampleData()
		{
			// The picker samples' three pickers and their wheels (the vertical one has two).
			Entry("PickerSelectionSample").Setup(root =>
			{
				PickerSelectionSample sample = root.GetComponent<PickerSelectionSample>();
				Pickers(sample.pickerHorizontal, sample.pickerVertical, sample.pickerVerticalCountries);
			});
			Entry("PickerSelectionSampleJS").Setup(root =>
			{
				PickerSelectionSampleJS sample = root.GetComponent<PickerSelectionSampleJS>();
				Pickers(sample.pickerHorizontal, sample.pickerVertical, sample.pickerVerticalCountries);
			});
		}

		static void Pickers(GameObject horizontal, GameObject vertical, GameObject countries)
		{
			Wheels(horizontal, new[] { "Small", "Medium", "Large" });
			Wheels(vertical, new[] { "Red", "Green", "Blue" }, new[] { "1", "2", "3", "4" });
			Wheels(countries, new[] { "Korea", "Japan", "France" });
		}

		static void Wheels(GameObject picker, params string[][] columns)
		{
			GUIPickerView view = picker.GetComponent<GUIPickerView>();
			view.pickerParams = new GUIPickerView.PickerParam[columns.Length];
			for (int i = 0; i < columns.Length; i++) view.pickerParams[i] = new GUIPickerView.PickerParam { column = columns[i] };
		}
	}
}
