using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickFestival after the click sound.
/// </summary>
public class ButtonFestival : MonoBehaviour {
	public	GameObject	Target;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Press events are received here and dropped; only clicks are relayed.
	/// </summary>
	void OnPress()
	{
	
	}
	void OnClick()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
		this.Target.SendMessage("OnClickFestival", SendMessageOptions.DontRequireReceiver);
	}
}
