using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickMakeSchedule after the click sound.
/// </summary>
public class ButtonMakeSchedule : MonoBehaviour {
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
		
		// A Target without the handler is ignored rather than raising an error.
		this.Target.SendMessage("OnClickMakeSchedule", SendMessageOptions.DontRequireReceiver);
	}
}
