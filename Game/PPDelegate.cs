/*
 * Gives a Unity component a set of virtual callbacks, each taking one string. Their default bodies
 * write the string to the Unity console behind a "[Receive: " prefix and do nothing else. A
 * subclass overrides the callbacks it needs, and any callback it does not override only logs. The
 * one callback with more behaviour, queryPurchaseProperties, decodes its string as JSON, pulls out
 * "transaction_id" and passes it to PPPlugController.setPurchaseProperties with an empty second
 * argument. No fields are declared, so the callbacks share no state and can arrive in any order
 * without one affecting another.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Derives from MonoBehaviour, so an instance must be attached to a GameObject rather than created
/// with new. Every method here is public, takes a single string and returns void, which is the
/// shape Unity's SendMessage can invoke by method name. If callers reach these methods that way,
/// renaming one or changing its signature stops that callback from arriving, because such dispatch
/// matches the exact name.
/// </summary>
public class PPDelegate : MonoBehaviour {
	/// <summary>
	/// Most operations come as a did/failedTo pair taking the same string. An override should
	/// usually handle both, because overriding only the success path leaves failures to the base
	/// body, which just logs. Calling base from an override keeps the console line. Skipping base
	/// drops only the log, since the base body has no other effect.
	/// </summary>
	public	virtual	void didAutoLogIn(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToAutoLogIn(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didLogIn(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToLogIn(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// didLogOut has no failedTo counterpart in this class, so there is no failure callback to
	/// handle for it.
	/// </summary>
	public	virtual	void didLogOut(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveMyProfile(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveMyProfile(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didCertifyAdult(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToCertifyAdult(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// The four interlock-change callbacks here have only a did form, so an override cannot tell a
	/// failed change apart from one that never reported.
	/// </summary>
	public	virtual	void didChangeFacebookInterlock(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didChangeTwitterInterlock(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didChangeWeiboInterlock(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didChangeKaixinInterlock(string msg) {Debug.Log("[Receive:" + msg);}
	/// <summary>
	/// This close-view callback is a single notification without a failure twin, like
	/// didClosePromotionBanner and didResetDevice further down.
	/// </summary>
	public	virtual	void didClosePmangPlusView(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// Score and achievement results arrive as plain strings. The base body never inspects msg, so
	/// any parsing of the result is left to an override.
	/// </summary>
	public	virtual	void didUpdateMyScore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToUpdateMyScore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didUpdateMyAchievement(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToUpdateMyAchievement(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didUnlockMyAchievement(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToUnlockMyAchievement(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPostToFacebook(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPostToFacebook(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPostToTwitter(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPostToTwitter(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPostMessage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPostMessage(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// The retrieval and listing callbacks from here on carry their payload in msg, unparsed. The
	/// base class keeps nothing, so an override that needs the data later must store it itself.
	/// </summary>
	public	virtual	void didRetrieveChildAreaInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveChildAreaInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveLeaderboardSpec(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveLeaderboardSpec(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveFriendRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveFriendRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveFullRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveFullRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveAchievementInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveAchievementInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveAdjoinFriendRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveAdjoinFriendRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRetrieveAdjoinFullRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRetrieveAdjoinFullRankingInfos(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListMyAppFriends(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListMyAppFriends(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListMembers(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListMembers(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didSearchMembers(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToSearchMembers(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didClosePromotionBanner(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didResetDevice(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListPromotionBanners(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListPromotionBanners(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListNotices(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListNotices(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetNotice(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetNotice(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// Storage results follow the same pattern. Whatever stored value or key list msg carries is
	/// discarded after logging unless an override reads it.
	/// </summary>
	public	virtual	void didSaveValueToStorage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToSaveValueToStorage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetValueFromStorage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetValueFromStorage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListKeysFromStorage(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListKeysFromStorage(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// The product and purchase callbacks from here on are also log-only by default. A game that
	/// relies on them to grant or consume items must override the relevant ones, because nothing
	/// here records which transaction a success refers to.
	/// </summary>
	public	virtual	void didListProducts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListProducts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListProductsByCategory(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListProductsByCategory(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRegisterProductOfAppleAppStore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRegisterProductOfAppleAppStore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListInventoryItems(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListInventoryItems(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListInventoryItemsByType(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListInventoryItemsByType(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didConsumeProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToConsumeProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didCancelPurchase(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToCancelPurchase(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didOpenPurchaseProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToOpenPurchaseProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListGameCurrencyProducts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListGameCurrencyProducts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListGameCurrencyProductsByCategory(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListGameCurrencyProductsByCategory(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRegisterGameCurrencyProductOfAppleAppStore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRegisterGameCurrencyProductOfAppleAppStore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPurchaseGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPurchaseGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// Pay-info results are not checked by the base class either. Acting on a didValidatePayinfo
	/// string requires an override that parses it and decides what it means.
	/// </summary>
	public	virtual	void didListInvalidPayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListInvalidPayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didValidatePayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToValidatePayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetPayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetPayinfo(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPurchaseProductsSingleId(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPurchaseProductsSingleId(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPurchaseProductsMultiId(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPurchaseProductsMultiId(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListAccounts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListAccounts(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListGameCurrencyProductTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListGameCurrencyProductTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didDeductAccount(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToDeductAccount(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didOpenPurchaseGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToOpenPurchaseGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListIncompleteTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListIncompleteTransactions(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetTransaction(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetTransaction(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// didCompleteRestoredTransaction has no failure twin here, while didCompleteTransaction is
	/// paired with failedToCompleteTransaction.
	/// </summary>
	public	virtual	void didCompleteRestoredTransaction(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didCompleteTransaction(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToCompleteTransaction(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRegisterProductOfTstore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRegisterProductOfTstore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didRegisterGameCurrencyProductOfTstore(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRegisterGameCurrencyProductOfTstore(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// These request-info callbacks hold their data only inside msg, and the base body does not
	/// forward it anywhere.
	/// </summary>
	public	virtual	void didGetGoogleIAPRequestInfoForProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetGoogleIAPRequestInfoForProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetGoogleIAPRequestInfoForGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetGoogleIAPRequestInfoForGameCurrencyProduct(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didGetQuest(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToGetQuest(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListQuestgroups(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListQuestgroups(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didListQuests(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToListQuests(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didCompleteQuest(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToCompleteQuest(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didCompleteQuests(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToCompleteQuests(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// Push-token registration and unregistration each have a did/failedTo pair. Nothing here
	/// tracks whether a token is currently registered, so an override that cares must keep that
	/// state itself.
	/// </summary>
	public	virtual	void didRegisterDeviceTokenToPushServer(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToRegisterDeviceTokenToPushServer(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didUnregisterDeviceTokenToPushServer(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToUnregisterDeviceTokenToPushServer(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didFirstPurchaseOfNonconsumable(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToFirstPurchaseOfNonconsumable(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didOpenPurchase(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToOpenPurchase(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// The profile and nickname updates are single notifications with no failedTo form.
	/// </summary>
	public	virtual	void didUpdateProfile(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didUpdateNickname(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void didPurchase(string msg) {Debug.Log("[Receive: " + msg);}
	public	virtual	void failedToPurchase(string msg) {Debug.Log("[Receive: " + msg);}

    /// <param name="msg">
    /// Unityの外部機能より受け取る文字列
    /// </param>
    public virtual void queryPurchaseProperties(string msg) {
        // Logs before decoding, so the raw string still reaches the console if the decoding or the
        // casts below throw.
        Debug.Log("[Receive: " + msg);
        // The decoded result is cast to Hashtable. A non-null result of another type makes the
        // cast throw InvalidCastException. A null result passes the cast but makes the key lookup
        // on the next line throw NullReferenceException.
        Hashtable table = (Hashtable) PPJSON.JSON.JsonDecode(msg);
        // Hashtable returns null for a missing key, so a message without "transaction_id" yields a
        // null id, which is then passed on. A value of a type other than string makes the cast
        // throw. For example, if the decoded table maps "transaction_id" to the string "abc",
        // transactionId is "abc".
        string transactionId = (string)table["transaction_id"];
        // The call always gets string.Empty as its second argument, whatever else msg contained;
        // with the example above it is setPurchaseProperties("abc", ""). No other key in msg is
        // read here.
        PPPlugController.setPurchaseProperties(transactionId, string.Empty);
    }

	/// <summary>
	/// incompletePurchase has no did/failedTo pair and, like the rest, only logs unless overridden.
	/// </summary>
	public	virtual	void incompletePurchase(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// Unlike the other callbacks, this body logs a fixed label instead of msg, so the base class
	/// never sends the string's content to the console. An override that needs the content must
	/// read msg itself.
	/// </summary>
	public	virtual	void didRestoreCompletedPurchases(string msg) {Debug.Log("[Receive: didRestoreCompletedPurchases");}
	public	virtual	void failedToRestoreCompletedPurchases(string msg) {Debug.Log("[Receive: " + msg);}
	/// <summary>
	/// This failure callback has no matching did form in this class; the only adult-certification
	/// success callback here is didCertifyAdult.
	/// </summary>
	public	virtual	void failedToCertifyAdultPmang(string msg) {Debug.Log("[Receive: " + msg);}
}
