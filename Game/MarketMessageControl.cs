/*
 * Runs the in-game shop dialogs and the whole purchase flow. Init and Init2 build a confirmation
 * text for a tapped shop entry or owned item and show it through SLMgr, naming the confirm and
 * cancel callbacks as strings. Gold buys finish in buyOkCallbackMessage and sales in
 * sellOkCallbackMessage. Cash buys go through startProductsRequestWithIndex, which picks store ids
 * by menu index and opens the active market provider; the provider's completion, cancel and error
 * callbacks then grant the goods through setCashItem and release the single-purchase lock. The
 * equip, unequip and use callbacks read indices that the preceding dialog left in the private
 * fields, so each must run after the dialog that set them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Every grant, spend and equip change writes straight to the shared MainGameData.Instance actor.
/// Only the sell, equip, unequip, use and gold-buy paths call Save; the cash grant paths,
/// setCashItem and setPurchased, do not call it themselves.
/// </summary>
public class MarketMessageControl : MonoBehaviour
{
	/// <summary>
	/// Store product identifiers. setPurchased compares against the same literal strings rather
	/// than these constants, so changing a value here does not change what setPurchased recognizes.
	/// </summary>
	public const string GAMEGOLD_TIER1 = "ppGameGoldTier01";
	public const string GAMEGOLD_TIER2 = "ppGameGoldTier02";
	public const string GAMEGOLD_TIER3 = "ppGameGoldTier03";
	public const string GAMEGOLD_TIER4 = "ppGameGoldTier04";
	public const string GAMEGOLD_TIER5 = "ppGameGoldTier05";
	public const string GAMEGOLD_TIER6 = "ppGameGoldTier06";
	public const string GAMEGOLD_TIER10 = "ppGameGoldTier10";
	/// <summary>
	/// setPurchased matches this value and grants the gold in cashItemArray row 11 plus three
	/// copies of item 58.
	/// </summary>
	public const string GAMEGOLD2_TIER10 = "ppGameGold_Time";
	public const string TIMEMACHINE_TIER1 = "ppTimemachineTier01";
	public const string TIMEMACHINE_TIER2 = "ppTimemachineTier02";
	public const string TIMEMACHINE_TIER3 = "ppTimemachineTier03";
	public const string CHRISTMAS_SET1_TIER1 = "ppChristmasTier01";
	public const string PET_TIER2 = "ppPetSoloTier2";
	public const string PET_TIER3 = "ppPetSoloTier3";
	public const string PET_TIER4 = "ppPetSoloTier4";
	public const string PET_SET_TIER3 = "ppPetSetTier3";
	public const string PET_SET_TIER4 = "ppPetSetTier4";
	public const string PET_SET_TIER8 = "ppPetSetTier8";
	public const string NEW_YEAR_SET_TIER3 = "ppNewYearSetTier3";
	public const string NEW_YEAR_SET_WITH_GOLD_TIER4 = "ppNewYearSetWithGoldTier4";
	public const string HANBOK_TYPE2_TIER4 = "ppHanbokType2Tier4";
	public const string HANBOK_TYPE2_WITH_GOLD_TIER5 = "ppHanbokType2WithGoldTier5";
	public const string HANBOK_TYPE3_TIER4 = "ppHanbokType3Tier4";
	public const string HANBOK_TYPE3_WITH_GOLD_TIER5 = "ppHanbokType3WithGoldTier5";
	/// <summary>
	/// APP_ID, P_ID, BP_IP and BP_PORT are passed, in that order, as the four arguments of the Java
	/// initIAP call. Nothing in this class assigns them, so BP_PORT stays 0 and BP_IP stays empty.
	/// </summary>
	private string APP_ID = "YOUR_TSTORE_APP_ID";
	private string P_ID = "0900534472";
	private int BP_PORT;
	private string BP_IP = string.Empty;
	/// <summary>
	/// Cash-menu index of the purchase in flight. It is set only after a store call has been
	/// opened, is read by the completion, cancel and error callbacks, and is reset to 0 by each of
	/// them.
	/// </summary>
	private int requestCashItem;
	/// <summary>
	/// Allows one cash purchase at a time. startProductsRequestWithIndex sets it, and it is cleared
	/// by every completion, cancel and error callback and by the two cap-check rejections.
	/// </summary>
	private bool isLockCashPurchase;
	/// <summary>
	/// Dialog layer filled in through the ref argument of PPUtil.AddPanelSystemLayer in Start.
	/// Every dialog call here goes through it, so none of these methods works before Start has run.
	/// </summary>
	private SystemLayerMgr SLMgr;
	/// <summary>
	/// -1 means nothing is selected. On the cash path it holds a cash-menu index; on the item paths
	/// it holds a gameItemArray index. The confirm callbacks read it with whatever meaning the
	/// preceding dialog gave it.
	/// </summary>
	private int _selectedItemIndex;
	/// <summary>
	/// Item index of an already equipped item that must be taken off when the selected item is
	/// equipped, or -1 when there is no conflict.
	/// </summary>
	private int _equipedItemIndex;
	/// <summary>
	/// Position inside actor.ownGameItemArray of the owned entry being sold, as distinct from that
	/// entry's item index.
	/// </summary>
	private int _selectedOwnArrayIndex;
	/// <summary>
	/// Creates the dialog layer and clears both selections. For TStoreSK it starts the Java IAP.
	/// For PmangPlusMOP it registers this component as MainGameData.marketMessage unless another
	/// instance already holds that slot. Google and every other provider get no setup here.
	/// </summary>
	private void Start()
	{
		PPUtil.AddPanelSystemLayer(base.gameObject, ref this.SLMgr);
		this._selectedItemIndex = -1;
		this._equipedItemIndex = -1;
		if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.TStoreSK)
		{
			this.InitIAP();
		}
		else if (MainGameData.Instance.mMaketProvider != ePPMarketProvider.Google)
		{
			if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.PmangPlusMOP)
			{
				if (MainGameData.Instance.marketMessage == null)
				{
					MainGameData.Instance.marketMessage = this;
				}
			}
		}
	}
	/// <summary>
	/// Reaches the current Android activity through the UnityPlayer class and calls its initIAP
	/// method. This depends on the Android Java bridge, and only the TStoreSK branch of Start
	/// reaches it.
	/// </summary>
	private void InitIAP()
	{
		Debug.Log("####################InitIAP()");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("initIAP", new object[]
		{
			this.APP_ID,
			this.P_ID,
			this.BP_IP,
			this.BP_PORT
		});
	}
	/// <summary>
	/// Opens the TStoreSK purchase dialog on the Java side for the given store product id. For any
	/// other provider it only logs.
	/// </summary>
	private void popPurchaseDlg(string item_id)
	{
		Debug.Log("####################popPurchaseDlg()");
		if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.TStoreSK)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			androidJavaObject.Call("_popPurchaseDlg", new object[]
			{
				item_id
			});
		}
	}
	/// <summary>
	/// Calls the activity's no-argument Init method through the same UnityPlayer bridge.
	/// </summary>
	private void InitGoogleCheckOut()
	{
		Debug.Log("####################InitGoogleCheckOut()");
		AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
		androidJavaObject.Call("Init", new object[0]);
	}
	/// <summary>
	/// Forwards a product id to the activity's purchaseGoogleCheckOut method, and does so only when
	/// the provider is GoogleJapan.
	/// </summary>
	private void popPurchaseGoogleCheckOut(string productId)
	{
		Debug.Log("####################popPurchaseGoogleCheckOut()");
		if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan)
		{
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject androidJavaObject = androidJavaClass.GetStatic<AndroidJavaObject>("currentActivity");
			androidJavaObject.Call("purchaseGoogleCheckOut", new object[]
			{
				productId
			});
		}
	}
	/// <summary>
	/// Closes the current dialog. Init names it as the cancel callback of the sand-wheel and
	/// Christmas cash dialogs.
	/// </summary>
	public void CloseSystemMessage()
	{
		Debug.Log("colse");
		this.SLMgr.CloseMessage();
	}
	/// <summary>
	/// Confirm handler for cash-product dialogs. It refuses to start while a purchase is pending.
	/// Otherwise it maps _selectedItemIndex to a TStore id, a MOP product number and a Google
	/// product id, checks that the bundle would not push the actor past the gold or ruby cap, and
	/// opens the purchase with the active provider. Nothing is granted here; the goods arrive later
	/// through setCashItem when a completion callback fires.
	/// </summary>
	public void startProductsRequestWithIndex()
	{
		// While a purchase is pending, the user only sees a busy notice and the lock is left as it
		// is.
		if (this.isLockCashPurchase)
		{
			this.SLMgr.ShowSimpleMessage(PPUtil.NSLocalizedString("기존 요청 처리중입니다..", string.Empty), "closeCallback");
		}
		else
		{
			// The lock is taken before anything else, so a second tap during the store round trip
			// lands in the branch above.
			this.isLockCashPurchase = true;
			Debug.Log("startProductsRequestWithIndex()");
			string tstoreProductId = string.Empty;
			int mopProductId = 0;
			string productId = string.Empty;
			// The confirm dialog is closed before the store UI opens over it.
			this.SLMgr.CloseMessage();
			// addGold and addRuby feed only the cap checks below; setCashItem fixes the amounts
			// actually credited on its own.
			int addGold = 0;
			int addRuby = 0;
			// Each product is reachable from two menu indices 17 apart, from 24/41 up to 40/57.
			// Both indices share the same store ids, and only 41 and 48 change an amount used in
			// the cap check.
			switch (this._selectedItemIndex)
			{
			case 24:
			case 41:
				tstoreProductId = "0900534472";
				mopProductId = 2992;
				productId = "com.evtevik.imo.ppclientu_jp_gp_001";
				// Example: index 41 with gameGold 9,990,000 gives totalGold 9,990,000 + 12,000 =
				// 10,002,000, which the gold cap check below rejects.
				addGold = 10000;
				if (this._selectedItemIndex == 41)
				{
					addGold = 12000;
				}
				break;
			case 25:
			case 42:
				tstoreProductId = "0900534474";
				mopProductId = 2993;
				productId = "com.evtevik.imo.ppclientu_jp_gp_002";
				addGold = 70000;
				break;
			// This item bundle adds neither gold nor rubies to the cap totals; its cap check only
			// tests the current balances.
			case 26:
			case 43:
				tstoreProductId = "0900534475";
				mopProductId = 3002;
				productId = "com.evtevik.imo.ppclientu_jp_gp_011";
				break;
			case 27:
			case 44:
				tstoreProductId = "0900534476";
				addGold = 190000;
				productId = "com.evtevik.imo.ppclientu_jp_gp_003";
				mopProductId = 2994;
				break;
			case 29:
			case 46:
				tstoreProductId = "0900534478";
				addGold = 1200000;
				productId = "com.evtevik.imo.ppclientu_jp_gp_004";
				mopProductId = 2995;
				break;
			case 30:
			case 47:
				tstoreProductId = "0900534477";
				addGold = 1200000;
				addRuby = 100;
				productId = "com.evtevik.imo.ppclientu_jp_gp_005";
				mopProductId = 2996;
				break;
			case 31:
			case 48:
				tstoreProductId = "0900540048";
				addRuby = 10;
				if (this._selectedItemIndex == 48)
				{
					addRuby = 12;
				}
				productId = "com.evtevik.imo.ppclientu_jp_gp_006";
				mopProductId = 2997;
				break;
			case 32:
			case 49:
				tstoreProductId = "0900540049";
				addRuby = 100;
				productId = "com.evtevik.imo.ppclientu_jp_gp_007";
				mopProductId = 2998;
				break;
			case 33:
			case 50:
				tstoreProductId = "0900540050";
				addRuby = 200;
				productId = "com.evtevik.imo.ppclientu_jp_gp_008";
				mopProductId = 2999;
				break;
			case 34:
			case 51:
				tstoreProductId = "0900540051";
				addRuby = 500;
				productId = "com.evtevik.imo.ppclientu_jp_gp_009";
				mopProductId = 3000;
				break;
			case 35:
			case 52:
				tstoreProductId = "0900540052";
				addGold = 50000;
				addRuby = 200;
				productId = "com.evtevik.imo.ppclientu_jp_gp_010";
				mopProductId = 3001;
				break;
			case 36:
			case 53:
				tstoreProductId = "0900540053";
				productId = "com.evtevik.imo.ppclientu_jp_gp_012";
				mopProductId = 3003;
				break;
			case 37:
			case 54:
				tstoreProductId = "0900540054";
				productId = "com.evtevik.imo.ppclientu_jp_gp_013";
				mopProductId = 3004;
				break;
			case 38:
			case 55:
				tstoreProductId = "0900540055";
				productId = "com.evtevik.imo.ppclientu_jp_gp_014";
				mopProductId = 3005;
				break;
			case 39:
			case 56:
				tstoreProductId = "0900540056";
				productId = "com.evtevik.imo.ppclientu_jp_gp_015";
				mopProductId = 3006;
				break;
			case 40:
			case 57:
				tstoreProductId = "0900534479";
				productId = "com.evtevik.imo.ppclientu_jp_gp_016";
				mopProductId = 3007;
				break;
			}
			// Only indices listed in the switch set a TStore id, and the cap checks and the store
			// call run only for those.
			if (tstoreProductId != string.Empty)
			{
				// Each cap compares the current balance plus the bundle amount: gold above
				// 9,999,999 or rubies above 999 is refused. Example: 950 rubies plus index 32's
				// 100 gives 1,050, which is refused.
				int totalGold = MainGameData.Instance.actor.gameGold + addGold;
				int totalRuby = MainGameData.Instance.actor.gameRuby + addRuby;
				// On refusal a notice is shown, a failure is logged under the product's cash name,
				// and the lock is released here because no store callback will follow.
				if (totalGold > 9999999)
				{
					this.SLMgr.ShowSimpleMessage(PPUtil.NS(PPUtil.NSLocalizedString("골드는 최대 {0}까지만 소유할 수 있습니다.", string.Empty), new object[]
					{
						9999999
					}), "closeCallback");
					PPFlurryAnalytics.LogMarketItem("SPENDCASH", "TOOMANYGAMEGOLDFAIL", this.getCashName(this._selectedItemIndex), 0);
					this.isLockCashPurchase = false;
					return;
				}
				if (totalRuby > 999)
				{
					this.SLMgr.ShowSimpleMessage(PPUtil.NS(PPUtil.NSLocalizedString("루비는 최대 {0}까지만 소유할 수 있습니다.", string.Empty), new object[]
					{
						999
					}), "closeCallback");
					PPFlurryAnalytics.LogMarketItem("SPENDCASH", "TOOMANYGAMERUBYFAIL", this.getCashName(this._selectedItemIndex), 0);
					this.isLockCashPurchase = false;
					return;
				}
				// Exactly one provider branch runs. The TStore id, MOP number and Google id chosen
				// above each serve only their own provider.
				if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.TStoreSK)
				{
					this.popPurchaseDlg(tstoreProductId);
				}
				else if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.PmangPlusMOP)
				{
					MainGameData.Instance.pmangPlus.openPurchaseProduct(mopProductId);
				}
				else if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan)
				{
					MainGameData.Instance.pmangPlus.openPurchaseGoogleCheckout(productId);
				}
				// The index is recorded after the store call, and the completion callbacks use it
				// to know which bundle to grant.
				this.requestCashItem = this._selectedItemIndex;
				Debug.Log("startProductsRequestWithIndex()" + this.requestCashItem);
			}
		}
	}
	/// <summary>
	/// Closes the current dialog; the cap-check and busy notices name it as their callback.
	/// </summary>
	public void closeCallback()
	{
		this.SLMgr.CloseMessage();
	}
	/// <summary>
	/// TStore completion. It grants the bundle recorded in requestCashItem before clearing that
	/// record and the lock, so setCashItem still sees the index.
	/// </summary>
	public void onItemPurchaseComplete()
	{
		Debug.Log("onItemPurchaseComplete()  " + this.requestCashItem);
		this.setCashItem(this.requestCashItem);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// Google completion. The granted bundle comes from requestCashItem; productId is only logged.
	/// For GoogleJapan the provider is told the purchase is finished only after the goods have been
	/// granted.
	/// </summary>
	public void onItemPurchaseCompleteGoogle(string productId)
	{
		Debug.Log("onItemPurchaseCompleteGoogle()  " + productId);
		this.setCashItem(this.requestCashItem);
		if (MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan)
		{
			MainGameData.Instance.pmangPlus.finishPurchaseGoogleCheckout();
		}
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// MOP completion, handled the same way as the TStore one; productId is only logged.
	/// </summary>
	public void onItemPurchaseCompleteMOP(string productId)
	{
		Debug.Log("onItemPurchaseCompleteMOP()  " + productId);
		this.setCashItem(this.requestCashItem);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// Looks up the analytics name for a cash-menu index from MainGameData.
	/// </summary>
	private string getCashName(int cashItem)
	{
		return MainGameData.Instance.GetCashName(cashItem);
	}
	/// <summary>
	/// Credits a completed cash purchase. Each case bumps the matching purchase counter, logs
	/// analytics, adds gold, rubies or items to the actor, and shows a completion dialog with the
	/// icon number passed to ShowMessageForMarket. These amounts are what the player receives,
	/// whatever values the cap check used. Indices pair up 17 apart as in the request switch, and
	/// an unlisted index only logs the CASHBUYOK event.
	/// </summary>
	private void setCashItem(int cashItem)
	{
		PPFlurryAnalytics.LogMarketItem("SPENDCASH", "CASHBUYOK", this.getCashName(cashItem), 0);
		int gold = 0;
		int ruby = 0;
		string goldText = string.Empty;
		int itemCount = 0;
		switch (cashItem)
		{
		case 24:
		case 41:
		{
			// buyGameGoldCount counts purchases rather than gold, so it rises by exactly one
			// whatever the pack size.
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 8200;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.gameGold += gold;
			// goldText is formatted first and then passed through PPUtil.ChangMoney for the
			// completion text.
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("[{0}]G 결제가 완료되었습니다.", string.Empty), PPUtil.ChangMoney(goldText)), 1000000, "cancelCallback");
			break;
		}
		case 25:
		case 42:
		{
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 49000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.gameGold += gold;
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("[{0}]G 결제가 완료되었습니다.", string.Empty), PPUtil.ChangMoney(goldText)), 1000004, "cancelCallback");
			break;
		}
		case 27:
		case 44:
		{
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 133000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.gameGold += gold;
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("[{0}]G 결제가 완료되었습니다.", string.Empty), PPUtil.ChangMoney(goldText)), 1000010, "cancelCallback");
			break;
		}
		case 29:
		case 46:
		{
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 840000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.gameGold += gold;
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("[{0}]G 결제가 완료되었습니다.", string.Empty), PPUtil.ChangMoney(goldText)), 1000010, "cancelCallback");
			break;
		}
		case 30:
		case 47:
		{
			// Diamond set: counts as both a gold and a ruby purchase, logs both amounts plus a
			// set-item event, and credits 840,000 gold and 100 rubies.
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 840000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.buyGameRubyCount++;
			ruby = 100;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			PPFlurryAnalytics.LogMarketCashBuySetItem("SPENDCASH", "BUYSETITEM", this.getCashName(cashItem));
			MainGameData.Instance.actor.gameGold += gold;
			MainGameData.Instance.actor.gameRuby += ruby;
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("[다이아 세트]\\n({0}G+고귀한 루비 {1}개) 결제가 완료되었습니다.", string.Empty), PPUtil.ChangMoney(goldText), ruby), 1000030, "cancelCallback");
			break;
		}
		case 26:
		case 43:
		{
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			// Appends five separate entries of item 75 to ownGameItemArray; owning several copies
			// is stored as repeated entries.
			for (int i = 0; i < 5; i++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(75));
			}
			// The completion dialog offers to use one copy at once. Its confirm name,
			// useTimeRollBackCallback, selects item 75 before running useCallbackMessage.
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("[시간의되돌림 5개]\\n1년에 한번, 아이를 현재능력 그대로 현재나이 1월로 만들어 줍니다.\\n* 구매 후 바로 사용합니다\\n[시간의되돌림]을 사용하시겠습니까?", string.Empty), 1000026, "useTimeRollBackCallback", "cancelCallback");
			break;
		}
		case 28:
		case 45:
		{
			// Grants 190,000 gold and five item 75 entries, counting both a gold purchase and an
			// item purchase.
			MainGameData.Instance.actor.buyGameGoldCount++;
			gold = 190000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			PPFlurryAnalytics.LogMarketCashBuySetItem("SPENDCASH", "BUYSETITEM", this.getCashName(cashItem));
			MainGameData.Instance.actor.gameGold += gold;
			for (int j = 0; j < 5; j++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(75));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("[시간의되돌림 5개 + 190,000G]\\n1년에 한번, 아이를 현재능력 그대로 현재나이 1월로 만들어 줍니다.\\n* 구매 후 바로 사용합니다\\n[시간의되돌림]을 사용하시겠습니까?", string.Empty), 75, "okCallback", "cancelCallback");
			break;
		}
		case 31:
		case 48:
		{
			MainGameData.Instance.actor.buyGameRubyCount++;
			ruby = 10;
			// Index 48 is the 12-ruby variant of the 10-ruby pack at index 31.
			if (cashItem == 48)
			{
				ruby = 12;
			}
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			MainGameData.Instance.actor.gameRuby += ruby;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[고귀한 루비 {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				ruby
			}), 1000048, "cancelCallback");
			break;
		}
		case 32:
		case 49:
		{
			MainGameData.Instance.actor.buyGameRubyCount++;
			ruby = 100;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			MainGameData.Instance.actor.gameRuby += ruby;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[고귀한 루비 {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				ruby
			}), 1000032, "cancelCallback");
			break;
		}
		case 33:
		case 50:
		{
			MainGameData.Instance.actor.buyGameRubyCount++;
			ruby = 200;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			MainGameData.Instance.actor.gameRuby += ruby;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[고귀한 루비 {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				ruby
			}), 1000033, "cancelCallback");
			break;
		}
		case 34:
		case 51:
		{
			MainGameData.Instance.actor.buyGameRubyCount++;
			ruby = 500;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			MainGameData.Instance.actor.gameRuby += ruby;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[고귀한 루비 {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				ruby
			}), 1000034, "cancelCallback");
			break;
		}
		case 35:
		case 52:
		{
			// Noble set: 200 rubies and 50,000 gold, counted as both a ruby and a gold purchase,
			// with a set-item event.
			MainGameData.Instance.actor.buyGameRubyCount++;
			MainGameData.Instance.actor.buyGameGoldCount++;
			ruby = 200;
			gold = 50000;
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMERUBYCOUNT", this.getCashName(cashItem), ruby);
			PPFlurryAnalytics.LogMarketCashBuyGold("SPENDCASH", "CASHGAMEGOLDCOUNT", this.getCashName(cashItem), gold);
			PPFlurryAnalytics.LogMarketCashBuySetItem("SPENDCASH", "BUYSETITEM", this.getCashName(cashItem));
			goldText = PPUtil.NS("{0}", new object[]
			{
				gold
			});
			MainGameData.Instance.actor.gameRuby += ruby;
			MainGameData.Instance.actor.gameGold += gold;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[고귀한 세트]\\n(고귀한 루비 {0}개+{1}G)결제가 완료되었습니다.", string.Empty), new object[]
			{
				ruby,
				goldText
			}), 1000035, "cancelCallback");
			break;
		}
		case 36:
		case 53:
		{
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			// Ten entries of item 0 are appended, one for each unit shown in the completion text.
			itemCount = 10;
			for (int k = 0; k < itemCount; k++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(0));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[매직터치(스트레스) {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				itemCount
			}), 1000036, "cancelCallback");
			break;
		}
		case 37:
		case 54:
		{
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			itemCount = 10;
			for (int l = 0; l < itemCount; l++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(1));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[매직터치(비만탈출) {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				itemCount
			}), 1000037, "cancelCallback");
			break;
		}
		case 38:
		case 55:
		{
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			itemCount = 10;
			for (int m = 0; m < itemCount; m++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(55));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[매직터치(회초리) {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				itemCount
			}), 1000038, "cancelCallback");
			break;
		}
		case 39:
		case 56:
		{
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			itemCount = 10;
			for (int n = 0; n < itemCount; n++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(56));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[매직터치(쓰다듬기) {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				itemCount
			}), 1000039, "cancelCallback");
			break;
		}
		case 40:
		case 57:
		{
			// Functional set: ten item 0 entries followed by five item 75 entries, counted once as
			// an item purchase.
			MainGameData.Instance.actor.buyCashItemCount++;
			PPFlurryAnalytics.LogMarketCashBuyItem("SPENDCASH", "CASHITEMCOUNT", this.getCashName(cashItem));
			PPFlurryAnalytics.LogMarketCashBuySetItem("SPENDCASH", "BUYSETITEM", this.getCashName(cashItem));
			itemCount = 10;
			for (int i = 0; i < itemCount; i++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(0));
			}
			for (int j = 0; j < 5; j++)
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(75));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NS(PPUtil.NSLocalizedString("[기능성 세트]\\n(시간의되돌림 5개+매직터치(스트레스) {0}개]결제가 완료되었습니다.", string.Empty), new object[]
			{
				itemCount
			}), 1000040, "cancelCallback");
			break;
		}
		}
	}
	/// <summary>
	/// TStore cancel. It logs the cancel under the pending bundle's name, then clears the record
	/// and the lock; nothing is granted.
	/// </summary>
	public void onItemPurchaseCancel()
	{
		Debug.Log("onItemPurchaseCancel() " + this.requestCashItem);
		PPFlurryAnalytics.LogMarketItem("SPENDCASH", "CASHBUYUSERCANCEL", this.getCashName(this.requestCashItem), 0);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// Google cancel. The log uses the raw product id in place of a cash name.
	/// </summary>
	public void onItemPurchaseCancelGoogle(string productId)
	{
		Debug.Log("onItemPurchaseCancelGoogle() " + productId);
		PPFlurryAnalytics.LogMarketItem("SPENDCASH", "CASHBUYUSERCANCEL", productId, 0);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// Store failure. It shows an unavailable notice, logs a system failure and releases the lock
	/// so a new purchase can start.
	/// </summary>
	public void onErrorPurchase()
	{
		Debug.Log("onErrorPurchase() " + this.requestCashItem);
		this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("제품을 구입할 수 없는 상태입니다.", string.Empty), "requestFailCallbackMessage");
		PPFlurryAnalytics.LogMarketItem("SPENDCASH", "CASHBUYSYSTEMFAIL", this.getCashName(this.requestCashItem), 0);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	public void onErrorPurchaseGoogle(string productId)
	{
		Debug.Log("onErrorPurchaseGoogle() " + productId);
		this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("제품을 구입할 수 없는 상태입니다.", string.Empty), "requestFailCallbackMessage");
		PPFlurryAnalytics.LogMarketItem("SPENDCASH", "CASHBUYSYSTEMFAIL", productId, 0);
		this.requestCashItem = 0;
		this.isLockCashPurchase = false;
	}
	/// <summary>
	/// Only logs; the purchase state is left unchanged.
	/// </summary>
	public void onItemPurchaseRequestOK(string productId)
	{
		Debug.Log("onItemPurchaseRequestOK() " + productId);
	}
	/// <summary>
	/// Restore success. It shows a notice through SLMgr and leaves the purchase state alone.
	/// </summary>
	public void onRestoreTransactionsResponseResultOK()
	{
		Debug.Log("onItemPurchaseRequestOK()");
		this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("제품의 환불이 정상적으로 처리 되었습니다.", string.Empty), "requestFailCallbackMessage");
	}
	/// <summary>
	/// Restore failure. It shows a notice; errorCode appears only in the log.
	/// </summary>
	public void onRestoreTransactionsResponseError(string errorCode)
	{
		Debug.Log("onItemPurchaseRequestOK()" + errorCode);
		this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("제품을 활불하는데 에러가 발생했습니다.", string.Empty), "requestFailCallbackMessage");
	}
	/// <summary>
	/// Confirm handler for selling the owned entry chosen in Init. The price is 70% of itemGold,
	/// truncated: itemGold 999 gives 699.3, which credits 699. The entry is removed before the
	/// ownership check, so the item is unequipped only when the sold entry was its last copy and it
	/// was equipped.
	/// </summary>
	public void sellOkCallbackMessage()
	{
		// Proceeds only when CloseMessage returns true; otherwise the tap does nothing.
		if (this.SLMgr.CloseMessage())
		{
			// The own-array entry holds an item index, which then selects the CGameItem in
			// gameItemArray.
			int index = Convert.ToInt32(MainGameData.Instance.actor.ownGameItemArray[this._selectedOwnArrayIndex]);
			CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[index];
			PPFlurryAnalytics.LogGold("MAKEGOLD", "상점판매:" + cGameItem.itemName, (int)(float)(cGameItem.itemGold * 0.7));
			MainGameData.Instance.actor.gameGold += (int)(float)(cGameItem.itemGold * 0.7);
			// Formatting and later parsing give back the same integer, so Remove receives the item
			// index.
			string text = string.Format("{0:d}", cGameItem.itemIndex);
			MainGameData.Instance.actor.ownGameItemArray.RemoveAt(this._selectedOwnArrayIndex);
			if (!PPItemMgr.isOwnItem(cGameItem.itemIndex) && PPItemMgr.isEquipedItem(cGameItem.itemIndex))
			{
				MainGameData.Instance.actor.equipGameItemArray.Remove(int.Parse(text));
				this.SLMgr.ShowMessageForItemEquip(false, cGameItem.itemIndex, "cancelCallback");
			}
			// Cleared so that a later sell cannot reuse a position that has just been removed.
			this._selectedOwnArrayIndex = -1;
			// Saved before the done notice is shown.
			MainGameData.Instance.Save();
			this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("판매 완료되었습니다.", string.Empty), "cancelCallback");
		}
	}
	/// <summary>
	/// Confirm handler for Init2's unequip dialog. It removes _selectedItemIndex from
	/// equipGameItemArray, shows the unequipped state, clears the selection and saves.
	/// </summary>
	public void unEquipCallbackMessage()
	{
		if (!this.SLMgr.CloseMessage())
		{
			return;
		}
		string text = null;
		// The format-and-parse round trip yields the same integer that Remove then uses.
		text = string.Format("{0:d}", this._selectedItemIndex);
		MainGameData.Instance.actor.equipGameItemArray.Remove(int.Parse(text));
		this.SLMgr.ShowMessageForItemEquip(false, this._selectedItemIndex, "cancelCallback");
		this._selectedItemIndex = -1;
		MainGameData.Instance.Save();
	}
	/// <summary>
	/// Confirm handler for the equip dialogs from Init2 and buyOkCallbackMessage. If that dialog
	/// found a conflicting item, the conflicting item is removed first, so the net effect swaps the
	/// old item for the new one.
	/// </summary>
	public void equipCallbackMessage()
	{
		if (!this.SLMgr.CloseMessage())
		{
			return;
		}
		string text = null;
		// -1 means no conflict was recorded, and only the add below runs.
		if (this._equipedItemIndex != -1)
		{
			text = string.Format("{0:d}", this._equipedItemIndex);
			MainGameData.Instance.actor.equipGameItemArray.Remove(int.Parse(text));
			this.SLMgr.ShowMessageForItemEquip(false, this._equipedItemIndex, "cancelCallback");
			this._equipedItemIndex = -1;
		}
		text = string.Format("{0:d}", this._selectedItemIndex);
		MainGameData.Instance.actor.equipGameItemArray.Add(int.Parse(text));
		this.SLMgr.ShowMessageForItemEquip(true, this._selectedItemIndex, "cancelCallback");
		this._selectedItemIndex = -1;
		MainGameData.Instance.Save();
	}
	/// <summary>
	/// Completion-dialog confirm after the time-rollback cash bundle: it points the selection at
	/// item 75 and hands over to useCallbackMessage.
	/// </summary>
	private void useTimeRollBackCallback()
	{
		this._selectedItemIndex = 75;
		this.useCallbackMessage();
	}
	/// <summary>
	/// Confirm handler for using a consumable. Item 114 is treated as item 75. For item 75, the
	/// current year must not be below timeRollbackExpireYear and the month must not be January;
	/// either failure stops before anything is consumed. After that, one copy is removed, the game
	/// is saved, and the effect runs.
	/// </summary>
	public void useCallbackMessage()
	{
		if (this.SLMgr.CloseMessage())
		{
			if (this._selectedItemIndex == 114)
			{
				this._selectedItemIndex = 75;
			}
			if (this._selectedItemIndex == 75)
			{
				int year = 0;
				int month = 0;
				int day = 0;
				PPUtil.GetCurrentDate(ref year, ref month, ref day);
				// A year below timeRollbackExpireYear means the once-a-year use is still blocked.
				if (year < MainGameData.Instance.actor.timeRollbackExpireYear)
				{
					this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("이번년도에 이미 시간의 되돌림 아이템을 사용하셨습니다.", string.Empty), "cancelCallback");
					return;
				}
				// Month 1 is refused separately, even when the yearly block has expired.
				if (month == 1)
				{
					this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("지금이 1월이기 때문에 시간의 되돌림 아이템을  사용할 수 없습니다.", string.Empty), "cancelCallback");
					return;
				}
			}
			// Removal and Save come before the switch, so the consumed copy is stored even though
			// items 58 and 75 leave the scene right afterwards.
			PPItemMgr.removeAnItemInOwnItemArrayWithItemIndex(this._selectedItemIndex);
			MainGameData.Instance.Save();
			switch (this._selectedItemIndex)
			{
			// Items 58 and 75 each set their own MainGameData flag plus the return flag, then load
			// DefaultScene.
			case 58:
				PPFlurryAnalytics.LogMarket("GOLBAL", "SHOPCLOSE");
				MainGameData.Instance.isItemUseTimeWarp = true;
				MainGameData.Instance.isReturnFromOtherSceneToDefaultScene = true;
				Application.LoadLevel("DefaultScene");
				break;
			case 75:
				PPFlurryAnalytics.LogMarket("GOLBAL", "SHOPCLOSE");
				MainGameData.Instance.isItemUseTimeBack = true;
				MainGameData.Instance.isReturnFromOtherSceneToDefaultScene = true;
				Application.LoadLevel("DefaultScene");
				break;
			// Items 112 and 113 credit 7 and 13 rubies and save a second time to store the
			// balance.
			case 112:
				MainGameData.Instance.actor.gameRuby += 7;
				MainGameData.Instance.Save();
				break;
			case 113:
				MainGameData.Instance.actor.gameRuby += 13;
				MainGameData.Instance.Save();
				break;
			}
		}
	}
	/// <summary>
	/// Closes the current dialog; the store error and restore notices name it as their callback.
	/// </summary>
	public void requestFailCallbackMessage()
	{
		this.SLMgr.CloseMessage();
	}
	/// <summary>
	/// Confirm handler for buying an item with gold, reached from Init's non-cash branch. It checks
	/// the ruby cap for ruby items, charges the price, adds the item or its bundle, saves, updates
	/// spending and collection achievements, and shows a done notice. Then, if the item's type and
	/// the actor's age allow it, it opens the follow-up equip or use dialog.
	/// </summary>
	public void buyOkCallbackMessage()
	{
		if (this.SLMgr.CloseMessage())
		{
			CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[this._selectedItemIndex];
			// rubyTotal stays 0 for every other item, so only 112 and 113 can fail the cap.
			// Example: 995 rubies plus 7 gives 1,002, which is refused before any gold is charged.
			int rubyTotal = 0;
			if (cGameItem.itemIndex == 112)
			{
				rubyTotal = MainGameData.Instance.actor.gameRuby + 7;
			}
			else if (cGameItem.itemIndex == 113)
			{
				rubyTotal = MainGameData.Instance.actor.gameRuby + 13;
			}
			if (rubyTotal > 999)
			{
				this.SLMgr.ShowSimpleMessage(PPUtil.NS(PPUtil.NSLocalizedString("루비는 최대 {0}까지만 소유할 수 있습니다.", string.Empty), new object[]
				{
					999
				}), "closeCallback");
				return;
			}
			// The price comes from PPUtil.GetMarketItemPrice applied to the current marketSale.
			int price = PPUtil.GetMarketItemPrice(cGameItem.itemGold, MainGameData.Instance.marketSale);
			PPFlurryAnalytics.LogGold("SPENDGOLD", "상점구입:" + cGameItem.itemName, price);
			MainGameData.Instance.actor.gameGold -= price;
			if (cGameItem.itemIndex == 112 || cGameItem.itemIndex == 113)
			{
			}
			else if (cGameItem.itemIndex == 114)
			{
				for (int i = 0; i < 5; i++)
				{
					MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(75));
				}
			}
			else if (cGameItem.itemIndex == 115 || cGameItem.itemIndex == 116 || cGameItem.itemIndex == 117 || cGameItem.itemIndex == 118)
			{
				// Items 115 to 118 each give ten copies of one base item: 0, 1, 55 and 56
				// respectively.
				int giveItemIndex = 0;
				switch (cGameItem.itemIndex)
				{
				case 115:
					giveItemIndex = 0;
					break;
				case 116:
					giveItemIndex = 1;
					break;
				case 117:
					giveItemIndex = 55;
					break;
				case 118:
					giveItemIndex = 56;
					break;
				}
				for (int j = 0; j < 10; j++)
				{
					MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(giveItemIndex));
				}
			}
			else
			{
				// Any other item adds a single entry of its own index.
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(cGameItem.itemIndex));
			}
			MainGameData.Instance.Save();
			if (MainGameData.Instance.actor.spendGameGold >= 0)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4019L);
			}
			// spendGameGold accumulates the charged price. The 1,000, 10,000 and 100,000
			// thresholds are tested after the addition, so a purchase that crosses one fires it on
			// that purchase and on every later one.
			MainGameData.Instance.actor.spendGameGold += price;
			if (MainGameData.Instance.actor.spendGameGold >= 1000)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4020L);
			}
			if (MainGameData.Instance.actor.spendGameGold >= 10000)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4021L);
			}
			if (MainGameData.Instance.actor.spendGameGold >= 100000)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4063L);
			}
			// The three collection counts scan the whole inventory and only look at items below
			// index 59; repeated entries each count. Each achievement fires only when its count
			// equals the target exactly: 31 furniture pieces excluding subType 1, 7 clothes, and
			// 50 items that are neither type 0 nor type 5.
			int furnitureCount = 0;
			foreach (int ownIndex in MainGameData.Instance.actor.ownGameItemArray)
			{
				CGameItem ownItem = (CGameItem)MainGameData.Instance.gameItemArray[ownIndex];
				if (ownItem.itemType == 4 && ownItem.itemIndex < 59 && ownItem.itemSubType != 1)
				{
					furnitureCount++;
				}
			}
			if (furnitureCount == 31)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4022L);
			}
			int clothCount = 0;
			foreach (int ownIndex in MainGameData.Instance.actor.ownGameItemArray)
			{
				CGameItem ownItem = (CGameItem)MainGameData.Instance.gameItemArray[ownIndex];
				if (ownItem.itemType == 1 && ownItem.itemIndex < 59)
				{
					clothCount++;
				}
			}
			if (clothCount == 7)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4023L);
			}
			int itemCount = 0;
			foreach (int ownIndex in MainGameData.Instance.actor.ownGameItemArray)
			{
				CGameItem ownItem = (CGameItem)MainGameData.Instance.gameItemArray[ownIndex];
				if (ownItem.itemType != 0 && ownItem.itemType != 5 && ownItem.itemIndex < 59)
				{
					itemCount++;
				}
			}
			if (itemCount == 50)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4024L);
			}
			// Buying item 37 or item 40 fires its own dedicated achievement.
			if (cGameItem.itemIndex == 37)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4025L);
			}
			if (cGameItem.itemIndex == 40)
			{
				MainGameData.Instance.pmangPlus.updateArchievement(4026L);
			}
			this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("구입이 완료되었습니다.", string.Empty), "cancelCallback");
			// The follow-up dialog is built only for non-type-0 items the actor is old enough for.
			// _selectedItemIndex still points at the bought item, and the equip and use callbacks
			// rely on that.
			if (cGameItem.itemType != 0 && MainGameData.Instance.actor.GetAge() >= cGameItem.itemAgeLimit)
			{
				string itemEffectString = PPItemMgr.GetItemEffectString(cGameItem.itemIndex);
				string text = null;
				string message = null;
				CGameItem equipedItem = null;
				// Furniture conflicts are found by location. A found item is stored in
				// _equipedItemIndex so equipCallbackMessage removes it; subType 1 gets its own
				// wording.
				if (cGameItem.itemType == 4)
				{
					equipedItem = PPItemMgr.getDuplicatedLocationFunitureItemWithFunitureItemIndex(cGameItem.itemIndex);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						if (cGameItem.itemSubType == 1)
						{
							message = string.Format(PPUtil.NSLocalizedString("{0} 교체하시겠습니까? ", "애완동물 교체"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
						}
						else
						{
							message = string.Format(PPUtil.NSLocalizedString("{0} 교체하시겠습니까? ", "가구 교체"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
						}
					}
					else if (cGameItem.itemSubType == 1)
					{
						message = PPUtil.NSLocalizedString("애완동물을 방에 풀어놓으시겠습니까?", string.Empty);
					}
					else
					{
						message = PPUtil.NSLocalizedString("가구를 사용하시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 1)
				{
					// Clothes conflict with whatever clothing is currently equipped.
					equipedItem = PPItemMgr.getEquipedItemByItemType(ePPItemType.Cloth);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						message = string.Format(PPUtil.NSLocalizedString("{0} 바꿔입으시겠습니까?", "옷 갈아입기"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
					}
					else
					{
						message = PPUtil.NSLocalizedString("옷을 입으시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 2 || cGameItem.itemType == 3)
				{
					// Types 2 and 3 are cast to ePPItemType to find the equipped item of the same
					// type.
					equipedItem = PPItemMgr.getEquipedItemByItemType((ePPItemType)cGameItem.itemType);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						message = string.Format(PPUtil.NSLocalizedString("{0} 교체하시겠습니까?", "장비 변경"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
					}
					else
					{
						message = PPUtil.NSLocalizedString("장비하시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 5)
				{
					message = PPUtil.NSLocalizedString("사용하시겠습니까?", "아이템 사용");
				}
				// message stays null for item types not handled above, and such items get an
				// info-only dialog.
				if (message == null)
				{
					text = string.Format("{0}", cGameItem.itemName);
					if (!itemEffectString.Equals(string.Empty))
					{
						text = string.Format("{0} ({1})", text, itemEffectString);
					}
					text = string.Format("{0}\\n {1}", text, cGameItem.itemComment);
					this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "cancelCallback");
				}
				else
				{
					text = string.Format("{0}", cGameItem.itemName);
					if (!itemEffectString.Equals(string.Empty))
					{
						text = string.Format("{0} ({1})", text, itemEffectString);
					}
					text = string.Format("{0}\\n {1}", text, cGameItem.itemComment);
					text = string.Format("{0}\\n\\n{1}", text, message);
					if (cGameItem.itemType == 5)
					{
						// Items 75, 112 and 113 replace the text with a short notice and go
						// straight to useCallbackMessage, without offering a choice.
						if (cGameItem.itemIndex == 75)
						{
							text = PPUtil.NSLocalizedString("시간의 되돌림 아이템을 바로 사용합니다.", string.Empty);
							this.SLMgr.ShowMessage(text, "useCallbackMessage");
						}
						else if (cGameItem.itemIndex == 112 || cGameItem.itemIndex == 113)
						{
							text = PPUtil.NSLocalizedString("루비 아이템을 바로 충전합니다.", string.Empty);
							this.SLMgr.ShowMessage(text, "useCallbackMessage");
						}
						else
						{
							this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "useCallbackMessage", "cancelCallback");
						}
					}
					else
					{
						this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "equipCallback", "cancelCallback");
					}
				}
			}
		}
	}
	/// <summary>
	/// Builds the dialog for an item picked from the actor's own list, by item index. An equipped
	/// item gets an unequip prompt. Otherwise, if the actor's age allows, it gets a prompt to equip
	/// or use it, with conflicts found the same way as in buyOkCallbackMessage. Items above the age
	/// limit get an info-only dialog.
	/// </summary>
	public void Init2(int itemtag)
	{
		this._selectedItemIndex = itemtag;
		// Cleared first, so a conflict left over from an earlier dialog is not removed by
		// equipCallbackMessage.
		this._equipedItemIndex = -1;
		CGameItem cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[this._selectedItemIndex];
		CGameItem equipedItem = null;
		bool isEquiped = PPItemMgr.isEquipedItem(cGameItem.itemIndex);
		string itemEffectString = PPItemMgr.GetItemEffectString(cGameItem.itemIndex);
		string text = null;
		string message = null;
		if (isEquiped)
		{
			// subType 1 is tested before itemType, so its wording takes precedence over the
			// type-based wording.
			if (cGameItem.itemSubType == 1)
			{
				message = PPUtil.NSLocalizedString("애완동물을 방안에서 내보내시겠습니까?", string.Empty);
			}
			else if (cGameItem.itemType == 4)
			{
				message = PPUtil.NSLocalizedString("가구를 치우시겠습니까?", string.Empty);
			}
			else if (cGameItem.itemType == 1)
			{
				message = PPUtil.NSLocalizedString("평상복으로 갈아입으시겠습니까?", string.Empty);
			}
			else
			{
				message = PPUtil.NSLocalizedString("장비를 해제하시겠습니까?", string.Empty);
			}
			text = string.Format("[{0}]", cGameItem.itemName);
			if (!itemEffectString.Equals(string.Empty))
			{
				text += itemEffectString;
			}
			text = text + "\n" + cGameItem.itemComment;
			// The age limit is appended only when it is positive.
			if (cGameItem.itemAgeLimit > 0)
			{
				text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
			}
			text = text + "\\n\\n" + message;
			this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "unEquipCallback", "cancelCallback");
		}
		else
		{
			// Below the age limit no message is built, and the info-only branch further down runs.
			if (MainGameData.Instance.actor.GetAge() >= cGameItem.itemAgeLimit)
			{
				if (cGameItem.itemType == 4)
				{
					equipedItem = PPItemMgr.getDuplicatedLocationFunitureItemWithFunitureItemIndex(cGameItem.itemIndex);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						if (cGameItem.itemSubType == 1)
						{
							message = string.Format(PPUtil.NSLocalizedString("{0} 교대시키시겠습니까?", "애완동물 교체"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
						}
						else
						{
							message = string.Format(PPUtil.NSLocalizedString("{0}  교체하시겠습니까?", "가구 교체"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
						}
					}
					else if (cGameItem.itemSubType == 1)
					{
						message = PPUtil.NSLocalizedString("애완동물을 방에 풀어놓으시겠습니까?", string.Empty);
					}
					else
					{
						message = PPUtil.NSLocalizedString("가구를 사용하시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 1)
				{
					equipedItem = PPItemMgr.getEquipedItemByItemType(ePPItemType.Cloth);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						message = string.Format(PPUtil.NSLocalizedString("{0}  바꿔입으시겠습니까?", "옷 갈아입기"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
					}
					else
					{
						message = PPUtil.NSLocalizedString("옷을 입으시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 2 || cGameItem.itemType == 3)
				{
					equipedItem = PPItemMgr.getEquipedItemByItemType((ePPItemType)cGameItem.itemType);
					if (equipedItem != null)
					{
						this._equipedItemIndex = equipedItem.itemIndex;
						message = string.Format(PPUtil.NSLocalizedString("{0}  교체하시겠습니까?", "장비 변경"), PPUtil.PPJOSA(equipedItem.itemName, "와"));
					}
					else
					{
						message = PPUtil.NSLocalizedString("장비하시겠습니까?", string.Empty);
					}
				}
				else if (cGameItem.itemType == 5)
				{
					message = PPUtil.NSLocalizedString("사용하시겠습니까?", "아이템 사용");
				}
			}
			if (message == null)
			{
				text = string.Format("{0}", cGameItem.itemName);
				if (!itemEffectString.Equals(string.Empty))
				{
					text = string.Format("{0} ({1})", text, itemEffectString);
				}
				text = string.Format("{0}\\n{1}", text, cGameItem.itemComment);
				if (cGameItem.itemAgeLimit > 0)
				{
					text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
				}
				this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "cancelCallback");
			}
			else
			{
				text = string.Format("{0}", cGameItem.itemName);
				if (!itemEffectString.Equals(string.Empty))
				{
					text = string.Format("{0} ({1})", text, itemEffectString);
				}
				text = string.Format("{0}\\n{1}", text, cGameItem.itemComment);
				if (cGameItem.itemAgeLimit > 0)
				{
					text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
				}
				text = string.Format("{0}\\n\\n{1}", text, message);
				if (cGameItem.itemType == 5)
				{
					this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "useCallbackMessage", "cancelCallback");
				}
				else
				{
					this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "equipCallback", "cancelCallback");
				}
			}
		}
	}
	/// <summary>
	/// Entry point for a shop tap. A tag of 1000 or more refers to an owned entry rather than a
	/// shop item. Menu 3 is the cash shop: there _selectedItemIndex is a row of cashArray with the
	/// price in column 1 and the gold amount in column 2, and each confirm routes to a buy or
	/// request handler. Other menus describe a gold-priced item and choose between sell,
	/// already-owned, buy and not-enough-gold dialogs.
	/// </summary>
	public void Init(double[,] cashArray, int itemtag, int selectedMenuIndex)
	{
		string str = null;
		CGameItem cGameItem = null;
		// For a tag of 1000 or more, itemtag % 10000 indexes ownGameItemArray to fetch the item
		// index, and itemtag % 1000 is kept as the position for selling.
		bool isOwnArrayItem = ((itemtag >= 1000) ? true : false);
		this._selectedItemIndex = itemtag % 10000;
		bool isOwned = false;
		if (isOwnArrayItem)
		{
			this._selectedItemIndex = Convert.ToInt32(MainGameData.Instance.actor.ownGameItemArray[this._selectedItemIndex]);
			this._selectedOwnArrayIndex = itemtag % 1000;
		}
		Debug.Log(string.Concat(new object[]
		{
			"?????????",
			selectedMenuIndex,
			" ",
			this._selectedItemIndex
		}));
		// Menu 3 is the cash shop; every other menu falls into the gold item branch at the end.
		if (selectedMenuIndex == 3)
		{
			Debug.Log(string.Concat(new object[]
			{
				"2 ?????????",
				selectedMenuIndex,
				" ",
				this._selectedItemIndex
			}));
			// Indices 6 to 8 show the price in dollars from cents: a cashArray value of 299 gives
			// 299 / 100.0, formatted with f2 as 2.99.
			if (this._selectedItemIndex == 6)
			{
				str = string.Format(PPUtil.NSLocalizedString("아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴]를 {0:f2}$에 결제하시겠습니까?", string.Empty), cashArray[this._selectedItemIndex, 1] / 100.0);
				this.SLMgr.ShowMessageForMarket("[시간의모래바퀴]", str, 58, "buyOkCallback", "CloseSystemMessage");
			}
			else if (this._selectedItemIndex == 7)
			{
				str = string.Format(PPUtil.NSLocalizedString("아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴*2]를 {0:f2}$에 결제하시겠습니까?", string.Empty), cashArray[this._selectedItemIndex, 1] / 100.0);
				this.SLMgr.ShowMessageForMarket("[시간의모래바퀴]*2", str, 58, "buyOkCallback", "CloseSystemMessage");
			}
			else if (this._selectedItemIndex == 8)
			{
				str = string.Format(PPUtil.NSLocalizedString("아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴*3]를 {0:f2}$에 결제하시겠습니까?", string.Empty), cashArray[this._selectedItemIndex, 1] / 100.0);
				this.SLMgr.ShowMessageForMarket("[시간의모래바퀴]*3", str, 58, "buyOkCallback", "CloseSystemMessage");
			}
			else if (this._selectedItemIndex == 9)
			{
				str = string.Format(PPUtil.NSLocalizedString("[크리스마스 세트(가구 12종)](비소모성)을 {0:f2}$에 결제하시겠습니까?", string.Empty), cashArray[this._selectedItemIndex, 1] / 100.0);
				// Cash product icons are numbered 1000000 plus an offset, while items use their
				// own icon index.
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + this._selectedItemIndex, "buyOkCallback", "CloseSystemMessage");
			}
			else if (this._selectedItemIndex == 26 || this._selectedItemIndex == 43)
			{
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				string itemTitle = PPUtil.NSLocalizedString("시간의되돌림 5개", string.Empty);
				str = string.Format(PPUtil.NSLocalizedString("[{0}]\\n1년에 한번, 아이를 현재능력 그대로 현재나이 1월로 만들어 줍니다.\\n\\n[시간의되돌림 5개]를 {1}원에 결제하시겠습니까?", string.Empty), itemTitle, PPUtil.ChangMoney(priceText));
				int iconIndex = 26;
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "CloseSystemMessage");
			}
			else if (this._selectedItemIndex == 28 || this._selectedItemIndex == 45)
			{
				// The text is built from item 75's name and comment, with the bonus gold from
				// cashArray column 2.
				int iconIndex = 75;
				cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[iconIndex];
				string goldText = PPUtil.NS("{0}", new object[]
				{
					(int)cashArray[this._selectedItemIndex, 2]
				});
				if (this._selectedItemIndex == 28 || this._selectedItemIndex == 45)
				{
					str = string.Format(PPUtil.NSLocalizedString("[{0} 5개 + {1}G]\\n{2}\\n더불어 {3}G도 지급됩니다.", string.Empty), new object[]
					{
						cGameItem.itemName,
						PPUtil.ChangMoney(goldText),
						cGameItem.itemComment,
						PPUtil.ChangMoney(goldText)
					});
				}
				else
				{
					str = string.Format(PPUtil.NSLocalizedString("[{0} + {1}G]\\n{2} 더불어 {3}G도 지급됩니다.", string.Empty), new object[]
					{
						cGameItem.itemName,
						PPUtil.ChangMoney(goldText),
						cGameItem.itemComment,
						PPUtil.ChangMoney(goldText)
					});
				}
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				str = string.Format(PPUtil.NSLocalizedString("{0}\\n{1}원에 결제하시겠습니까?", string.Empty), str, PPUtil.ChangMoney(priceText));
				this.SLMgr.ShowMessageForMarket(string.Empty, str, iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 12 || this._selectedItemIndex == 13 || this._selectedItemIndex == 14 || this._selectedItemIndex == 15 || this._selectedItemIndex == 16 || this._selectedItemIndex == 17 || this._selectedItemIndex == 18 || this._selectedItemIndex == 19 || this._selectedItemIndex == 20 || this._selectedItemIndex == 21 || this._selectedItemIndex == 22 || this._selectedItemIndex == 23)
			{
				// Pet and hanbok products 12 to 23 map to the item they give (91, 92, 93, 95 or
				// 96). Products 15 and 18 are the set: they count as owned if any of items 97 to
				// 101 is owned, and they use the marker 1000015 in place of an item index.
				int itemIndex = -1;
				if (this._selectedItemIndex == 12)
				{
					itemIndex = 91;
				}
				else if (this._selectedItemIndex == 13)
				{
					itemIndex = 92;
				}
				else if (this._selectedItemIndex == 14)
				{
					itemIndex = 93;
				}
				else if (this._selectedItemIndex == 21)
				{
					itemIndex = 91;
				}
				else if (this._selectedItemIndex == 22)
				{
					itemIndex = 92;
				}
				else if (this._selectedItemIndex == 23)
				{
					itemIndex = 93;
				}
				else if (this._selectedItemIndex == 16)
				{
					itemIndex = 95;
				}
				else if (this._selectedItemIndex == 17)
				{
					itemIndex = 96;
				}
				else if (this._selectedItemIndex == 19)
				{
					itemIndex = 95;
				}
				else if (this._selectedItemIndex == 20)
				{
					itemIndex = 96;
				}
				if (itemIndex != -1)
				{
					cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
					isOwned = PPItemMgr.isOwnItem(cGameItem.itemIndex);
				}
				if (this._selectedItemIndex == 15 || this._selectedItemIndex == 18)
				{
					if (PPItemMgr.isOwnItem(97) || PPItemMgr.isOwnItem(98) || PPItemMgr.isOwnItem(99) || PPItemMgr.isOwnItem(100) || PPItemMgr.isOwnItem(101))
					{
						isOwned = true;
					}
					itemIndex = 1000015;
				}
				// An unowned product gets a purchase prompt. An owned one gets a duplicate notice
				// and a DUPFAIL log, so the same pet, hanbok or set cannot be bought again.
				if (!isOwned)
				{
					if (this._selectedItemIndex == 15)
					{
						str = string.Format("{0}\\n{1}\\n", PPUtil.NSLocalizedString("[한옥 세트]", string.Empty), PPUtil.NSLocalizedString("\\n 한옥용 벽지, 바닥, 병풍, 침대, 방석 이 포함되어 있는 세트입니다.", string.Empty));
						itemIndex = 1000015;
					}
					else if (this._selectedItemIndex == 18)
					{
						// d3 pads the gold amount to at least three digits, so 50 shows as 050.
						str = string.Format("{0} + {1:d3}G\\n{2}{3:d3}{4}\\n", new object[]
						{
							PPUtil.NSLocalizedString("한옥 세트", string.Empty),
							(int)cashArray[this._selectedItemIndex, 2],
							PPUtil.NSLocalizedString("한옥용 벽지, 바닥, 병풍, 침대, 방석이 포함되어 있는 세트입니다. 더불어 ", string.Empty),
							(int)cashArray[this._selectedItemIndex, 2],
							PPUtil.NSLocalizedString("G도 지급됩니다.", string.Empty)
						});
						itemIndex = 1000015;
					}
					else if (this._selectedItemIndex == 19 || this._selectedItemIndex == 20 || this._selectedItemIndex == 21 || this._selectedItemIndex == 22 || this._selectedItemIndex == 23)
					{
						cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
						str = string.Format(PPUtil.NSLocalizedString("[{0} + {1:d3}G]({2})\\n{3} 더불어 {4:d3}G도 지급됩니다.", string.Empty), new object[]
						{
							cGameItem.itemName,
							(int)cashArray[this._selectedItemIndex, 2],
							PPItemMgr.GetItemEffectString(itemIndex),
							cGameItem.itemComment,
							(int)cashArray[this._selectedItemIndex, 2]
						});
					}
					else
					{
						cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
						str = string.Format("[{0}]({1})\\n{2}\\n", cGameItem.itemName, PPItemMgr.GetItemEffectString(itemIndex), cGameItem.itemComment);
					}
					string priceText = PPUtil.NS("{0}", new object[]
					{
						cashArray[this._selectedItemIndex, 1]
					});
					str = string.Format(PPUtil.NSLocalizedString("{0}\\n{1}원에 결제하시겠습니까?", string.Empty), str, priceText);
					this.SLMgr.ShowMessageForMarket(string.Empty, str, itemIndex, "startProductsRequestWithIndex", "cancelCallback");
				}
				else
				{
					cGameItem = null;
					// Values of 1000000 or more are set markers, not gameItemArray indices, so no
					// item is looked up for them.
					if (itemIndex < 1000000)
					{
						cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
					}
					PPFlurryAnalytics.LogMarketItem("SPENDCASH", "DUPFAIL", string.Empty, 0);
					string message = null;
					if (cGameItem != null && cGameItem.itemSubType == 1)
					{
						message = PPUtil.NSLocalizedString("이미 데리고 있는 애완동물입니다.", string.Empty);
					}
					else
					{
						message = PPUtil.NSLocalizedString("이미 가지고 있는 아이템입니다.", string.Empty);
					}
					if (cGameItem != null)
					{
						this.SLMgr.ShowMessageForMarket(string.Empty, message, cGameItem.itemIconIndex, "cancelCallback");
					}
					else
					{
						this.SLMgr.ShowMessageForMarket(string.Empty, message, itemIndex, "cancelCallback");
					}
				}
			}
			else if (this._selectedItemIndex == 11)
			{
				// Splits the gold amount for display: 1,200,000 gives 1200 and 0, which shows as
				// 1200,000.
				str = string.Format(PPUtil.NSLocalizedString("[다이아 세트]\\n[{0:d3},{1:d3} G]와 [시간의모래바퀴]*3를\\n {2:f2}$에 결제하시겠습니까?", string.Empty), (int)cashArray[this._selectedItemIndex, 2] / 1000, (int)cashArray[this._selectedItemIndex, 2] % 1000, cashArray[this._selectedItemIndex, 1] / 100.0);
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + this._selectedItemIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 24 || this._selectedItemIndex == 25 || this._selectedItemIndex == 27 || this._selectedItemIndex == 29 || this._selectedItemIndex == 41 || this._selectedItemIndex == 42 || this._selectedItemIndex == 44 || this._selectedItemIndex == 46)
			{
				string goldText = PPUtil.NS("{0}", new object[]
				{
					(int)cashArray[this._selectedItemIndex, 2]
				});
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				string stringWarning = PPUtil.NSLocalizedString("\\n*본 상품은 구매시 즉시 사용되므로 청약철회가 불가합니다.*", string.Empty);
				str = string.Format(PPUtil.NSLocalizedString("{0}G를 {1}원에 결제하시겠습니까?{2}", string.Empty), PPUtil.ChangMoney(goldText), PPUtil.ChangMoney(priceText), stringWarning);
				Debug.Log("str=" + str);
				Debug.Log("stringWarning=" + stringWarning);
				int iconIndex = 0;
				if (this._selectedItemIndex == 24 || this._selectedItemIndex == 41)
				{
					iconIndex = 0;
				}
				else if (this._selectedItemIndex == 25 || this._selectedItemIndex == 42)
				{
					iconIndex = 4;
				}
				else if (this._selectedItemIndex == 27 || this._selectedItemIndex == 44)
				{
					iconIndex = 10;
				}
				else if (this._selectedItemIndex == 29 || this._selectedItemIndex == 46)
				{
					iconIndex = 10;
				}
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 31 || this._selectedItemIndex == 32 || this._selectedItemIndex == 33 || this._selectedItemIndex == 34 || this._selectedItemIndex == 48 || this._selectedItemIndex == 49 || this._selectedItemIndex == 50 || this._selectedItemIndex == 51)
			{
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				string rubyName = PPUtil.NSLocalizedString("고귀한 루비", string.Empty);
				string rubyComment = PPUtil.NSLocalizedString("딸아이의 미래를 책임지는 고귀한 루비입니다. 미래를 좋은 방향으로 이끌어줍니다.", string.Empty);
				string stringWarning = PPUtil.NSLocalizedString("\\n*본 상품은 구매시 즉시 사용되므로 청약철회가 불가합니다.*", string.Empty);
				int rubyCount = 0;
				int iconIndex = 0;
				// Ruby packs map to their ruby count and icon; index 48 is the 12-ruby variant.
				switch (this._selectedItemIndex)
				{
				case 31:
					iconIndex = 31;
					rubyCount = 10;
					break;
				case 32:
				case 49:
					iconIndex = 32;
					rubyCount = 100;
					break;
				case 33:
				case 50:
					iconIndex = 33;
					rubyCount = 200;
					break;
				case 34:
				case 51:
					iconIndex = 34;
					rubyCount = 500;
					break;
				case 48:
					iconIndex = 48;
					rubyCount = 12;
					break;
				}
				string title = PPUtil.NS(PPUtil.NSLocalizedString("[{0} {1}개]", string.Empty), new object[]
				{
					rubyName,
					rubyCount
				});
				str = string.Format(PPUtil.NSLocalizedString("{0}\\n{1}\\n\\n[{2} {3}개]를 {4}원에 결제하시겠습니까?{5}", string.Empty), new object[]
				{
					title,
					rubyComment,
					rubyName,
					rubyCount,
					PPUtil.ChangMoney(priceText),
					stringWarning
				});
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 30 || this._selectedItemIndex == 35 || this._selectedItemIndex == 47 || this._selectedItemIndex == 52)
			{
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				string goldText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 2]
				});
				string rubyName = PPUtil.NSLocalizedString("고귀한 루비", string.Empty);
				string stringWarning = PPUtil.NSLocalizedString("\\n*본 상품은 구매시 즉시 사용되므로 청약철회가 불가합니다.*", string.Empty);
				string setName = string.Empty;
				int rubyCount = 0;
				int iconIndex = 0;
				// Diamond and noble sets differ only in name, ruby count, icon and the order of
				// gold and rubies in the text.
				if (this._selectedItemIndex == 30 || this._selectedItemIndex == 47)
				{
					setName = PPUtil.NSLocalizedString("다이아 세트", string.Empty);
					rubyCount = 100;
					iconIndex = 30;
				}
				else if (this._selectedItemIndex == 35 || this._selectedItemIndex == 52)
				{
					setName = PPUtil.NSLocalizedString("고귀한 세트", string.Empty);
					rubyCount = 200;
					iconIndex = 35;
				}
				string title = PPUtil.NS("[{0}]", new object[]
				{
					setName
				});
				if (this._selectedItemIndex == 30 || this._selectedItemIndex == 47)
				{
					str = string.Format(PPUtil.NSLocalizedString("{0}\\n[{1}G+{2} {3}개]를 {4}원에 결제하시겠습니까?{5}", string.Empty), new object[]
					{
						title,
						PPUtil.ChangMoney(goldText),
						rubyName,
						rubyCount,
						PPUtil.ChangMoney(priceText),
						stringWarning
					});
				}
				else if (this._selectedItemIndex == 35 || this._selectedItemIndex == 52)
				{
					str = string.Format(PPUtil.NSLocalizedString("{0}\\n[{1} {2}개+{3}G]를 {4}원에 결제하시겠습니까?{5}", string.Empty), new object[]
					{
						title,
						rubyName,
						rubyCount,
						PPUtil.ChangMoney(goldText),
						PPUtil.ChangMoney(priceText),
						stringWarning
					});
				}
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 36 || this._selectedItemIndex == 37 || this._selectedItemIndex == 38 || this._selectedItemIndex == 39 || this._selectedItemIndex == 53 || this._selectedItemIndex == 54 || this._selectedItemIndex == 55 || this._selectedItemIndex == 56)
			{
				int itemIndex = 0;
				int iconIndex = 0;
				// Magic-touch packs describe ten copies of item 0, 1, 55 or 56, using that item's
				// name and comment.
				switch (this._selectedItemIndex)
				{
				case 36:
				case 53:
					iconIndex = 36;
					itemIndex = 0;
					break;
				case 37:
				case 54:
					iconIndex = 37;
					itemIndex = 1;
					break;
				case 38:
				case 55:
					iconIndex = 38;
					itemIndex = 55;
					break;
				case 39:
				case 56:
					iconIndex = 39;
					itemIndex = 56;
					break;
				}
				cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				int itemCount = 10;
				string title = PPUtil.NS(PPUtil.NSLocalizedString("[{0} {1}개]", string.Empty), new object[]
				{
					cGameItem.itemName,
					itemCount
				});
				str = string.Format(PPUtil.NSLocalizedString("{0}\\n{1}\\n\\n[{2} {3}개]를 {4}원에 결제하시겠습니까?", string.Empty), new object[]
				{
					title,
					cGameItem.itemComment,
					cGameItem.itemName,
					itemCount,
					PPUtil.ChangMoney(priceText)
				});
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else if (this._selectedItemIndex == 40 || this._selectedItemIndex == 57)
			{
				// The functional-set text is built from the names of item 75 and item 0 with their
				// counts of 5 and 10.
				int iconIndex = 40;
				string setName = PPUtil.NSLocalizedString("기능성 세트", string.Empty);
				int timeRollbackIndex = 75;
				int timeRollbackCount = 5;
				int magicTouchIndex = 0;
				int magicTouchCount = 10;
				CGameItem timeRollbackItem = (CGameItem)MainGameData.Instance.gameItemArray[timeRollbackIndex];
				CGameItem magicTouchItem = (CGameItem)MainGameData.Instance.gameItemArray[magicTouchIndex];
				string title = PPUtil.NS("[{0}]", new object[]
				{
					setName
				});
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				string contents = PPUtil.NS(PPUtil.NSLocalizedString("[{0} {1}개+{2} {3}개]", string.Empty), new object[]
				{
					timeRollbackItem.itemName,
					timeRollbackCount,
					magicTouchItem.itemName,
					magicTouchCount
				});
				str = string.Format(PPUtil.NSLocalizedString("{0}\\n{1}를 {2}원에 결제하시겠습니까?", string.Empty), title, contents, PPUtil.ChangMoney(priceText));
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + iconIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
			else
			{
				// Any other cash index shows a plain gold prompt with icon 1000000 plus the index.
				Debug.Log(string.Concat(new object[]
				{
					"2.5 ?????????",
					selectedMenuIndex,
					" ",
					this._selectedItemIndex,
					" ",
					(int)cashArray[this._selectedItemIndex, 2] / 1000
				}));
				string goldText = PPUtil.NS("{0}", new object[]
				{
					(int)cashArray[this._selectedItemIndex, 2]
				});
				string priceText = PPUtil.NS("{0}", new object[]
				{
					cashArray[this._selectedItemIndex, 1]
				});
				str = string.Format(PPUtil.NSLocalizedString("{0}G를 {1}원에 결제하시겠습니까?", string.Empty), PPUtil.ChangMoney(goldText), PPUtil.ChangMoney(priceText));
				this.SLMgr.ShowMessageForMarket(string.Empty, str, 1000000 + this._selectedItemIndex, "startProductsRequestWithIndex", "cancelCallback");
			}
		}
		else
		{
			Debug.Log("3 ?????????");
			// marketItemPrice is itemGold times marketSale, truncated: 1000 times 0.8 gives 800.
			// sellPrice is 70% of itemGold, truncated.
			cGameItem = (CGameItem)MainGameData.Instance.gameItemArray[this._selectedItemIndex];
			int marketItemPrice = (int)(cGameItem.itemGold * MainGameData.Instance.marketSale);
			int sellPrice = (int)(float)(cGameItem.itemGold * 0.7);
			bool isOwnItem = PPItemMgr.isOwnItem(cGameItem.itemIndex);
			string text = null;
			string message = null;
			string notice = null;
			string itemEffectString = PPItemMgr.GetItemEffectString(cGameItem.itemIndex);
			// An owned entry tapped from the own list is offered for sale, except items 58, 59, 60
			// and 75, which get a not-for-sale notice.
			if (isOwnItem)
			{
				if (isOwnArrayItem)
				{
					text = string.Format(PPUtil.NSLocalizedString("[{0}]", string.Empty), cGameItem.itemName);
					if (!itemEffectString.Equals(string.Empty))
					{
						text += itemEffectString;
					}
					text = text + "\n" + cGameItem.itemComment;
					if (cGameItem.itemAgeLimit > 0)
					{
						text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
					}
					if (cGameItem.itemIndex == 59 || cGameItem.itemIndex == 60 || cGameItem.itemIndex == 58 || cGameItem.itemIndex == 75)
					{
						message = PPUtil.NSLocalizedString("(판매가 불가능한 아이템입니다.)", string.Empty);
						text = string.Format("{0}\\n\\n{1:d}", text, message);
						this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "cancelCallback");
					}
					else
					{
						message = string.Format(PPUtil.NSLocalizedString("{0} {1} 골드에 판매하시겠습니까?", string.Empty), PPUtil.PPJOSA(cGameItem.itemName, "을"), sellPrice);
						text = string.Format("{0}\\n\\n{1}", text, message);
						this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "sellOkCallback", "cancelCallback");
					}
					return;
				}
				// An owned item tapped in the shop: items not of type 0 or 5 only show an
				// already-owned notice. Types 0 and 5 fall through and can be bought again.
				if (cGameItem.itemType != 0 && cGameItem.itemType != 5)
				{
					if (cGameItem.itemSubType == 1)
					{
						notice = PPUtil.NSLocalizedString("이미 데리고 있는 애완동물입니다.", string.Empty);
					}
					else
					{
						notice = PPUtil.NSLocalizedString("이미 가지고 있는 아이템입니다.", string.Empty);
					}
					text = string.Format("[{0}]", cGameItem.itemName);
					if (!itemEffectString.Equals(string.Empty))
					{
						text += itemEffectString;
					}
					text = text + "\n" + cGameItem.itemComment;
					if (cGameItem.itemAgeLimit > 0)
					{
						text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
					}
					text = string.Format("{0}\\n\\n* {1} *", text, notice);
					this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "cancelCallback");
					return;
				}
			}
			// Affordability compares against marketItemPrice, and equality passes: 800 gold buys
			// an 800-gold item.
			if (MainGameData.Instance.actor.gameGold >= marketItemPrice)
			{
				// Item 75 is refused while its yearly block has not expired. The January rule is
				// checked only at use time.
				if (cGameItem.itemIndex == 75)
				{
					int year = 0;
					int month = 0;
					int day = 0;
					PPUtil.GetCurrentDate(ref year, ref month, ref day);
					if (year < MainGameData.Instance.actor.timeRollbackExpireYear)
					{
						this.SLMgr.ShowMessage(PPUtil.NSLocalizedString("이번년도에 이미 시간의 되돌림 아이템을 사용하셨습니다.", string.Empty), "cancelCallback");
						return;
					}
				}
				// Already-owned consumables get buy-more wording rather than plain buy wording.
				if (isOwnItem)
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 추가로 구입하시겠습니까?", string.Empty), cGameItem.itemName);
				}
				else
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 구입하시겠습니까?", string.Empty), cGameItem.itemName);
				}
				text = string.Format(PPUtil.NSLocalizedString("[{0}]", string.Empty), cGameItem.itemName);
				if (!itemEffectString.Equals(string.Empty))
				{
					text += itemEffectString;
				}
				text = text + "\n" + cGameItem.itemComment;
				if (cGameItem.itemAgeLimit > 0)
				{
					text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
				}
				text = string.Format("{0}\\n\\n* {1} *", text, message);
				this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "buyOkCallback", "cancelCallback");
			}
			else
			{
				// Not enough gold: an info-only dialog with no buy callback.
				notice = PPUtil.NSLocalizedString("골드가 부족해서 구입할수없습니다", string.Empty);
				text = string.Format("{0}", cGameItem.itemName);
				if (!itemEffectString.Equals(string.Empty))
				{
					text = string.Format("{0} ({1})", text, itemEffectString);
				}
				text = string.Format("{0}\\n{1}", text, cGameItem.itemComment);
				text = string.Format("{0}\\n\\n* {1}*", text, notice);
				if (cGameItem.itemAgeLimit > 0)
				{
					text = string.Format(PPUtil.NSLocalizedString("{0} ({1:d}) {2}", string.Empty), text, cGameItem.itemAgeLimit, PPUtil.NSLocalizedString("세이상", "나이"));
				}
				this.SLMgr.ShowMessageForMarket(string.Empty, text, cGameItem.itemIconIndex, "cancelCallback");
			}
		}
	}
	/// <summary>
	/// Credits a purchase identified by store product id, taking gold amounts from cashItemArray
	/// column 2. Tiers 01 to 06 read rows 0 to 5, tier 10 reads row 10, the gold-and-time product
	/// row 11, pet sets rows 21 to 23, the gold new-year set row 18, and the hanbok gold sets rows
	/// 19 and 20. Unknown ids change nothing. It never touches the purchase lock or
	/// requestCashItem.
	/// </summary>
	public void setPurchased(string productIdentifier, ref int[,] cashItemArray)
	{
		CGameItem cGameItem = null;
		if (productIdentifier.Equals("ppGameGoldTier01"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[0, 2];
		}
		else if (productIdentifier.Equals("ppGameGoldTier02"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[1, 2];
		}
		else if (productIdentifier.Equals("ppGameGoldTier03"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[2, 2];
		}
		else if (productIdentifier.Equals("ppGameGoldTier04"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[3, 2];
		}
		else if (productIdentifier.Equals("ppGameGoldTier05"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[4, 2];
		}
		else if (productIdentifier.Equals("ppGameGoldTier06"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[5, 2];
		}
		else if (productIdentifier.Equals("ppTimemachineTier01"))
		{
			// Time-machine tiers add one to three entries of item 58 and select it, so the
			// dialog's confirm consumes one copy through useCallbackMessage.
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			this._selectedItemIndex = 58;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("[시간의모래바퀴]\\n아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴]를 사용하시겠습니까?", string.Empty), 58, "useCallbackMessage", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppTimemachineTier02"))
		{
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			this._selectedItemIndex = 58;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("[시간의모래바퀴]*2\\n아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴*2]를 사용하시겠습니까?", string.Empty), 58, "useCallbackMessage", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppTimemachineTier03"))
		{
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			this._selectedItemIndex = 58;
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("[시간의모래바퀴]*3\\n아이를 현재능력 그대로 18세로 만들어줍니다.\\n[시간의모래바퀴*3]를 사용하시겠습니까?", string.Empty), 58, "useCallbackMessage", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppChristmasTier01"))
		{
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(76));
			if (!PPItemMgr.isOwnItem(76))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(76));
			}
			// Items 77 to 87 are added only when not already owned, so a repeat purchase does not
			// duplicate them.
			if (!PPItemMgr.isOwnItem(77))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(77));
			}
			if (!PPItemMgr.isOwnItem(78))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(78));
			}
			if (!PPItemMgr.isOwnItem(79))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(79));
			}
			if (!PPItemMgr.isOwnItem(80))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(80));
			}
			if (!PPItemMgr.isOwnItem(81))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(81));
			}
			if (!PPItemMgr.isOwnItem(82))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(82));
			}
			if (!PPItemMgr.isOwnItem(83))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(83));
			}
			if (!PPItemMgr.isOwnItem(84))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(84));
			}
			if (!PPItemMgr.isOwnItem(85))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(85));
			}
			if (!PPItemMgr.isOwnItem(86))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(86));
			}
			if (!PPItemMgr.isOwnItem(87))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(87));
			}
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("\\n\\n크리스마스 세트(가구 12종) 결제가 완료되었습니다. 아이템-가구에서 확인하세요.", string.Empty), 1000000 + this._selectedItemIndex, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppGameGoldTier10"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[10, 2];
			// The gold is shown split at the thousands with d3: 50,000 gives 50 and 0, which shows
			// as 50,000.
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n{0:d},{1:d3} G 결제가 완료되었습니다.", string.Empty), cashItemArray[10, 2] / 1000, cashItemArray[10, 2] % 1000), 1000000 + this._selectedItemIndex, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppGameGold_Time"))
		{
			MainGameData.Instance.actor.gameGold += cashItemArray[11, 2];
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(58));
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n{0:d},{1:d3} G와 [시간의모래바퀴)*3 결제가 완료되었습니다.", string.Empty), cashItemArray[11, 2] / 1000, cashItemArray[11, 2] % 1000), 1000000 + this._selectedItemIndex, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSoloTier2"))
		{
			// Single-pet products add the pet only when it is not already owned, but always show
			// the completion dialog.
			if (!PPItemMgr.isOwnItem(91))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(91));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(91);
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 91, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSoloTier3"))
		{
			if (!PPItemMgr.isOwnItem(92))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(92));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(92);
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 92, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSoloTier4"))
		{
			if (!PPItemMgr.isOwnItem(93))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(93));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(93);
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 93, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSetTier3"))
		{
			if (!PPItemMgr.isOwnItem(91))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(91));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(91);
			// Pet sets also add the bonus gold from their cashItemArray row.
			MainGameData.Instance.actor.gameGold += cashItemArray[21, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 91, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSetTier4"))
		{
			if (!PPItemMgr.isOwnItem(92))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(92));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(92);
			MainGameData.Instance.actor.gameGold += cashItemArray[22, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 92, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppPetSetTier8"))
		{
			if (!PPItemMgr.isOwnItem(93))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(Convert.ToInt32(93));
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(93);
			MainGameData.Instance.actor.gameGold += cashItemArray[23, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 93, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppNewYearSetTier3"))
		{
			// New-year sets add items 97 to 101 with no ownership check; Init blocks the purchase
			// when any of them is already owned.
			MainGameData.Instance.actor.ownGameItemArray.Add(97);
			MainGameData.Instance.actor.ownGameItemArray.Add(98);
			MainGameData.Instance.actor.ownGameItemArray.Add(99);
			MainGameData.Instance.actor.ownGameItemArray.Add(100);
			MainGameData.Instance.actor.ownGameItemArray.Add(101);
			this.SLMgr.ShowMessageForMarket(string.Empty, PPUtil.NSLocalizedString("\\n\\n한옥 꾸미기 세트 결제가 완료되었습니다.", string.Empty), 1000009, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppNewYearSetWithGoldTier4"))
		{
			MainGameData.Instance.actor.ownGameItemArray.Add(97);
			MainGameData.Instance.actor.ownGameItemArray.Add(98);
			MainGameData.Instance.actor.ownGameItemArray.Add(99);
			MainGameData.Instance.actor.ownGameItemArray.Add(100);
			MainGameData.Instance.actor.ownGameItemArray.Add(101);
			MainGameData.Instance.actor.gameGold += cashItemArray[18, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n한옥 꾸미기 세트 + {0:3d}G 결제가 완료되었습니다.", string.Empty), cashItemArray[18, 2]), 1000009, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppHanbokType2Tier4"))
		{
			// Hanbok products add item 95 or 96 only when it is not owned; the gold variants also
			// add their row's bonus.
			if (!PPItemMgr.isOwnItem(95))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(95);
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(95);
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 95, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppHanbokType2WithGoldTier5"))
		{
			if (!PPItemMgr.isOwnItem(95))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(95);
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(95);
			MainGameData.Instance.actor.gameGold += cashItemArray[19, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 95, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppHanbokType3Tier4"))
		{
			if (!PPItemMgr.isOwnItem(96))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(96);
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(96);
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 96, "okCallback", "cancelCallback");
		}
		else if (productIdentifier.Equals("ppHanbokType3WithGoldTier5"))
		{
			if (!PPItemMgr.isOwnItem(96))
			{
				MainGameData.Instance.actor.ownGameItemArray.Add(96);
			}
			cGameItem = PPItemMgr.getGameItemWithItemIndex(96);
			MainGameData.Instance.actor.gameGold += cashItemArray[20, 2];
			this.SLMgr.ShowMessageForMarket(string.Empty, string.Format(PPUtil.NSLocalizedString("\\n\\n\\n[{0}] 결제가 완료되었습니다.", string.Empty), cGameItem.itemName), 96, "okCallback", "cancelCallback");
		}
	}
}
