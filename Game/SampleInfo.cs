/*
 * Draws a small immediate-mode GUI panel about iTween on every GUI event, with a button that opens
 * the library's website.
 */
using UnityEngine;

public class SampleInfo : MonoBehaviour {
	void OnGUI () {
		GUILayout.Label("iTween can spin, shake, punch, move, handle audio, fade color and transparency \nand much more with each task needing only one line of code.");
		// The begin and end calls must pair, or the GUI layout throws.
		GUILayout.BeginHorizontal();
		GUILayout.Label("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:");
		if (GUILayout.Button("http://itween.pixelplacement.com")) {
			Application.OpenURL("http://itween.pixelplacement.com");
		}
		GUILayout.EndHorizontal();
	}
}
