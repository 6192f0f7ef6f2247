/*
 * Fills one cash-shop item box from a game item and a price table. Init branches on the item index
 * to choose an icon sprite, often from the cash atlas. It also chooses a name: a fixed localized
 * key, or the name of another entry in MainGameData's item array. It then scales the name, colors
 * it black, and shows column 1 of the table row as the price. Column 2 of that row supplies a gold
 * amount that appears in some names. The stored tag is what ItemButtonControl sends when the box
 * is clicked.
 */
using UnityEngine;

public class CashItemIconBoxControl : MonoBehaviour {
	public UIAtlas CashAtlas;
	public UISprite spriteItemIcon;
	public UISprite spriteRibbon;
	public UILabel labelItemName;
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
		labelItemName.enabled = false;
		labelItemPrice.enabled = false;
	}
	
	/// <summary>
	/// cashArray is indexed by item index, so it needs a row for every index passed in and at least
	/// three columns.
	/// </summary>
	public void Init(CGameItem gameItem, Color textColor , double[,] cashArray)
	{
		int index = gameItem.itemIndex;
		// Indexes 6 to 8 share icon 58 in the sprite's current atlas and differ only in name key.
		if(index == 6)
		{
			labelItemName.text = PPUtil.NSLocalizedString("시간의모래바퀴");
			spriteItemIcon.spriteName = string.Format("{0:d2}",58);
		}
		else 	if(index == 7)
		{
			labelItemName.text = PPUtil.NSLocalizedString("시간의모래바퀴*2");
			spriteItemIcon.spriteName = string.Format("{0:d2}",58);
		}
		else 	if(index == 8)
		{
			labelItemName.text = PPUtil.NSLocalizedString("시간의모래바퀴*3");
			spriteItemIcon.spriteName = string.Format("{0:d2}",58);
		}
		else 	if(index == 9 || index ==  15||index == 18)
		{
			// Index 18 reuses the cash icon of 15 and adds its column-2 gold amount to the name.
			if(index ==  18)
			{
				spriteItemIcon.atlas = CashAtlas;
				spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",15);
			}
			else
			{
				spriteItemIcon.atlas = CashAtlas;
				spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",index);
			}
			
			if(index == 9)
			{
				labelItemName.text = PPUtil.NSLocalizedString("크리스마스 세트");
			}
			else if(index == 15)
			{
				labelItemName.text = PPUtil.NSLocalizedString("한옥 세트");
			}
			
			else if(index == 18)
			{
				labelItemName.text = string.Format(PPUtil.NSLocalizedString("한옥 세트 + {0:d3}G"),(int)cashArray[index,2]);
			}
		}
		else	if(index == 12 || index == 13 || index == 14 ||index == 21 || index == 22 || index == 23|| index == 16|| index == 17||index == 19||index == 20)
		{
			// Pairs of cash indexes map to the same gameItemArray entry, for example 12 and 21
			// both to 91, and that entry supplies icon and name.
			int nTempIndex = 0 ;
			if(index == 12)
				nTempIndex = 91 ;
			else	if(index == 13)
				nTempIndex = 92 ;
			else	if(index == 14)
				nTempIndex = 93 ;	
			else	if(index == 21)
				nTempIndex = 91 ;
			else	if(index == 22)
				nTempIndex = 92 ;	
			else	if(index == 23)
				nTempIndex = 93 ;	
			else	if(index == 16)
				nTempIndex = 95 ;
			else	if(index == 17)
				nTempIndex = 96 ;
			else	if(index == 19)
				nTempIndex = 95 ;
			else	if(index == 20)
				nTempIndex = 96 ;	
			
			
			CGameItem tempGameItem = (CGameItem)MainGameData.Instance.gameItemArray[nTempIndex] ;
			Debug.Log(tempGameItem.itemName);
			spriteItemIcon.spriteName = string.Format("{0:d2}",tempGameItem.itemIconIndex);
			labelItemName.text = tempGameItem.itemName;
			
			// If column 2 holds 500, the name becomes the item name followed by +500G.
			if(cashArray[index,2] !=0)
			{
				labelItemName.text = string.Format(PPUtil.NSLocalizedString("{0}+{1}G"),tempGameItem.itemName , (int)cashArray[index,2]);					
			}
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleX(labelItemName.transform.localScale,labelItemName.text.Length);			
		}
		else	if(index == 26 || index == 43)
		{
			labelItemName.text = PPUtil.NSLocalizedString("시간의 되돌림");
			
			// Both 26 and 43 show cash icon 26.
			int nIndex = 26 ;	
			spriteItemIcon.atlas = CashAtlas;
			spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",nIndex);			
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleCustom(labelItemName.transform.localScale , 0.9f);
		}
		else	if(index == 30 || index == 35 || index == 47 || index == 52)
		{
			string strName ="";
			if(index == 30 || index == 47)
				strName = PPUtil.NSLocalizedString("다이아 세트");
			else if(index == 35 || index == 52)
			{
				strName = PPUtil.NSLocalizedString("고귀한 세트");				
			}
			
			 int nIndex = 0 ;
			// 47 and 52 reuse the icons of 30 and 35.
			switch(index)
			{
			case 30:
			case 47:
				nIndex = 30 ;
				break ;
			case 35:
			case 52:
				nIndex = 35 ;
				break ;
			default:
				break;
		}	
		spriteItemIcon.atlas = CashAtlas;
		spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",nIndex);
			
			labelItemName.text = string.Format("{0}",strName);
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleCustom(labelItemName.transform.localScale , 0.9f);
		}
		else	if(index == 31||index == 32||index == 33||index == 34 ||index == 48||index == 49||index == 50||index == 51)
		{
			int nIndex =0;
			// 31 and 48 keep their own icons, while 49, 50 and 51 reuse 32, 33 and 34.
			switch(index)
			{
				case 31:
					nIndex = 31 ;
					break ;
				case 48:
					nIndex = 48 ;
					break ;					
				case 32:
				case 49:
					nIndex =32 ;
					break ;
				case 33:
				case 50:

					nIndex = 33 ;
					break ;
				case 34:
				case 51:

					nIndex = 34 ;
					break ;
				default:
					break;
			}
		spriteItemIcon.atlas = CashAtlas;
		spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",nIndex);
			
			labelItemName.text = PPUtil.NSLocalizedString("고귀한 루비");
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleCustom(labelItemName.transform.localScale , 0.9f);
		}
		else	if(index == 36 || index == 37 || index == 38 || index == 39 || index == 53|| index == 54 || index == 55 || index == 56 )
		{
			// Each pair selects a shared cash icon and a gameItemArray entry whose name is shown.
			int nGpIndex = 0 ;
			int nIndex = 0 ;
			switch(index)
			{
				case 36:
				case 53:
					nIndex = 36 ;
					nGpIndex = 0 ;
					break ;
				case 37:
				case 54:
					nIndex = 37 ;	
					nGpIndex = 1 ;
					break ;
					case 38:
				case 55:
					nIndex = 38 ;
					nGpIndex = 55 ;
					break ;
				case 39:
				case 56:
					nIndex = 39 ;
					nGpIndex = 56 ;
					break ;
				default:
					break;
			}
		spriteItemIcon.atlas = CashAtlas;
		spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",nIndex);
			CGameItem tempGameItem = (CGameItem)MainGameData.Instance.gameItemArray[nGpIndex] ;
			Debug.Log(tempGameItem.itemName);
			labelItemName.text = tempGameItem.itemName;

			labelItemName.text = string.Format("{0}",tempGameItem.itemName);
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleCustom(labelItemName.transform.localScale , 0.9f);		}
		else	if(index == 40||index == 57)
		{
			// 40 and 57 share icon 40 and one name key.
			string strTemp = PPUtil.NSLocalizedString("기능성 세트");		
			int nIndex = 40 ;	
		spriteItemIcon.atlas = CashAtlas;
		spriteItemIcon.spriteName = string.Format("ui_item_icon_cash_{0:d2}",nIndex);
			labelItemName.text = string.Format("{0}",strTemp);
			labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleCustom(labelItemName.transform.localScale , 0.9f);
		}
		
		else
		{
			// Remaining indexes use the cash atlas, mostly with their own index as icon number,
			// while the listed pairs share icons 0, 4 or 10.
			spriteItemIcon.atlas = CashAtlas;
			
			if ( index == 24 || index ==41)
			{
				spriteItemIcon.spriteName = string.Format(PPUtil.NSLocalizedString("ui_item_icon_cash_{0:d2}"),0);
			}
			else if ( index == 25 || index ==42)
			{
				spriteItemIcon.spriteName = string.Format(PPUtil.NSLocalizedString("ui_item_icon_cash_{0:d2}"),4);
			}
			else if ( index == 27 || index ==44)
			{
				spriteItemIcon.spriteName = string.Format(PPUtil.NSLocalizedString("ui_item_icon_cash_{0:d2}"),10);
			}
			else if ( index == 29 || index ==46)
			{
				spriteItemIcon.spriteName = string.Format(PPUtil.NSLocalizedString("ui_item_icon_cash_{0:d2}"),10);
			}
			else
			{
				spriteItemIcon.spriteName = string.Format(PPUtil.NSLocalizedString("ui_item_icon_cash_{0:d2}"),index);
			}
			
			
			
			// The name defaults to the column-2 gold amount formatted by ChangMoney with a G
			// suffix, and index 11 replaces it with a fixed name key.
			string priceString = PPUtil.NS("{0}",new object[1]{cashArray[index,2]});
			
			labelItemName.text = string.Format("{0} G" , PPUtil.ChangMoney(priceString));
			if(index == 11)
			{
				labelItemName.text = PPUtil.NSLocalizedString("다이아 세트");
			}
		}

	
		
		// Runs for every branch once the name is final, scaling by its length before the color
		// markup is added.
		labelItemName.transform.localScale = PPUtil.SetUILabelTextScaleX(labelItemName.transform.localScale,labelItemName.text.Length);
		
		labelItemName.text = PPUtil.AddUILabelColorString(labelItemName.text,Color.black);

		// Column 1 of the row is the price shown in the price label.
		string priceString1 =  PPUtil.NS("{0}",new object[1]{cashArray[index,1]});
		
		labelItemPrice.text = string.Format(PPUtil.NSLocalizedString("{0};"),PPUtil.ChangMoney(priceString1 ));
		labelItemPrice.transform.localScale = PPUtil.SetUILabelTextScaleX(labelItemPrice.transform.localScale,labelItemPrice.text.Length);
		
		// Resizes the icon to its sprite's native pixel size after sprite and atlas are set.
		spriteItemIcon.MakePixelPerfect();
		
	}
}
