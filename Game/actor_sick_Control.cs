/*
 * Places this sprite according to the actor's equipped items when it wakes, and points its
 * exSprite at the object named "Camera".
 */
using UnityEngine;

public class actor_sick_Control : MonoBehaviour {

	// Use this for initialization
	void Awake () {		
		GetComponent<exSprite>().renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
	
		PPActor actor = MainGameData.Instance.actor;
		
		bool bIsValid = false;
		
		int x=0;
		int y=0;
		// Items are checked in order 11, 42, 69, 79, 100 and the first equipped one wins; with
		// none equipped the position is left as it is, and z is kept either way.
		if(actor.IsEquipedItem(11) == true) {	// 보호대
			bIsValid = true;
			x = -278;
			y = 132;
		} else if(actor.IsEquipedItem(42) == true) { //솜통마개
			bIsValid = true;
			x = -278;
			y = 132;

		} else if(actor.IsEquipedItem(69) == true) { //청력보호기
			bIsValid = true;
			x = -278;
			y = 112;

		} else if(actor.IsEquipedItem(79) == true) { //인공와우
			bIsValid = true;
			x = -278;
			y = 112;
			
		} else if(actor.IsEquipedItem(100) == true) { //보청기 
			bIsValid = true;
			x = -278;
			y = 72;
		
		}
		
		if(bIsValid == true) {
			transform.localPosition = new Vector3(x, y,transform.localPosition.z);
		}
	}
}
