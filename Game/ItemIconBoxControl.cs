/*
 * Fills one market item box from a game item: a ribbon and badge chosen by a background type, the
 * icon, a colored name, and then either effect text or sale price. InitEmpty instead hides every
 * part, and the tag stored with SetItemtag is what ItemButtonControl sends on click.
 */
using UnityEngine;

public class ItemIconBoxControl : MonoBehaviour {
	public UISprite spriteItemIcon;
	public UISprite spriteRibbon;
	public UISprite spriteIHaveUse;
	public UILabel labelItemName;
	public UILabel labelItemInfo;
	public UILabel labelItemPrice;
	 
	private int itemtag;
	
	public void SetItemtag(int index)
	{
		itemtag = index;
	}
	public int GetItemtag()
	{
		return itemtag;
	}

	public void InitEmpty()
	{
		spriteItemIcon.enabled = false;
		spriteRibbon.enabled = false;
		spriteIHaveUse.enabled = false;
		labelItemName.enabled = false;
		labelItemInfo.enabled = false;
		labelItemPrice.enabled = false;
	}
	
	public void Init(CGameItem gameItem, int itemBGType, Color textColor, bool showEffect, bool showPrice)
	{
		// Type 0 hides the ribbon, 2 and 3 pick the have and use ribbons, and any other value the
		// plain one.
		if(itemBGType != 0)
		{
			if(itemBGType == 2)
			{
				spriteRibbon.spriteName = "ui_item_ribbon_have";
			}
			else if(itemBGType == 3)
			{
				spriteRibbon.spriteName = "ui_item_ribbon_use";
			}
			else
			{
				spriteRibbon.spriteName = "ui_item_ribbon";
			}
			
			spriteRibbon.MakePixelPerfect();
		}
		else
		{
			spriteRibbon.enabled = false;
		}
			
		
		spriteItemIcon.spriteName = string.Format("{0:d2}",gameItem.itemIconIndex);
		spriteItemIcon.MakePixelPerfect();
		// Only types 2 and 3 show the badge, and all others hide it.
		if(itemBGType == 2 || itemBGType == 3)
		{
			if(itemBGType == 2)
			{
				spriteIHaveUse.spriteName = "ui_item_noti_have";
			}
			else
			{
				spriteIHaveUse.spriteName = "ui_item_noti_use";
			}
			
			spriteIHaveUse.MakePixelPerfect();
		}
		else
		{
			spriteIHaveUse.enabled = false;
		}
		
		// Item indexes 112 to 118 take names from fixed localization keys instead of the item's
		// own name.
		if(gameItem.itemIndex == 112 || gameItem.itemIndex == 113)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("고귀한 루비") , textColor) ;
		else if(gameItem.itemIndex == 114)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("시간의되돌림") , textColor);
		else if(gameItem.itemIndex == 115)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("매직터치(스트레스)") , textColor);
		else if(gameItem.itemIndex == 116)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("매직터치(비만탈출)") , textColor);
		else if(gameItem.itemIndex == 117)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("매직터치(회초리)") , textColor);
		else if(gameItem.itemIndex == 118)
			labelItemName.text = PPUtil.AddUILabelColorString( PPUtil.NSLocalizedString ("매직터치(쓰다듬기)") , textColor);
		else
			labelItemName.text = PPUtil.AddUILabelColorString( gameItem.itemName,textColor);
		
		// Scaling is based on the length of gameItem.itemName.
		labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleX(labelItemName.transform.localScale,gameItem.itemName.Length);
		
		// Effect text takes priority over price, and with both flags false neither label is hidden
		// or updated here.
		if(showEffect == true)
		{
			string str = PPItemMgr.GetItemEffectString(gameItem.itemIndex,true);
			labelItemInfo.text = PPUtil.AddUILabelColorString(str,textColor);
			labelItemPrice.enabled = false;			
			labelItemInfo.transform.localScale = PPUtil.SetUILabelTextScaleX_ItemEffect(labelItemInfo.transform.localScale,str.Length);
		}
		else if(showPrice == true )
		{						
			// The shown price is the item's gold cost passed through the market sale setting.
			int price = PPUtil.GetMarketItemPrice(gameItem.itemGold , MainGameData.Instance.marketSale);			
			labelItemPrice.text = ""+ PPUtil.ChangMoney(price.ToString());
			labelItemInfo.enabled = false;						
		}
	}
}
