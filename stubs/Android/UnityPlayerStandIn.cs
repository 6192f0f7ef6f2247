// Stand-in for the Java class com.unity3d.player.UnityPlayer and the game's Android activity
// (UnityPlayer.currentActivity) with its store billing plug-in: initIAP (T-Store billing init),
// _popPurchaseDlg (T-Store purchase) and purchaseGoogleCheckOut (Google checkout). The store is
// not here: a purchase is answered unpaid (see StoreBilling), by the callbacks MarketMessageControl
// has for it, sent by name to the object "market" that holds it, in a later frame.
using UnityEngine;

sealed class UnityPlayerStandIn : AndroidJavaStandIn
{
	public override object Call(string methodName, object[] args)
	{
		Debug.Log("UnityPlayer." + methodName + ": not served");
		return null;
	}

	public override object GetStatic(string fieldName)
	{
		if (fieldName == "currentActivity") return new AndroidJavaObject(new GameActivityStandIn());
		Debug.Log("UnityPlayer." + fieldName + ": not served");
		return null;
	}
}

sealed class GameActivityStandIn : AndroidJavaStandIn
{
	// The object that holds MarketMessageControl, named so in the market scene.
	const string Market = "market";

	public override object Call(string methodName, object[] args)
	{
		switch (methodName)
		{
			case "initIAP":
				StoreBilling.TStoreReady = true;
				Debug.Log("Activity.initIAP: T-Store billing initialised");
				break;
			case "_popPurchaseDlg":
				if (StoreBilling.Answer("T-Store", (string)args[0])) JavaMessages.Send(Market, "onItemPurchaseComplete", null);
				else JavaMessages.Send(Market, "onItemPurchaseCancel", null);
				break;
			case "purchaseGoogleCheckOut":
				string productId = (string)args[0];
				if (StoreBilling.Answer("Google checkout", productId)) JavaMessages.Send(Market, "onItemPurchaseCompleteGoogle", productId);
				else JavaMessages.Send(Market, "onItemPurchaseCancelGoogle", productId);
				break;
			default:
				Debug.Log("Activity." + methodName + ": logged only");
				break;
		}
		return null;
	}
}
