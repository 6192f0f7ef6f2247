using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickCalendarIcon; this one plays no click sound.
/// </summary>
public class ButtonCalendarIcon : MonoBehaviour {
	public	GameObject	Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		Debug.Log("Calendar Icon Click");
		// A Target lacking the handler is ignored rather than logging an error.
		this.Target.SendMessage("OnClickCalendarIcon", SendMessageOptions.DontRequireReceiver);
		
	}
}
