/*
 * Routes input on an item box to its owner. Presses and drags go to the owner's Market, using the
 * second handlers when the box has a SimpleItemIconBoxControl. Clicks send the box's item tag to
 * the named callback. SetButtonInfo must run first.
 */
using UnityEngine;

public class ItemButtonControl : MonoBehaviour {
	public GameObject mOwner;
	public string	  mCallback;
	private UILabel temp;
	private Market m_market;
	private bool bIsSimple = false;

	public void SetButtonInfo(GameObject owner, string callback)
	{
		mOwner = owner;
		mCallback = callback;
		m_market = owner.GetComponent(typeof(Market)) as Market;
		if(this.gameObject.GetComponent<SimpleItemIconBoxControl>()) {
			bIsSimple = true;
		}
	}

	void OnPress(bool isPressed){
		if(m_market){
			if(bIsSimple) {
				m_market.OnPress2(isPressed);	
			} else {
				m_market.OnPress(isPressed);	
			}
		}
	}

	void OnDrag(Vector2 delta){
		if(m_market){
			if(bIsSimple) {
				m_market.OnDrag2(delta);	
			} else {
				m_market.OnDrag(delta);	
			}
		}
	}

	void OnClick()
	{
		// Each box component present sends its own tag, so a box with several would send several
		// messages.
		if(gameObject.GetComponent<CashItemIconBoxControl>())
		{
			mOwner.SendMessage(mCallback,gameObject.GetComponent<CashItemIconBoxControl>().GetItemtag());
		}
		if(gameObject.GetComponent<ItemIconBoxControl>())
		{
			mOwner.SendMessage(mCallback, gameObject.GetComponent<ItemIconBoxControl>().GetItemtag());
		}
		if(gameObject.GetComponent<SimpleItemIconBoxControl>())
		{
			mOwner.SendMessage(mCallback, gameObject.GetComponent<SimpleItemIconBoxControl>().GetItemtag());
		}
	}
}
