/*
 * Forwards a click to a method, named by string, on an owner set earlier by SetButtonInfo.
 */
using UnityEngine;

public class ButtonControl : MonoBehaviour {
	private GameObject mOwner;
	private string	mCallback;

	public void SetButtonInfo(GameObject owner, string callback)
	{
		mOwner = owner;
		mCallback = callback;
	}

	void OnClick()
	{
		mOwner.SendMessage(mCallback, null, SendMessageOptions.DontRequireReceiver);
	}
}
