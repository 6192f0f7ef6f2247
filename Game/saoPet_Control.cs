/*
 * Forwards touch input on this child object to the Pet_Control script on its parent: a press
 * starts or ends a pet touch and a drag passes its delta on.
 */
using UnityEngine;

public class saoPet_Control : MonoBehaviour
{
	private GameObject mPet;
	private Pet_Control mPetControlScript;

//---------------------------------------------------------------------------
/// Init
//---------------------------------------------------------------------------

	void Awake() {
		// Needs a parent object that carries a Pet_Control component.
		mPet = gameObject.transform.parent.gameObject;
		mPetControlScript = mPet.GetComponent<Pet_Control>();
	}

//---------------------------------------------------------------------------
/// Collider
//---------------------------------------------------------------------------	
	
	private void OnPress(bool isPressed) {
		// True marks the start of a press and false its release.
		if( isPressed ) {
			mPetControlScript.DoPetTouchBegin();
		}	
		else {
			mPetControlScript.DoPetTouchEnd();
		}
	} // OnPress(bool isPressed)
	
	private void OnDrag(Vector2 delta) { 
		mPetControlScript.DoPetTouchMove(delta);
	} // OnDrag(Vector2 delta)
	
} // public class saoPet_Control : MonoBehaviour
