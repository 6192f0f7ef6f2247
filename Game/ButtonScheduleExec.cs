using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickScheduleExec after the click sound.
/// </summary>
public class ButtonScheduleExec : MonoBehaviour {
	public	GameObject	Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		// A Target without the handler ignores the message.
		this.Target.SendMessage("OnClickScheduleExec", SendMessageOptions.DontRequireReceiver);
	}
}
