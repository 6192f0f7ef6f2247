/*
 * When clicked, plays the click sound and then passes the click on to Target.
 */
using UnityEngine;

public class SpeedButton : MonoBehaviour {
	public GameObject Target;

	void Start () {
	}
	
	void Update () {
	
    }
    
    void OnClick() {
        PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);    
        // Sends "OnClick" to Target. DontRequireReceiver means nothing is raised if nothing on
        // Target handles it.
        Target.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
    }
}
