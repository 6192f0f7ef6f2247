using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickScheduleCancel after the click sound.
/// </summary>
public class ButtonScheduleCancel : MonoBehaviour {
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
		
		// DontRequireReceiver makes a missing handler on Target a no-op.
		this.Target.SendMessage("OnClickScheduleCancel", SendMessageOptions.DontRequireReceiver);
	}
}
