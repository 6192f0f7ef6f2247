/*
 * Builds and pages a two-row item screen that works in two modes, chosen by
 * MainGameData.Instance.bIsMarket. In market mode the top row shows a fixed catalogue list for the
 * current tab and the bottom row shows owned items. Otherwise the top row shows owned items and
 * the bottom row shows equipped ones. Each row is a freshly created "Gird" object with a UIGrid,
 * filled with icon prefabs for the current slice of its list and laid out once. Swipes or Next/Pre
 * calls move the slice and slide a new grid in over the old one. Icon clicks go to
 * MarketMessageControl, and the buy, sell, equip and unequip callbacks rebuild both rows for the
 * same tab.
 */
using UnityEngine;
using System.Collections;
using System;

public class Market : MonoBehaviour {
	
	public UISprite seasonSprite;
	public GameObject UIGirdRoot;
	public GameObject UIGirdRoot_HaveItem;
	
	public GameObject itemIcon;
	public GameObject cashItemIcon;
	public GameObject simpleItemIcon;
	
	/// <summary>
	/// Catalogue list picked for the current tab in market mode; each entry indexes
	/// MainGameData.Instance.gameItemArray, and its Length bounds top-row paging in
	/// CreateMarketItem, NextItem and PreItem.
	/// </summary>
	private int[] itemIndexArray;
	/// <summary>
	/// Tab as an int cast of PPMarketMenuIndex, set by the fill methods and read back by the
	/// callbacks and page moves to rebuild the same tab.
	/// </summary>
	private int currentMenuIndex = 0;
	
	public GameObject GirdRoot;
	public UISprite MarketInvenSprite;
	public UISprite MarketHasSprite;
	public GameObject CashButton;
	/// <summary>
	/// Start offset into the top-row list, counted in items rather than pages; it moves in steps of
	/// nItemSize.
	/// </summary>
	public int currentItemPage;
	public int currentInvenPage;
	/// <summary>
	/// Exclusive end of the top row's visible slice, clamped to the list length; max reaching the
	/// length is what hides the next arrow and stops NextItem.
	/// </summary>
	private int max;
	/// <summary>
	/// Exclusive end of the bottom row's visible slice, the counterpart of max for invenList.
	/// </summary>
	public int InvenPageMax = 0;
	/// <summary>
	/// CurrentObject and CurrentObject2 hold the live grids; the oldCurrentObjec fields hold the
	/// outgoing grid during a slide until deleteCard or deleteCard2 destroys it.
	/// </summary>
	private GameObject CurrentObject;
	private GameObject oldCurrentObjec;
	private GameObject CurrentObject2;
	private GameObject oldCurrentObjec2;
	public GameObject HaveColldier;
	
	/// <summary>
	/// Set through SetBeforeButton; ClearbeforeBtn dereferences it, so it must be set first.
	/// </summary>
	private UIMarketEvent beforeBtn;

	bool bshow_market_next;
	bool bshow_market_prev;
	
	bool bshow_mypage_next;
	bool bshow_mypage_prev;
	
	public UISprite market_next;
	public UISprite market_prev;
	
	public UISprite mypage_next;
	public UISprite mypage_prev;
	
	private UIMarketEvent FunitureBtn;
	public void SetBeforeButton(UIMarketEvent eventBtn){
		beforeBtn = eventBtn;
	}
	public void ClearbeforeBtn(){
		beforeBtn.StopAction(false);
	}
	
	/// <summary>
	/// Display order of the furniture catalogue, as gameItemArray indices. Its 69 entries give
	/// top-row offsets 0, 12, … 60, and the last page holds 9 icons.
	/// </summary>
	private int[] marketItemListFuniture = {
		88,89,90,91,
		127,128,92,129,
		130,93,131,132,
		97,98,99,100,
		101,103,
		104,105,
		106,107,108,
		109,110,111,
		76,77,78,
		79,80,81,
		82,83,84,85,
		86,87,
		22,9,15,
		13,14,10,
		41,11,42,
		24,50,49,
		23,51,52,
		53,12,54,
		57,20,47,
		19,46,18,
		45,44,16,
		43,17,21,
		48
	};
		

	
	/// <summary>
	/// 13 entries, so the cloth tab has two pages of 12 and 1.
	/// </summary>
	private int[] marketItemListCloth = {
		2,3,4,
		5,6,7,
		8,121,138,
		139,135,136,
		137	
	};
	
	/// <summary>
	/// 24 entries, which is exactly two pages; in the actor's birth month 59 and 60 may be
	/// appended, giving 26 and a third page of 2.
	/// </summary>
	private int[] marketItemListGear = {
		114,115,116,
		117,118,112,
		113,25,26,
		27,28,29,
		30,31,32,
		33,34,35,
		36,37,38,
		39,40,58
	};

	/// <summary>
	/// Table handed whole to CashItemIconBoxControl.Init and MarketMessageControl.Init; the first
	/// column of each row equals its row number, and the other columns are read there.
	/// </summary>
	private double[,] cashItemArray = {
		{0,	99,         10000},
		{1,	199,        22000},
		{2, 299,        36000},
		{3,	399,        52000},
		{4,	499,        70000},
		{5,	599,        90000},
		{6,	99,         0},
		{7,	199,        0},
		{8,	299,        0},
		{9,	199,        0},
		{10,999,        190000},
		{11,999,        160000},
		{12,199,        0},
		{13,299,        0},
		{14,399,        0},
		{15,299,        0},
		{16,399,        0},
		{17,399,        0},
		{18,399,        15000},
		{19,499,        15000},
		{20,499,        15000},
		{21,299,        15000},
		{22,399,        15000},
		{23,799,        90000},
		{24,990,        10000},
		{25,4900,       70000},
		{26,5000,       0},
		{27,9900,       190000},
		{28,9900,       190000},
		{29,50000,      1200000},
		{30,50000,      1200000},
		{31,500,        0},
		{32,5000,       0},
		{33,10000,      0},
		{34,20000,      0},
		{35,10000,      50000},
		{36,4000,       0},
		{37,3300,       0},
		{38,3300,       0},
		{39,3300,       0},
		{40,8000,       0},
		{41,99,         8200},
		{42,450,        49000},
		{43,450,        0},
		{44,900,        133000},
		{45,900,        190000},
		{46,4300,       840000},
		{47,4300,       840000},
		{48,99,         0},
		{49,450,        0},
		{50,800,        0},
		{51,1600,       0},
		{52,800,        50000},
		{53,350,        0},
		{54,350,        0},
		{55,350,        0},
		{56,350,        0},
		{57,600,        0}
	};

	/// <summary>
	/// Cash-tab lists, one per store provider, picked by MainGameData.Instance.mMaketProvider;
	/// entries index gameItemArray and become icon tags. This one has 22 entries, so two pages of
	/// 12 and 10.
	/// </summary>
	private int[] marketItemListCashIOSApple = {
		10,5,23,15,
		17,20,14,18,
		0, 1, 2, 3,
		4,19,21,22,
		11,16,12,13,
		9, 6
	};

	private int[] marketItemListCashAndroidTStoreSK = {
		29,30,33,35,
		34,27,32,25,
		24,31
	};
	
	private int[] marketItemListCashAndroidGoogle = {
		29,30,33,35,
		34,27,32,25,
		24,31
	};
	
	private int[] marketItemListCashAndroidGoogleJapan = {
		46,47,50,52,
		51,44,49,42,
		41,48
	};
	 
	private int[] marketItemListCashAndroidPmangPlus = {
		24,25,29,30,
		27,31,32,34,
		33,35,26,36,
		37,38,39,40
	};

	private int[] marketItemListCashAndroidOllehKT = {
		24,25,29,30,
		27,31,32,34,
		33,35,26,36,
		37,38,39,40,
	};
	
	private int[] marketItemListCashAndroidUPlusLG = {
		24,25,29,30,
		27,31,32,34,
		33,35,26,36,
		37,38,39,40,
	};
	
	/// <summary>
	/// itemList holds CGameItem objects for the inventory-mode top row.
	/// </summary>
	ArrayList itemList = new ArrayList();
	/// <summary>
	/// invenList holds positions in ownGameItemArray in market mode but CGameItem objects in
	/// inventory mode, so its elements are cast differently in each branch.
	/// </summary>
	ArrayList invenList = new ArrayList();
	/// <summary>
	/// Scratch list used only to build the extended gear list.
	/// </summary>
	ArrayList tempList = new ArrayList();
	
	/// <summary>
	/// Shared by both drag handlers as the current touch position.
	/// </summary>
	private Vector2 location = Vector2.zero;
	/// <summary>
	/// Press position that drags are measured from; deleteCard resets it to zero.
	/// </summary>
	private Vector2 s_lastTouchPt = Vector2.zero;
	private Vector2 s_lastTouchPt2 = Vector2.zero;
	/// <summary>
	/// True while no press is active, which makes OnDrag ignore input; the page moves set it back
	/// to true, so one press turns at most one page.
	/// </summary>
	public bool bIsTouchRelease = true;
	public bool bIsTouchRelease2 = true;
	
	/// <summary>
	/// 12 icons fill three lines of the top grid's 4 per line; 6 fill one line of the bottom grid.
	/// </summary>
	private static int nItemSize = 12;
	private static int nInvenSize = 6;
	
	private UIMarketEvent ClothBtn;
	private UIMarketEvent GearBtn;
	private UIMarketEvent CashBtn;
    MarketMessageControl message;
	
	/// <summary>
	/// True while a slide tween runs; it blocks CreateMarketItem and NextItem/PreItem until
	/// deleteCard clears it (isMoving2 does the same for the bottom row).
	/// </summary>
	public bool isMoving;
	public bool isMoving2;
	/// <summary>
	/// 0 means no move, 1 next and 2 previous; CreateMarketItem reads it to choose the side where
	/// the new grid starts.
	/// </summary>
	private int dir;
	private int dir2;
	
	// Use this for initialization
	void Start () {
		// The message controller must sit on the same GameObject, because ItemClick and every
		// callback use it.
		message = gameObject.GetComponent<MarketMessageControl>();
		
		PPUtil.AddPanelTopLayer(gameObject);
		PPUtil.AddPanelBottomLayer(gameObject);
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		
		// Presses and drags on the owned-items collider drive the bottom row's paging through
		// OnPress2 and OnDrag2.
		UIEventListener.Get(HaveColldier).onPress = OnPressHaveItemCollider;	
		UIEventListener.Get(HaveColldier).onDrag = OnDragHaveItemCollider;
		
		// Looked up by name, so the scene must contain objects with exactly these names.
		FunitureBtn = GameObject.Find("Funiture Button").GetComponent<UIMarketEvent>();
		GearBtn = GameObject.Find("Gear Button").GetComponent<UIMarketEvent>();
		
		// Market mode shows the market/has labels and the cash button; inventory mode shows
		// inven/using labels and hides the cash button.
		if(MainGameData.Instance.bIsMarket)
		{
			MarketInvenSprite.spriteName = "bg_item_label_market";
			MarketInvenSprite.MakePixelPerfect();
			MarketHasSprite.spriteName = "bg_item_label_has";
			MarketHasSprite.MakePixelPerfect();
			CashButton.SetActiveRecursively(true);
		}
		else
		{
			MarketInvenSprite.spriteName = "bg_item_label_inven";
			MarketInvenSprite.MakePixelPerfect();
			MarketHasSprite.spriteName = "bg_item_label_using";
			MarketHasSprite.MakePixelPerfect();
			CashButton.SetActiveRecursively(false);
		}
		
		if(MainGameData.Instance.bIsMarket)
		{
			PPFlurryAnalytics.LogMarket("GOLBAL","SHOPOPEN");
			
			// Opening from that path starts on the Gear tab instead of furniture.
			if(MainGameData.Instance.isMarketOpenFromMagicTouch)
			{
				PPFlurryAnalytics.LogMarket("GOLBAL","SHOPGEAROPEN");
				CreateMarketItem(PPMarketMenuIndex.Gear);
				CreateHaveItem(PPMarketMenuIndex.Gear);
			}
			else
			{
				PPFlurryAnalytics.LogMarket("GOLBAL","SHOPFURNITUREOPEN");
				CreateMarketItem(PPMarketMenuIndex.Funiture);
				CreateHaveItem(PPMarketMenuIndex.Funiture);
			}
			MainGameData.Instance.tutorialMgr.showTutorialWithScene(this , ePP_TUTORIAL_INDEX.MARKET);
			
		}
		else
		{
			CreateMarketItem(PPMarketMenuIndex.Funiture);
			CreateHaveItem(PPMarketMenuIndex.Funiture);
			MainGameData.Instance.tutorialMgr.showTutorialWithScene(this , ePP_TUTORIAL_INDEX.INVEN);
		}
		
		// currentMenuIndex was just set by the fill call above; values other than 0 and 2
		// initialise neither button.
		if(currentMenuIndex == 0)
		FunitureBtn.Init_ActionButton();
		
		else if (currentMenuIndex == 2)
		GearBtn.Init_ActionButton();
		
	}
	//Have 충돌체
	private void OnPressHaveItemCollider(GameObject go, bool isPress){
		OnPress2(isPress);
	}
	//Have 충돌체
	private void OnDragHaveItemCollider(GameObject go, Vector2 drag){
		OnDrag2(drag);
	}
	
	/// <summary>
	/// Inventory-mode top row: keeps owned items that match the tab (matching itemType for
	/// Furniture and Cloth, anything except those two types for Gear, no type filter for other
	/// tabs), skips null entries, then creates icons for the slice from currentItemPage to max.
	/// </summary>
	private void addSlideMenusForInvenWithInvenMenuIndex_item(PPMarketMenuIndex menuIndex)
	{	
		currentMenuIndex = (int)menuIndex;
		
		itemList.Clear();
		CGameItem gameItem = null;
		
		foreach(int mapIndex in MainGameData.Instance.actor.ownGameItemArray)
		{
			gameItem = (CGameItem)MainGameData.Instance.gameItemArray[mapIndex];
			
			
			if(gameItem != null)
			{
				if(menuIndex == PPMarketMenuIndex.Funiture)
				{
					if(gameItem.itemType != (int)ePPItemType.Furniture)
					{
						continue;
					}
				}
				else if(menuIndex == PPMarketMenuIndex.Cloth)
				{
					if(gameItem.itemType != (int)ePPItemType.Cloth)
					{
						continue;
					}
				}
				else if(menuIndex == PPMarketMenuIndex.Gear)
				{
					if(gameItem.itemType == (int)ePPItemType.Furniture || gameItem.itemType == (int)ePPItemType.Cloth)
					{
						continue;
					}
				}
				
			}
			else
			{
				continue;
			}
			itemList.Add(gameItem);
		}
		
		// For example, with 15 matching items and currentItemPage 12, max = clamp(24, 0, 15) = 15,
		// so 3 icons are shown.
		max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemList.Count);		
		
		for(int i = currentItemPage ; i < max; i++)
		{			
			gameItem = (CGameItem)itemList[i];
			GameObject clone = PPUtil.AddPrefabsObject(itemIcon, CurrentObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));	
			
			bool state = false;
			
			state = PPItemMgr.isEquipedItem(gameItem.itemIndex);
			
			// Passes 3 for equipped items and 1 otherwise; the market-mode fill uses 2 for owned
			// items instead.
			clone.GetComponent<ItemIconBoxControl>().Init(gameItem, (state)? 3 : 1, Color.black, true, false);
			clone.GetComponent<ItemIconBoxControl>().SetItemtag(gameItem.itemIndex);
			clone.GetComponent<ItemButtonControl>().SetButtonInfo(gameObject, "ItemClick");
		}
	}
	
	/// <summary>
	/// Destroys both grids and clears the directions so the rebuilt grids start at their home
	/// positions; page offsets are kept, so the rebuild stays on the same page.
	/// </summary>
	private void UpdatePageIndex()
	{
		dir = 0;
		dir2 = 0;
		Destroy(CurrentObject);
		Destroy(CurrentObject2);
	}
	
	/// <summary>
	/// Logs a close event for the current tab in market mode, then resets both rows to the first
	/// page and destroys both grids.
	/// </summary>
	private void InitPageIndex()
	{
		if(MainGameData.Instance.bIsMarket)
		{
			switch((PPMarketMenuIndex)currentMenuIndex)
			{
				case PPMarketMenuIndex.Funiture:
					PPFlurryAnalytics.LogMarket("GOLBAL","SHOPFURNITURECLOSE");
					break;
				case PPMarketMenuIndex.Cloth:
					PPFlurryAnalytics.LogMarket("GOLBAL","SHOPCLOTHCLOSE");
					break;
				case PPMarketMenuIndex.Gear:
					PPFlurryAnalytics.LogMarket("GOLBAL","SHOPGEARCLOSE");
					break;
				case PPMarketMenuIndex.Cash:
					PPFlurryAnalytics.LogMarket("GOLBAL","SHOPCASHCLOSE");
					break;
			}
		}
		currentItemPage = 0;
		currentInvenPage = 0;
		dir = 0;
		dir2 = 0;
		max = 0;
		InvenPageMax = 0;
		Destroy(CurrentObject);
		Destroy(CurrentObject2);
	}
	
	/// <summary>
	/// Fills the bottom row and leaves it empty on the Cash tab. Market mode filters owned items
	/// the same way as the top row and stores their positions; inventory mode filters equipped
	/// items and stores the items themselves.
	/// </summary>
	private void addSlideMenusHaveItem(PPMarketMenuIndex menuIndex)
	{	
		
		invenList.Clear();
		if( menuIndex== PPMarketMenuIndex.Cash) {
			//캐시 탭에서는 구매한 리스트를 보여주지 않는다.
		}
		else
		{
			
  			CGameItem gameItem = null;
			int inventoryIndex = 0;
			if(MainGameData.Instance.bIsMarket)
			{
				for(int i = 0; i < MainGameData.Instance.actor.ownGameItemArray.Count; i++)
				{
					
					inventoryIndex = (int)MainGameData.Instance.actor.ownGameItemArray[i];
					gameItem = (CGameItem)MainGameData.Instance.gameItemArray[inventoryIndex];
					
					if(gameItem != null)
					{
						if(menuIndex == PPMarketMenuIndex.Funiture)
						{
							if(gameItem.itemType != (int)ePPItemType.Furniture)
							{
								continue;
							}
						}
						else if(menuIndex == PPMarketMenuIndex.Cloth)
						{
							if(gameItem.itemType != (int)ePPItemType.Cloth)
							{
								continue;
							}
						}
						else if(menuIndex == PPMarketMenuIndex.Gear)
						{
							if(gameItem.itemType == (int)ePPItemType.Furniture || gameItem.itemType == (int)ePPItemType.Cloth)
							{
								continue;
							}
						}
						
					}
					else
					{
						continue;
					}
					
					invenList.Add(i);
				
				}
				// For example, with 8 matches and currentInvenPage 6, InvenPageMax = clamp(12, 0,
				// 8) = 8, showing 2 icons.
				InvenPageMax = Mathf.Clamp(currentInvenPage + nInvenSize, 0, invenList.Count);
				
				for(int i = currentInvenPage ; i < InvenPageMax ; i++)
				{
					int itemIndex = (int)MainGameData.Instance.actor.ownGameItemArray[(int)invenList[i]];
					gameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
					
					GameObject clone = PPUtil.AddPrefabsObject(simpleItemIcon, CurrentObject2.transform, new Vector3(0,0,0), new Vector3(1,1,1));
					clone.GetComponent<SimpleItemIconBoxControl>().Init(gameItem.itemIconIndex);
					// Bottom-row tags in market mode are the owned-list position plus 10000, so
					// position 3 gives 10003, while other tags are gameItemArray indices.
					clone.GetComponent<SimpleItemIconBoxControl>().SetItemtag((int)invenList[i] + 10000);
					clone.GetComponent<ItemButtonControl>().SetButtonInfo(gameObject, "ItemClick");
				}	
			}
			else
			{
				for(int i = 0; i < MainGameData.Instance.actor.equipGameItemArray.Count; i++)
				{
					
					inventoryIndex = (int)MainGameData.Instance.actor.equipGameItemArray[i];
					gameItem = (CGameItem)MainGameData.Instance.gameItemArray[inventoryIndex];
					
					if(gameItem != null)
					{
						if(menuIndex == PPMarketMenuIndex.Funiture)
						{
							if(gameItem.itemType != (int)ePPItemType.Furniture)
							{
								continue;
							}
						}
						else if(menuIndex == PPMarketMenuIndex.Cloth)
						{
							if(gameItem.itemType != (int)ePPItemType.Cloth)
							{
								continue;
							}
						}
						else if(menuIndex == PPMarketMenuIndex.Gear)
						{
							if(gameItem.itemType == (int)ePPItemType.Furniture || gameItem.itemType == (int)ePPItemType.Cloth)
							{
								continue;
							}
						}
						
					}
					else
					{
						continue;
					}
					
					invenList.Add(gameItem);
				
				}
				InvenPageMax = Mathf.Clamp(currentInvenPage + nInvenSize, 0, invenList.Count);
				
				for(int i = currentInvenPage ; i < InvenPageMax ; i++)
				{
					gameItem = (CGameItem)invenList[i];
					
					GameObject clone = PPUtil.AddPrefabsObject(simpleItemIcon, CurrentObject2.transform, new Vector3(0,0,0), new Vector3(1,1,1));
					clone.GetComponent<SimpleItemIconBoxControl>().Init(gameItem.itemIconIndex);
					clone.GetComponent<SimpleItemIconBoxControl>().SetItemtag(gameItem.itemIndex);
					clone.GetComponent<ItemButtonControl>().SetButtonInfo(gameObject, "ItemClick");
				}
			}		
			
		}
	}
	
	/// <summary>
	/// Market-mode top row: picks the index list for the tab, then creates icons for the slice from
	/// currentItemPage to max. Cash icons use the cash prefab and cashItemArray; other icons are
	/// marked by ownership.
	/// </summary>
	private void addSlideMenusForInvenWithInvenMenuIndex(PPMarketMenuIndex menuIndex)
	{	
		currentMenuIndex = (int)menuIndex;
		CGameItem gameItem = null;
		
		if( menuIndex == PPMarketMenuIndex.Cash) {
			switch(MainGameData.Instance.mMaketProvider)
			{
				case ePPMarketProvider.Apple:
					itemIndexArray = marketItemListCashIOSApple;
					break;
				case ePPMarketProvider.TStoreSK:
					itemIndexArray = marketItemListCashAndroidTStoreSK;
					break;
				case ePPMarketProvider.Google:
					itemIndexArray = marketItemListCashAndroidGoogle;
					break;
				case ePPMarketProvider.PmangPlusMOP:
					itemIndexArray = marketItemListCashAndroidTStoreSK;
					break;
				case ePPMarketProvider.OllehKT:
					itemIndexArray = marketItemListCashAndroidOllehKT;
					break;
				case ePPMarketProvider.UPlusLG:
					itemIndexArray = marketItemListCashAndroidUPlusLG;
					break;
				case ePPMarketProvider.GoogleJapan:
				itemIndexArray = marketItemListCashAndroidGoogleJapan;
				break;
			}
			
		}
		else if( menuIndex == PPMarketMenuIndex.Cloth) {
			itemIndexArray = marketItemListCloth;
		}
		else if( menuIndex == PPMarketMenuIndex.Funiture) {
 			itemIndexArray = marketItemListFuniture;
		}
		
		// On the Gear tab during the actor's birth month, when neither item 59 nor 60 is owned,
		// both are appended to a copy of the gear list, leaving the field array itself unchanged.
		if( menuIndex == PPMarketMenuIndex.Gear) {
 			int year = 0;
			int month = 0;
			int day = 0;
			PPUtil.GetCurrentDate(ref year, ref month, ref day);
			if(MainGameData.Instance.actor.actorBirthMonth == month && !PPItemMgr.isOwnItem(59) && !PPItemMgr.isOwnItem(60) )
			{
				tempList.Clear();
				foreach(var item in marketItemListGear)
				{
					tempList.Add(item);
				}
				tempList.Add(59);
				tempList.Add(60);
				// ArrayList.ToArray(typeof(int)) returns an Array whose runtime type is int[], so
				// this cast succeeds.
				itemIndexArray = (int[])tempList.ToArray(typeof(int));
			}
			else
			{
				itemIndexArray = marketItemListGear;
			}
		}
		
		if( menuIndex == PPMarketMenuIndex.Cash) {
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemIndexArray.Length);
			
			for(int i = currentItemPage ; i < max; i++)
			{
				gameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndexArray[i]];
				
				GameObject clone = PPUtil.AddPrefabsObject(cashItemIcon, CurrentObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));	
				
				clone.GetComponent<CashItemIconBoxControl>().Init(gameItem, Color.black,cashItemArray);
				clone.GetComponent<CashItemIconBoxControl>().SetItemtag(itemIndexArray[i]);
				clone.GetComponent<ItemButtonControl>().SetButtonInfo(gameObject, "ItemClick");
			}	
		}
		else
		{
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemIndexArray.Length);
			
			for(int i = currentItemPage ; i < max; i++)
			{
				gameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndexArray[i]];
				GameObject clone = PPUtil.AddPrefabsObject(itemIcon, CurrentObject.transform, new Vector3(0,0,0), new Vector3(1,1,1));	
				
				bool state = false;
				
				state = PPItemMgr.isOwnItem(gameItem.itemIndex);
				
				// Passes 2 for owned items and 1 otherwise.
				clone.GetComponent<ItemIconBoxControl>().Init(gameItem, (state)? 2 : 1, Color.black, false, true);
				clone.GetComponent<ItemIconBoxControl>().SetItemtag(itemIndexArray[i]);
				clone.GetComponent<ItemButtonControl>().SetButtonInfo(gameObject, "ItemClick");
			}
		}
	}
	
	/// <summary>
	/// Receives the tag set on the clicked icon; market mode also passes the cash table and tab,
	/// and inventory mode passes only the tag.
	/// </summary>
	void ItemClick(int itemtag)
	{
		if(MainGameData.Instance.bIsMarket ){
            message.Init(cashItemArray,itemtag, currentMenuIndex);
		}
		else
		{
            message.Init2(itemtag);
		}
	}
	
	/// <summary>
	/// After the message controller reports the purchase, both grids are destroyed and rebuilt for
	/// the same tab and offsets, so ownership and equipped marks refresh.
	/// </summary>
	void buyOkCallback()
	{
		message.buyOkCallbackMessage();
		
		UpdatePageIndex ();
		
		if(MainGameData.Instance.bIsMarket)
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
		else
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
	}
	
	/// <summary>
	/// Same rebuild as buyOkCallback, after the sell message.
	/// </summary>
	void sellOkCallback()
	{
		message.sellOkCallbackMessage();
		UpdatePageIndex ();
		
		if(MainGameData.Instance.bIsMarket)
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
		else
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
	}
	
	/// <summary>
	/// Same rebuild, after the equip message, so the equipped state shown on icons changes.
	/// </summary>
	void equipCallback()
	{
		message.equipCallbackMessage();
		UpdatePageIndex ();
		
		if(MainGameData.Instance.bIsMarket)
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
		else
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
	}
	
	/// <summary>
	/// Same rebuild, after the unequip message.
	/// </summary>
	void unEquipCallback()
	{
		message.unEquipCallbackMessage();
		UpdatePageIndex ();
		if(MainGameData.Instance.bIsMarket)
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
		else
		{
			CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
			CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		}
	}
	
	void cancelCallback()
	{
		message.CloseSystemMessage();
	}
	
	/// <summary>
	/// Sets the return flag on the shared MainGameData before loading DefaultScene; the Android
	/// back key in Update also comes here.
	/// </summary>
	public void defaultsceneCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		PPFlurryAnalytics.LogMarket("GOLBAL","SHOPCLOSE");
		MainGameData.Instance.isReturnFromOtherSceneToDefaultScene = true;
		
		Application.LoadLevel( "DefaultScene" );
	}
	
	/// <summary>
	/// Records where a top-row press began and arms OnDrag; releasing disarms it.
	/// </summary>
	public void OnPress(bool isPressed)
	{
		if (isPressed) 
		{
			UICamera.MouseOrTouch touch = UICamera.currentTouch;
			s_lastTouchPt = touch.pos;
			bIsTouchRelease = false;
		}
		else 
		{
			Debug.Log("dont isPressed");
			bIsTouchRelease = true;
		}
	}
	
	public void OnPress2(bool isPressed)
	{
		if (isPressed) 
		{
			UICamera.MouseOrTouch touch = UICamera.currentTouch;
			s_lastTouchPt2 = touch.pos;
			Debug.Log(s_lastTouchPt);
			bIsTouchRelease2 = false;
		}
		else 
		{
			Debug.Log("dont isPressed");
			bIsTouchRelease2 = true;
		}
	}

	/// <summary>
	/// Measures from the press point, not from the per-event delta, and needs more than 100 units.
	/// Horizontal is tested before vertical: right or up gives 2 (previous) and left or down gives
	/// 1 (next). For example, a press at x 500 dragged to x 380 moves 120 left, so dir2 = 1 and
	/// NextItem2 runs.
	/// </summary>
	public void OnDrag2(Vector2 delta)
	{
		if( bIsTouchRelease2 ) 	return;
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		location = touch.pos;
		dir2 = 0;
		
		if(location.x > s_lastTouchPt2.x			&& (location.x - s_lastTouchPt2.x ) > 100)
		{
			dir2 = 2;
		}
		
		else if(location.x < s_lastTouchPt2.x	 	&& (s_lastTouchPt2.x - location.x) 	> 100)
		{
			dir2 = 1;
		}
		
		else if(location.y > s_lastTouchPt2.y		&& (location.y - s_lastTouchPt2.y) 	> 100)
		{
			dir2 = 2;
		}
		
		else if(location.y < s_lastTouchPt2.y		&& (s_lastTouchPt2.y - location.y) 	> 100)
		{		
			dir2 = 1;
		}
		
		if(dir2 == 1)
		{
			NextItem2();
		}
		else if(dir2 == 2)
		{
			PreItem2();
		}
	}
	
	/// <summary>
	/// Top-row version of OnDrag2, with the same 100-unit threshold and direction rules.
	/// </summary>
	public void OnDrag(Vector2 delta)
	{
		if( bIsTouchRelease ) 	return;
		
		UICamera.MouseOrTouch touch = UICamera.currentTouch;
		location = touch.pos;
		dir = 0;
		
		if(location.x > s_lastTouchPt.x			&& (location.x - s_lastTouchPt.x ) > 100)
		{
			dir = 2;
		}
		
		else if(location.x < s_lastTouchPt.x	 	&& (s_lastTouchPt.x - location.x) 	> 100)
		{
			dir = 1;
		}
		
		else if(location.y > s_lastTouchPt.y		&& (location.y - s_lastTouchPt.y) 	> 100)
		{
			dir = 2;
		}
		
		else if(location.y < s_lastTouchPt.y		&& (s_lastTouchPt.y - location.y) 	> 100)
		{		
			dir = 1;
		}
		
		if(dir == 1)
		{
			NextItem();
		}
		else if(dir == 2)
		{
			PreItem();
		}
	}

	/// <summary>
	/// Run by iTween when the slide ends; it destroys the old grid that rode along as a child, then
	/// reopens paging.
	/// </summary>
	private void deleteCard()
	{
		Destroy(oldCurrentObjec.gameObject);
		
		isMoving = false;
		
		s_lastTouchPt = Vector2.zero;
	}
	
	private void deleteCard2()
	{
		Destroy(oldCurrentObjec2.gameObject);
		
		isMoving2 = false;
		
		s_lastTouchPt2 = Vector2.zero;
	}
	
	
	/// <summary>
	/// Returns while a slide runs. Otherwise it creates the bottom grid at home (-243, -150), or at
	/// x -883 for a previous move or x 397 for a next move, then fills it and sets the arrows.
	/// </summary>
	private void CreateHaveItem(PPMarketMenuIndex menuIndex)
	{
		if( isMoving2 ) return;
			
		GameObject Gird = new GameObject("Gird");
		Gird.transform.parent = GirdRoot.transform;
		CurrentObject2 = Gird;
		
		Vector3 pos = new Vector3(-243.0f,-150.0f,-1.0f);
		if(dir2 == 2)
		{
			pos = new Vector3(-883.0f,-150.0f,-1.0f);			
		}		
		else if(dir2 == 1)
		{
			pos = new Vector3(397.0f,-150.0f,-1.0f);			
		}
		
		Gird.transform.localPosition = pos;
		Gird.transform.localScale = new Vector3(1,1,1);
		

		UIGrid grid 	= Gird.AddComponent<UIGrid>();
		grid.cellWidth 	= 95.0f;
		grid.cellHeight = 153.0f;
		grid.maxPerLine = 6;		

		addSlideMenusHaveItem(menuIndex);
		
		if(currentInvenPage == 0 )
		{
			mypage_prev.enabled = false;
		}
		else
		{
			mypage_prev.enabled = true;
		}
		
		// The next arrow stays hidden once the slice end reaches the list count, including for an
		// empty list.
		if( InvenPageMax >= invenList.Count )
		{
			mypage_next.enabled = false;
		}
		else
		{
			mypage_next.enabled = true;
		}
		
		// The grid is laid out immediately and then disabled, so the positions set here stay fixed
		// while the tween moves the parent.
		grid.repositionNow = true;
		grid.Reposition();
		grid.enabled = false;
	}
	
	/// <summary>
	/// Top-row counterpart of CreateHaveItem, with home (-215, 340), start x -815 for a previous
	/// move and 425 for a next move, and 4 icons per line.
	/// </summary>
	private void CreateMarketItem(PPMarketMenuIndex menuIndex)
	{
		
		if(isMoving) return;
		
		GameObject Gird = new GameObject("Gird");
		Gird.transform.parent = GirdRoot.transform;
		CurrentObject = Gird;
		
		Vector3 pos = new Vector3(-215.0f,340.0f,-1.0f);
		if(dir == 2)
		{
			pos = new Vector3(-815.0f,340.0f,-1.0f);			
		}		
		else if(dir == 1)
		{
			pos = new Vector3(425.0f,340.0f,-1.0f);			
		}
		
		Gird.transform.localPosition = pos;
		Gird.transform.localScale = new Vector3(1,1,1);
		

		UIGrid grid 	= Gird.AddComponent<UIGrid>();
		grid.cellWidth 	= 140.0f;
		grid.cellHeight = 153.0f;
		grid.maxPerLine = 4;
		
		if(MainGameData.Instance.bIsMarket)
		{
			addSlideMenusForInvenWithInvenMenuIndex(menuIndex);

			if(currentItemPage == 0 )
			{
				market_prev.enabled = false;
			}
			else
			{
				market_prev.enabled = true;
			}
			
			// In market mode the arrows are judged against itemIndexArray, and in inventory mode
			// against itemList.
			if( max >= itemIndexArray.Length )
			{
				market_next.enabled = false;
			}
			else
			{
				market_next.enabled = true;
			}
		}
		else
		{
			addSlideMenusForInvenWithInvenMenuIndex_item(menuIndex);
			
			if(currentItemPage == 0 )
			{
				market_prev.enabled = false;
			}
			else
			{
				market_prev.enabled = true;
			}
			
			if( max >= itemList.Count )
			{
				market_next.enabled = false;
			}
			else
			{
				market_next.enabled = true;
			}	
		}	
		
		grid.repositionNow = true;
		grid.Reposition();
		grid.enabled = false;
		
	}

	
	// 가장 우측으로 이동하고자 할 경우
	public void NextItem()
	{
		// Stops at the end of the list; otherwise it advances by 12. With 24 gear entries, offset
		// 0 and max 12 become 12 and 24, and the next call returns because max reaches 24.
		if(isMoving) return;
		
		Debug.Log("NextItem");
		dir = 1;
		if(MainGameData.Instance.bIsMarket )
		{
			if( max >= itemIndexArray.Length )
			{
				return;
			}
			
			currentItemPage = Mathf.Clamp(currentItemPage + nItemSize , 0, itemIndexArray.Length);
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemIndexArray.Length);
		}
		else
		{
			if( max >= itemList.Count )
			{
				return;
			}
			
			currentItemPage = Mathf.Clamp(currentItemPage + nItemSize , 0, itemList.Count);
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemList.Count);	
		}
		
		oldCurrentObjec = CurrentObject;
		CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
		// Setting parent keeps the old grid's world position, so as the new grid tweens home the
		// old one moves by the same amount and slides out.
		oldCurrentObjec.transform.parent = CurrentObject.transform;
		iTween.MoveTo(CurrentObject, iTween.Hash("isLocal", true, "x", -215, "y", 340, "z", -1, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "deleteCard"));
		isMoving = true;
		// Ends the current press so the rest of the same drag cannot turn another page.
		bIsTouchRelease = true;
	}
	
	/// <summary>
	/// dir is set before the offset check; at offset 0 nothing happens, otherwise the offset steps
	/// back 12 and is clamped at 0.
	/// </summary>
	public void PreItem()
	{	
		if(isMoving) return;
		
		dir = 2;
		if( currentItemPage == 0)
		{
			return;
		}
		
		if(MainGameData.Instance.bIsMarket)
		{
			currentItemPage = Mathf.Clamp(currentItemPage - nItemSize , 0, itemIndexArray.Length);
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemIndexArray.Length);		
		}
		else
		{
			currentItemPage = Mathf.Clamp(currentItemPage - nItemSize , 0, itemList.Count);
			max = Mathf.Clamp(currentItemPage + nItemSize , 0, itemList.Count);
		}
		
		oldCurrentObjec = CurrentObject;
		CreateMarketItem((PPMarketMenuIndex)currentMenuIndex);
		oldCurrentObjec.transform.parent = CurrentObject.transform;
		iTween.MoveTo(CurrentObject, iTween.Hash("isLocal", true, "x", -215, "y", 340, "z", -1, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "deleteCard"));
		isMoving = true;
		bIsTouchRelease = true;
	}
	
	
	
	// 가장 우측으로 이동하고자 할 경우
	public void NextItem2()
	{
		// Bottom-row next page in steps of 6, using the same slide, reparent and deleteCard2
		// cleanup as NextItem.
		if(isMoving2) return;
		
		dir2 = 1;
		
		if( InvenPageMax >= invenList.Count )
		{
			return;
		}
		
		currentInvenPage = Mathf.Clamp(currentInvenPage + nInvenSize , 0, invenList.Count);
		InvenPageMax = Mathf.Clamp(currentInvenPage + nInvenSize , 0, invenList.Count);			
			
		oldCurrentObjec2 = CurrentObject2;
		CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		oldCurrentObjec2.transform.parent = CurrentObject2.transform;
		iTween.MoveTo(CurrentObject2, iTween.Hash("isLocal", true, "x", -243, "y", -150, "z", -1, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "deleteCard2"));
		isMoving2 = true;
		bIsTouchRelease2 = true;
	}
	
	/// <summary>
	/// Bottom-row previous page; it does nothing at offset 0.
	/// </summary>
	public void PreItem2()
	{	
		if(isMoving2) return;
		
		dir2 = 2;
		if( currentInvenPage == 0)
		{
			return;
		}
		currentInvenPage = Mathf.Clamp(currentInvenPage - nInvenSize , 0, invenList.Count);
		InvenPageMax = Mathf.Clamp(currentItemPage + nInvenSize , 0, invenList.Count);
			
		
		oldCurrentObjec2 = CurrentObject2;
		CreateHaveItem((PPMarketMenuIndex)currentMenuIndex);
		oldCurrentObjec2.transform.parent = CurrentObject2.transform;
		iTween.MoveTo(CurrentObject2, iTween.Hash("isLocal", true, "x", -243, "y", -150, "z", -1, "time", 0.5f, "oncompletetarget", gameObject, "oncomplete", "deleteCard2"));
		isMoving2 = true;
		bIsTouchRelease2 = true;
	}
	
	// Update is called once per frame
	void Update () {
		
		// On Android the back button is read as Escape and leaves the screen.
		if( Application.platform == RuntimePlatform.Android 
			&& Input.GetKeyUp( KeyCode.Escape ) == true )
		{
			this.defaultsceneCallback();
		}
	}
}
