/*
 * Lets the player step the shared animation speed through 1, 2 and 4, keeping the button sprites
 * in step. The current speed lives in MainGameData.Instance.aniSpeed and a local copy is kept in
 * speed. Start and Init load that value and pick the sprites. OnClick moves to the next step,
 * saves it back and tells Target. ButtonMove slides the button sideways on a looping tween.
 */
using UnityEngine;

public class SpeedControl : MonoBehaviour {	
	public GameObject	Target;
    public UIImageButton button;
    public UISprite buttonBG;
	
	private float speed;
	

	// Use this for initialization
	void Start () {
		speed = MainGameData.Instance.aniSpeed;
		showButton(speed);
		ButtonMove();
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void Init()
	{
		speed = MainGameData.Instance.aniSpeed;
		showButton(speed);
	}
	
	public void showButton(float speed)
	{
		// Sprite names are built from the speed cut to an int, so 2.0 and 2.7 both give the x2
		// sprites. Normal and pressed use variant _0, hover uses _1.
		string buttonStr = PPUtil.NS("ui_common_speed_x{0}_0-hd", (int)speed);
		string overStr = PPUtil.NS("ui_common_speed_x{0}_1-hd", (int)speed);
		
        this.button.normalSprite = buttonStr;
        this.button.hoverSprite = overStr;
        this.button.pressedSprite = buttonStr;
		this.buttonBG.spriteName = buttonStr;
	}	
	
	public void OnClick()
	{
		// Starts at 1, so any speed other than 1, 2 or 4 goes back to 1. For example, 1→2, 2→4,
		// 4→1.
		int s = 1;
		if((int)speed == 1)
			s=2;
		else if((int)speed == 2)
			s=4;
		else if((int)speed == 4)
			s=1;
		
		speed = s;
		
		MainGameData.Instance.aniSpeed = speed;
		showButton(speed);
		
		// Target gets "OnClickSpeed" only after the new speed has been saved, so a handler there
		// reads the updated value.
		Target.SendMessage("OnClickSpeed", SendMessageOptions.DontRequireReceiver);
	}
    
    void ButtonMove ()
    {
        // Moves the button 10 units to the right of where it is now, in local space. The duration
        // is 1/aniSpeed, read on each call, so at speed 2 a pass takes 0.5s. ButtonMove itself is
        // named as the completion callback.
        iTween.MoveTo(button.transform.gameObject,
            iTween.Hash("isLocal", true,
            "easeType", "linear", 
            "time", 1.0f / MainGameData.Instance.aniSpeed, 
            "loopType", "loop", 
            "oncomplete", "ButtonMove", 
            "oncompletetarget", this.gameObject,
            "x", button.transform.localPosition.x + 10.0f));        
    }
}
