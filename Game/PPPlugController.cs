/*
 * Bridges Unity code to an Android Java facade object through AndroidJavaObject: every public
 * static method forwards its arguments, in order, to the Java method of the same name. The
 * initializer must succeed first, because it creates the one shared static facade that every other
 * method dereferences without a null check. Void methods use the untyped Call and return nothing
 * to the caller, while the others return the bool or string produced by the Java method unchanged.
 * Enum arguments cross either as member names, in the initializer, or as integer values, in the
 * storage and toast banner calls.
 */
using System;
using UnityEngine;

public class PPPlugController : MonoBehaviour
{
    /// <summary>
    /// Single facade shared by every method; it stays null until the initializer finds an activity
    /// and is never reset here, so it is created at most once per process.
    /// </summary>
    private static AndroidJavaObject ppFacade = null;


    /// <summary>
    /// Builds a 20-character string from a Random seeded with the current tick count cast to int;
    /// each character is floor(26 × r + 65) for r in [0,1), giving codes 65 to 90, the capital
    /// letters A to Z. For r = 0.5 the code is 78, which is N.
    /// </summary>
    private static string trasactionId()
    {
        System.Random random = new System.Random((int)DateTime.Now.Ticks);

        string transactionId = string.Empty;
        char ch;

        int length = 20;
        for (int index = 0; index < length; index++)
        {
            // The double is already floored, so ToInt32 converts it exactly; since r stays below 1
            // the value stays below 91.
            ch = Convert.ToChar(Convert.ToInt32(Math.Floor(26 * random.NextDouble() + 65)));
            transactionId += ch;
        }

        return transactionId;
    }

    /// <summary>
    /// A second call returns false without touching the existing facade, so the return value alone
    /// does not separate a repeat call from a failure.
    /// </summary>
    public static bool initializePmangPlus(string gameObject, int appId, string appKey, string appSecret, bool isStandalone, int apiServer, Country country, bool adultAuthRequired, ScreenOrientation screenOrientation, LogLevel logLeven, PG pg, string gcmSenderId)
    {
        if (ppFacade != null) return false;

        // Unity's player class exposes the current Android activity, which is passed to Java as
        // the first argument.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // With no activity the facade stays null and false is returned, so a later call can try
        // again.
        if (activity != null)
        {
            ppFacade = new AndroidJavaObject("com.pmangplus.unity3d.PPFacade");
            // Country, orientation, log level and pg enums are sent as their member names via
            // ToString, not as numbers.
            return ppFacade.Call<bool>("initializePmangPlus", activity, gameObject, appId, appKey, appSecret, isStandalone, apiServer, country.ToString(), adultAuthRequired, screenOrientation.ToString(), logLeven.ToString(), pg.ToString(), gcmSenderId);
        }

        return false;
    }

    /// <summary>
    /// Always returns true; the Java call's outcome is not inspected, and like every method below
    /// it throws if the facade was never created.
    /// </summary>
    public static bool initializePurchase(string[] key, string[] value) {
        ppFacade.Call("initializePurchase", key, value);
        return true;
    }

    public static void displaySDKVersion(bool display)
    {
        ppFacade.Call("displaySDKVersion", display);
    }

    public static void setArea(string area)
    {
        ppFacade.Call("setArea", area);
    }

    public static void myProfile()
    {
        ppFacade.Call("myProfile");
    }

    public static void autoLogin()
    {
        ppFacade.Call("autoLogin");
    }

    public static void openLogin()
    {
        ppFacade.Call("openLogin");
    }

    public static void openHome(int index)
    {
        ppFacade.Call("openHome", index);
    }

    public static void openLeaderboard()
    {
        ppFacade.Call("openLeaderboard");
    }

    public static void openLeaderboardDetail(int leaderboardID)
    {
        ppFacade.Call("openLeaderboardDetail", leaderboardID);
    }

    public static void openAchievement()
    {
        ppFacade.Call("openAchievement");
    }

    /// <summary>
    /// The score is a long, so it reaches Java as a 64-bit value; no range check is done here.
    /// </summary>
    public static void updateMyScore(long score, int leaderboard, string area)
    {
        ppFacade.Call("updateMyScore", score, leaderboard, area);
    }

    public static void updateMyAchievement(int achievement)
    {
        ppFacade.Call("updateMyAchievement", achievement);
    }

    public static void unlockMyAchievement(int achievement)
    {
        ppFacade.Call("unlockMyAchievement", achievement);
    }

    /// <summary>
    /// The message goes out unchanged, with no length or content check here.
    /// </summary>
    public static void postToFacebook(string message)
    {
        ppFacade.Call("postToFacebook", message);
    }

    public static void postToTwitter(string message)
    {
        ppFacade.Call("postToTwitter", message);
    }

    public static void openMessagePosting(int sns_type, string message)
    {
        ppFacade.Call("openMessagePosting", sns_type, message);
    }

    public static void listAreas(int area)
    {
        ppFacade.Call("listAreas", area);
    }

    public static void listLeaderboards()
    {
        ppFacade.Call("listLeaderboards");
    }

    /// <summary>
    /// start and size are forwarded as given for paging; nothing here checks that they are
    /// non-negative.
    /// </summary>
    public static void friendListFromLeaderboard(int leaderboard, int _event, int period, string area, int start, int size)
    {
        ppFacade.Call("friendListFromLeaderboard", leaderboard, _event, period, area, start, size);
    }

    public static void fullListFromLeaderboard(int leaderboard, int _event, int period, string area, int start, int size)
    {
        ppFacade.Call("fullListFromLeaderboard", leaderboard, _event, period, area, start, size);
    }

    public static void listAchievements()
    {
        ppFacade.Call("listAchievements");
    }

    /// <summary>
    /// Unlike the full and friend list calls above, this variant takes no start offset, only a
    /// size.
    /// </summary>
    public static void adjoinfriendListFromLeaderboard(int leaderboard, int _event, int period, string area, int size)
    {
        ppFacade.Call("adjoinfriendListFromLeaderboard", leaderboard, _event, period, area, size);
    }

    public static void adjoinfullListFromLeaderboard(int leaderboard, int _event, int period, string area, int size)
    {
        ppFacade.Call("adjoinfullListFromLeaderboard", leaderboard, _event, period, area, size);
    }

    public static void listProducts()
    {
        ppFacade.Call("listProducts");
    }

    public static void getProduct(int productId)
    {
        ppFacade.Call("getProduct", productId);
    }

    public static void listProductsByCategory(string productCategory)
    {
        ppFacade.Call("listProductsByCategory", productCategory);
    }

    public static void listInventoryItems()
    {
        ppFacade.Call("listInventoryItems");
    }

    public static void listInventoryItemsByType(string productLifeType)
    {
        ppFacade.Call("listInventoryItemsByType", productLifeType);
    }

    public static void consumeProduct(int productId, int buyId)
    {
        ppFacade.Call("consumeProduct", productId, buyId);
    }

    /// <summary>
    /// Returns the string produced by the Java method directly, with no parsing here.
    /// </summary>
    public static string openPurchaseProduct(int productId, string gameAuth)
    {
        return ppFacade.Call<string>("openPurchaseProduct", productId, gameAuth);
    }

    public static void firstPurchaseOfNonconsumable(int productId)
    {
        ppFacade.Call("firstPurchaseOfNonconsumable", productId);
    }

    public static void listGameCurrencyProducts()
    {
        ppFacade.Call("listGameCurrencyProducts");
    }

    public static void getGameCurrencyProduct(int productId)
    {
        ppFacade.Call("getGameCurrencyProduct", productId);
    }

    public static void listGameCurrencyProductsByCategory(string productCategory)
    {
        ppFacade.Call("listGameCurrencyProductsByCategory", productCategory);
    }

    public static string openPurchaseGameCurrencyProduct(int productId)
    {
        return ppFacade.Call<string>("openPurchaseGameCurrencyProduct", productId);
    }

    /// <summary>
    /// The five values are sent in this fixed order, and AndroidJavaObject matches the Java method
    /// by name and argument types, so a reordering fails at runtime rather than at compile time.
    /// </summary>
    public static string openPurchase(string storeInappId, int pmangplusProductId, string pmangplusProductType, string pmangplusGameAuth, int memberId)
    {
        return ppFacade.Call<string>("openPurchase", storeInappId, pmangplusProductId, pmangplusProductType, pmangplusGameAuth, memberId);
    }

    public static string purchaseProductsSingleId(int productId, int accountId, int amount, string gameAuth)
    {
        return ppFacade.Call<string>("purchaseProductsSingleId", productId, accountId, amount, gameAuth);
    }

    /// <summary>
    /// arraySize is sent as given rather than taken from productIds.Length, so callers must keep
    /// the two consistent.
    /// </summary>
    public static string purchaseProductsMultiId(int[] productIds, int arraySize, int accountId, string gameAuth)
    {
        return ppFacade.Call<string>("purchaseProductsMultiId", productIds, arraySize, accountId, gameAuth);
    }

    public static string purchaseGameCurrencyProduct(int productId, int toMemberId)
    {
        return ppFacade.Call<string>("purchaseGameCurrencyProduct", productId, toMemberId);
    }

    public static void listAccounts()
    {
        ppFacade.Call("listAccounts");
    }

    public static void listGameCurrencyProductTransactions(int accountId, int start, int size)
    {
        ppFacade.Call("listGameCurrencyProductTransactions", accountId, start, size);
    }

    public static void deductAccount(int accountId, int cash, int point, int mileage, string reason)
    {
        ppFacade.Call("deductAccount", accountId, cash, point, mileage, reason);
    }

    public static void listTransactions()
    {
        ppFacade.Call("listTransactions");
    }

    /// <summary>
    /// Looks up one transaction by its string ID and returns nothing to the caller.
    /// </summary>
    public static void getTransaction(string transactionId)
    {
        ppFacade.Call("getTransaction", transactionId);
    }

    public static void listIncompleteTransactions()
    {
        ppFacade.Call("listIncompleteTransactions");
    }

    public static void completeTransaction(string transactionId, string gameAuth)
    {
        ppFacade.Call("completeTransaction", transactionId, gameAuth);
    }

    /// <summary>
    /// The storage type enum is sent as its integer value, unlike the initializer's enums, which
    /// are sent as names.
    /// </summary>
    public static void saveValueToStorage(Storage_Type storageType, string data, string key)
    {
        ppFacade.Call("saveValueToStorage", (int)storageType, data, key);
    }

    /// <summary>
    /// Returns nothing, so the stored value is not available from this call's result.
    /// </summary>
    public static void getValueFromStorage(Storage_Type storageType, int memberId, string key)
    {
        ppFacade.Call("getValueFromStorage", (int)storageType, memberId, key);
    }

    public static void listKeysFromStorage(Storage_Type storageType)
    {
        ppFacade.Call("listKeysFromStorage", (int)storageType);
    }

    public static void resetDevice(){
        ppFacade.Call("resetDevice");
    }

    public static void listMyAppFriends(int start, int size)
    {
        ppFacade.Call("listMyAppFriends", start, size);
    }

    /// <summary>
    /// As with the multi-product purchase, arraySize is forwarded independently of
    /// memberIds.Length.
    /// </summary>
    public static void listMembers(int[] memberIds, int arraySize)
    {
        ppFacade.Call("listMembers", memberIds, arraySize);
    }

    /// <summary>
    /// appId here is its own argument, separate from the one given to the initializer.
    /// </summary>
    public static void searchMembers(string query, int field, int start, int size, int appId, bool includeFriends)
    {
        ppFacade.Call("searchMembers", query, field, start, size, appId, includeFriends);
    }

    //------------------------
    // Banner and Quest
    // -----------------------
    public static void showToastBanner(int bannerType)
    {
        ppFacade.Call("showToastBanner", bannerType);
    }

    /// <summary>
    /// Returns the Java method's boolean result unchanged.
    /// </summary>
    public static bool openPromotionBanner(string keyword)
    {
        return ppFacade.Call<bool>("openPromotionBanner", keyword);
    }

    public static bool openPromotionTextBanner(string keyword)
    {
        return ppFacade.Call<bool>("openPromotionTextBanner", keyword);
    }

    public static void listPromotionBanners()
    {
        ppFacade.Call("listPromotionBanners");
    }

    public static void getQuest(int questId)
    {
        ppFacade.Call("getQuest", questId);
    }

    public static void listQuestgroups()
    {
        ppFacade.Call("listQuestgroups");
    }

    /// <summary>
    /// repeatType and completeType are plain strings, so a misspelled value still compiles and is
    /// not checked here.
    /// </summary>
    public static void listQuests(int questgroupId, string repeatType, string completeType)
    {
        ppFacade.Call("listQuests", questgroupId, repeatType, completeType);
    }

    public static void completeQuest(int questId, string completeType, int amount, string gameAuth)
    {
        ppFacade.Call("completeQuest", questId, completeType, amount, gameAuth);
    }

    /// <summary>
    /// One completeType and amount are sent together with the whole array of quest IDs.
    /// </summary>
    public static void completeQuests(int[] questIds, int arraySize, string completeType, int amount, string gameAuth)
    {
        ppFacade.Call("completeQuests", questIds, arraySize, completeType, amount, gameAuth);
    }

    //------------------------
    // Notice
    // -----------------------

    public static void listNotices(int start, int size)
    {
        ppFacade.Call("listNotices", start, size);
    }

    /// <summary>
    /// The notice number is passed straight through; only listNotices takes paging arguments.
    /// </summary>
    public static void getNotice(int notice)
    {
        ppFacade.Call("getNotice", notice);
    }

    //------------------------
    // Toast Banner
    // -----------------------

    public static void updateToastBannerDisplayState(TOASTBANNER_DISPLAY_STATE state, int bannerType)
    {
        // The display state enum is sent as its integer value, so reordering its members changes
        // what Java receives.
        ppFacade.Call("updateToastBannerDisplayState", (int)state, bannerType);
    }

    //------------------------
    // T Store IAP
    // -----------------------

    public static void registerProductOfTstore(string tstoreAppId, string pmangPlusProductId, string payId, string tid)
    {
        ppFacade.Call("registerProductOfTstore", tstoreAppId, pmangPlusProductId, payId, tid);
    }

    /// <summary>
    /// Same as the product registration above, plus a target member ID as the fifth argument.
    /// </summary>
    public static void registerGameCurrencyProductOfTstore(string tstoreAppId, string pmangPlusProductId, string payId, string tid, int toMemberId)
    {
        ppFacade.Call("registerGameCurrencyProductOfTstore", tstoreAppId, pmangPlusProductId, payId, tid, toMemberId);
    }

    //------------------------
    // Google IAP
    // -----------------------
    public static string getGoogleIAPRequestInfoForProduct(int productId, string gameAuth)
    {
        // Returns the request info string from the facade for a product ID and game auth, without
        // parsing it.
        return ppFacade.Call<string>("getGoogleIAPRequestInfoForProduct", productId, gameAuth);
    }

    public static string getGoogleIAPRequestInfoForGameCurrencyProduct(int productId, int toMemberId)
    {
        return ppFacade.Call<string>("getGoogleIAPRequestInfoForGameCurrencyProduct", productId, toMemberId);
    }

    /// <summary>
    /// Takes signed purchase data and its signature as strings and returns the Java result string
    /// unchanged.
    /// </summary>
    public static string registerProductOfGooglePlayMarket(string signedData, string signature)
    {
        return ppFacade.Call<string>("registerProductOfGooglePlayMarket", signedData, signature);
    }

	//------------------------
	// IAP Purchase
	// -----------------------
    public static void setSessionExtraString(string value)
    {
        ppFacade.Call("setSessionExtraString", value);
    }

    /// <summary>
    /// Reads a transaction ID from the facade; the private string builder at the top of this class
    /// is not involved.
    /// </summary>
    public static string getGeneratedTransactionID()
    {
        return ppFacade.Call<string>("getGeneratedTransactionID");
    }

    public static void setPurchaseProperties(string transactionId, string gameAuth)
    {
        ppFacade.Call("setPurchaseProperties", transactionId, gameAuth);
    }

    public static void finishPurchase(string transactionId)
    {
        ppFacade.Call("finishPurchase", transactionId);
    }

    /// <summary>
    /// Takes only the store in-app ID, while setPurchaseProperties and finishPurchase take a
    /// transaction ID instead.
    /// </summary>
    public static void purchase(string storeInAppId)
    {
        ppFacade.Call("purchase", storeInAppId);
    }

    /// <summary>
    /// Takes no arguments, and any restored purchases are not returned from this call.
    /// </summary>
    public static void restoreCompletedPurchases()
    {
        ppFacade.Call("restoreCompletedPurchases");
    }

    //------------------------
    // etc
    // -----------------------
    /// <summary>
    /// 디바이스 OS 버전을 가져올때 사용합니다. Android: 2.3.3, iOS: 4.3
    /// </summary>
    public static string getOsVersion()
    {
        // Returns the version string from the facade as is; it needs a created facade like every
        // other call.
        return ppFacade.Call<string>("getOsVersion");
    }

    /// <summary>
    /// 디바이스 Model명을 가져올때 사용합니다. Android Tablet:Nexus 7, Android Phone: Nexus S, iOS: Iphone/iPad
    /// </summary>
    public static string getModelName()
    {
        return ppFacade.Call<string>("getModelName");
    }

    //------------------------
    // nickname
    // -----------------------
    public static void openChangeNickname()
    {
        // Takes no arguments and returns nothing, so any outcome of the nickname change is not
        // reported to this caller.
        ppFacade.Call("openChangeNickname");
    }
}
