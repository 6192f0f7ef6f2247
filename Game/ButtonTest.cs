using UnityEngine;

/// <summary>
/// Any click on this button quits the application.
/// </summary>
public class ButtonTest : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
			Debug.Log("Quit");
		// Application.Quit has no effect in the editor; the log line shows that it ran.
		Application.Quit();
	}
}
