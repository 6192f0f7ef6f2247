using UnityEngine;

/// <summary>
/// Starts a local move once, then logs through a completion callback.
/// </summary>
public class CallbackMoveSample : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// "oncomplete" names the method as a string, so renaming onTest breaks the callback
		// without any compile error. With "isLocal" true, x=2 is a position relative to the
		// parent.
		iTween.MoveTo(gameObject,iTween.Hash("isLocal",true,"x",2,"delay",0.5,"oncomplete","onTest"));	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Matched by name from the iTween hash above, so keep this exact spelling.
	/// </summary>
	void onTest(){
		Debug.Log("onTest");	
	}
	
}
