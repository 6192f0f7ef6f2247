using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickArena, playing the click sound first.
/// </summary>
public class ButtonArena : MonoBehaviour {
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
		
		// DontRequireReceiver makes a Target without the handler a silent no-op.
		this.Target.SendMessage("OnClickArena", SendMessageOptions.DontRequireReceiver);
	}
}
