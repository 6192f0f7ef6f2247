/*
 * Makes one market tab button. Clicking it while the target Market is not moving asks the target
 * to reset paging and build the item lists for this tab's PPMarketMenuIndex. When MainGameData
 * marks the market mode, it logs an analytics event first. The button then registers itself as the
 * market's current button and starts a pulsing scale loop with swapped sprites. StopAction ends
 * the pulse and picks which sprite pair to show.
 */
using UnityEngine;

public class UIMarketEvent : MonoBehaviour {
	public GameObject target;
	public PPMarketMenuIndex eCurrent;
	
	private Market m_market;
	private UIImageButton button;
	private string pressedSprite;
	private string normalSprite;
	
	// Use this for initialization
	void Start () {
		// Caches the button's original sprite names so the swaps in StartAction and StopAction can
		// restore the normal look; those calls rely on Start having run.
		m_market = target.GetComponent<Market>();
		button = GetComponent<UIImageButton>();
		pressedSprite = button.pressedSprite;
		normalSprite = button.normalSprite;
	}
	
	public void Init_ActionButton()
	{
		m_market.SetBeforeButton(this);
		StartAction();
	}
		
	/// <summary>
	/// The button becomes current and pulses even while the market is moving; only the item rebuild
	/// is skipped then.
	/// </summary>
	void OnClick() 
	{
		if (target != null) 
		{
			if(MainGameData.Instance.bIsMarket)
			{
				if (m_market.isMoving == false && m_market.isMoving2 == false) 
				{
					switch (eCurrent)
					{
						case PPMarketMenuIndex.Funiture:
							PPFlurryAnalytics.LogMarket("GOLBAL","SHOPFURNITUREOPEN");
							break;
						case PPMarketMenuIndex.Cloth:
							PPFlurryAnalytics.LogMarket("GOLBAL","SHOPCLOTHOPEN");
							break;
						case PPMarketMenuIndex.Gear:
							PPFlurryAnalytics.LogMarket("GOLBAL","SHOPGEAROPEN");
							break;
						case PPMarketMenuIndex.Cash:
							PPFlurryAnalytics.LogMarket("GOLBAL","SHOPCASHOPEN");
							break;
					}
					
					target.SendMessage("InitPageIndex", SendMessageOptions.DontRequireReceiver);
					target.SendMessage("CreateMarketItem", (int)eCurrent, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("CreateHaveItem", (int)eCurrent, SendMessageOptions.DontRequireReceiver);
				}
			}
			else
			{
				if (m_market.isMoving == false && m_market.isMoving2 == false) 
				{	
					target.SendMessage("InitPageIndex", SendMessageOptions.DontRequireReceiver);
					target.SendMessage("CreateMarketItem", (int)eCurrent, SendMessageOptions.DontRequireReceiver);
					target.SendMessage("CreateHaveItem", (int)eCurrent, SendMessageOptions.DontRequireReceiver);
				}
			}
			
			m_market.ClearbeforeBtn();
			m_market.SetBeforeButton(this);
			
			StartAction();
		}
	}
	
	/// <summary>
	/// Swapping the two names makes the pressed image the resting look while this tab is selected.
	/// </summary>
	public void StartAction()
	{
		UIImageButton btnImage = GetComponent< UIImageButton>();
		btnImage.normalSprite = pressedSprite;
		btnImage.pressedSprite = normalSprite;
		
		GetComponentInChildren<UISprite>().spriteName = pressedSprite;
		
		Action1();
	}
	
	public void StopAction(bool showDisable)
	{
		iTween.Stop(gameObject);
		transform.localScale = new Vector3(1,1,1);
		
		UIImageButton btnImage = GetComponent< UIImageButton>();
		if( showDisable == true)
		{
			btnImage.normalSprite = pressedSprite;
			btnImage.pressedSprite = normalSprite;
			
			GetComponentInChildren<UISprite>().spriteName = pressedSprite;
		}
		else
		{
			btnImage.normalSprite = normalSprite;
			btnImage.pressedSprite = pressedSprite;
			
			GetComponentInChildren<UISprite>().spriteName = normalSprite;
		}
	}
	
	/// <summary>
	/// Action1 and Action2 call each other through oncomplete, scaling to 1.2 and back to 1 every
	/// half second until iTween.Stop ends the cycle.
	/// </summary>
	public void Action1()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("isLocal", true, "x", 1.2f, "y", 1.2f, "time", 0.5f, "easeType","linear", "oncomplete", "Action2"));
	}
	
	public void Action2()
	{
		iTween.ScaleTo(gameObject, iTween.Hash("isLocal", true, "x", 1f, "y", 1f, "time", 0.5f, "easeType","linear", "oncomplete", "Action1"));
	}
}
