using UnityEngine;

/// <summary>
/// Relays a click to Target as OnClickClose after the click sound.
/// </summary>
public class ButtonClose : MonoBehaviour {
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
		
		// DontRequireReceiver lets any Target be wired without the handler existing.
		this.Target.SendMessage("OnClickClose", SendMessageOptions.DontRequireReceiver);
	}
}
