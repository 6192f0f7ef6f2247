// Stand-in for the store's billing (T-Store, Google checkout, and the portal SDK's purchases):
// no store can be reached here, so every purchase is answered NOT paid, as a player's cancel.
// Only a test's own call, AnswerNextPurchasePaid, makes the next purchase answer paid; nothing in
// the start program or the game reaches it. No key, receipt or signature is made or checked.
using System.Collections.Generic;
using UnityEngine;

public static class StoreBilling
{
	static bool nextPaid;
	static int transactions;

	// The product ids asked for, in order, and the transactions the game finished.
	public static readonly List<string> Requests = new List<string>();
	public static readonly List<string> Finished = new List<string>();

	// Set by the T-Store billing init (initIAP).
	public static bool TStoreReady { get; internal set; }

	// For tests only: the next purchase, whichever store it goes to, is answered paid.
	public static void AnswerNextPurchasePaid()
	{
		nextPaid = true;
	}

	internal static void Clear()
	{
		nextPaid = false;
		Requests.Clear();
		Finished.Clear();
	}

	// Records the request; true when it is to be answered paid (the test's switch, used up).
	internal static bool Answer(string store, string productId)
	{
		Requests.Add(productId);
		bool paid = nextPaid;
		nextPaid = false;
		Debug.Log(store + " purchase of " + productId + ": " + (paid ? "paid (set by a test)" : "not paid (cancelled)"));
		return paid;
	}

	// A local number for a paid purchase: not a store's transaction or receipt.
	internal static string NewTransactionId()
	{
		transactions++;
		return "standin-transaction-" + transactions;
	}
}
