/*
 * Connects the game to the plugin that PPPlugController wraps: it handles login, profile,
 * achievements, score, store and social calls, and receives their results through PPDelegate
 * callback overrides. Login runs in a chain. autoLogin leads to a login callback, which requests
 * the profile. The profile callback then either requests the achievement list or marks the cached
 * one as ready. Unlocked achievement ids are cached in an ArrayList and written to a save file
 * together with the member id and pending reward gold. Rewards for unlocked achievements are paid
 * in gold through two methods that empty their counters. The reward methods do nothing useful
 * until login and the achievement list have finished.
 */
using System;
using System.Collections;
using PPJSON;
using UnityEngine;

public class PPAsyncHandler : PPDelegate
{
	// Check connected flag
	private Int64 _pmangID = 0;
	/// <summary>
	/// Gold earned from achievement updates that the game has not yet collected. It is written to
	/// the save file and drained by processUnReceivedAchievementReward.
	/// </summary>
	private int	_rewardGold = 0;
	/// <summary>
	/// Set by the profile callback, so it is true only after a full profile load, not after the
	/// login callback alone.
	/// </summary>
	private bool _isLogined = false;
	/// <summary>
	/// True when the profile's anonymous value is 0. It is cleared only by resetInit.
	/// </summary>
	private bool _isMemberLogined = false;
	/// <summary>
	/// Becomes true once the server list has been merged, or straight away when the profile belongs
	/// to the cached member. The one-time reward needs it.
	/// </summary>
	private bool _isAchievementListUpdated = false;
	/// <summary>
	/// Set once id 4915 is in the unlocked list, so the one-time reward sum in
	/// processPreDoneAchievementReward is not paid again.
	/// </summary>
	private bool _isAchievementRewardDone = false;
	
	private String log = "no message yet.";
	
	/// <summary>
	/// Scratch fields that each JSON callback overwrites. Nothing should be kept in them across
	/// callbacks.
	/// </summary>
	Hashtable table = null;
	Hashtable error = null;
	Hashtable UserInfo = null;
	Hashtable product = null;
	
	/// <summary>
	/// Unlocked achievement ids stored as boxed ints. Contains compares by value, so callers cast
	/// to int before every lookup or add.
	/// </summary>
	private ArrayList _unlockedArchievementList = new ArrayList();
	
	String logMsg = "log";
	/// <summary>
	/// Transaction id from the most recent didPurchase. A second purchase result before
	/// finishPurchaseGoogleCheckout overwrites it.
	/// </summary>
	string saveTransactionID = string.Empty;
	
	/// <summary>
	/// File-time zero is the value for "no login recorded yet". resetInit restores it.
	/// </summary>
	private DateTime _currentLoginDT = DateTime.FromFileTimeUtc (0); 
	
	public PPAsyncHandler()
	{
	}
	
	public bool IsLogined()
	{
		return _isLogined;
	}
	
	public bool IsMemberLogined()
	{
		return _isMemberLogined;
	}
	
	public DateTime GetCurrentLoginDT()
	{
		return _currentLoginDT;
	}
	
	/// <summary>
	/// Clears every per-member flag and counter, including _pmangID. The unlocked list is left
	/// alone; the profile callback clears it on its own.
	/// </summary>
	private void resetInit()
	{
		_pmangID = 0;
		_rewardGold = 0;
		_isLogined = false;
		_isMemberLogined = false;
		_isAchievementListUpdated = false;
		_isAchievementRewardDone = false;
		
		_currentLoginDT = DateTime.FromFileTimeUtc (0);
	}
	
	/// <summary>
	/// Must run once before any other call. It picks the payment gateway and country from the
	/// market provider and initializes the plugin and purchases. It then registers this handler in
	/// MainGameData, starts auto login, keeps the object across scene loads, and loads the saved
	/// achievement cache.
	/// </summary>
	public void Init()
	{
		// 합병후 기본 PG 를 Mobili 이나 Google 로 변경
		PG pg = PG.MOBILI; 
		Country country = Country.KOR;
		
		if( MainGameData.Instance.mMaketProvider == ePPMarketProvider.PmangPlusMOP )
		{
			pg = PG.MOP; 	
			country = Country.KOR;
		}
		else if( MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan )
		{
			pg = PG.GOOGLEPLAY;
			country = Country.JPN;
		}	
		
		bool bRet;
		// The two initialize calls differ only in the sixth argument, 3 for GoogleJapan and 2
		// otherwise. That argument is passed through unchanged.
		if( MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan )
		{
			bRet = PPPlugController.initializePmangPlus("PmangPlus", 514, "YOUR_APP_KEY", "YOUR_SECRET_KEY", true, 3, country, false, ScreenOrientation.PORTRAIT, LogLevel.DEBUG, pg, string.Empty);
			Debug.Log("PmangPlus REAL_GLOBAL Server");
		}
		else
		{
			bRet = PPPlugController.initializePmangPlus("PmangPlus", 514, "YOUR_APP_KEY", "YOUR_SECRET_KEY", true, 2, country, false, ScreenOrientation.PORTRAIT, LogLevel.DEBUG, pg, string.Empty);
			Debug.Log("PmangPlus REAL Server");
		}
		
		// Purchase setup is provider specific. GoogleJapan sends the involve_server and public_key
		// pairs, and MOP sends mopAppId. A default provider initializes no purchase module here.
		if(MainGameData.Instance.mMaketProvider == ePPMarketProvider.GoogleJapan )
		{
			string[] keys = { "involve_server", "public_key" };
			string[] values = {"false", "YOUR_GOOGLE_PLAY_PUBLIC_KEY"};
			PPPlugController.initializePurchase(keys, values);
		}
		
		// A failed initialize is only logged, and setup continues anyway.
		if(bRet == false) {
			Debug.Log("[OnGUI]::ERROR - initializePmangPlus ret:" + bRet);
		}
		
		if(MainGameData.Instance.mMaketProvider == ePPMarketProvider.PmangPlusMOP)
		{
			string[] keys = {"mopAppId"};
			string[] values = {"YOUR_MOP_APP_ID"};
			PPPlugController.initializePurchase(keys, values);
			Debug.Log("initializePurchase()" + keys[0] + values[0]);
		}
		
		// Registered before login so that game code can reach this handler through MainGameData
		// while the callbacks are still pending.
		MainGameData.Instance.pmangPlus = this;
		
		// login only starts the asynchronous chain. Profile and achievement state arrive later
		// through the callbacks.
		login();
		
		// The handler has to outlive scene changes because plugin callbacks can arrive at any
		// time.
		GameObject.DontDestroyOnLoad(this);
		// Loading the cache fills _pmangID and _rewardGold from the file. The profile callback
		// compares its member id with that _pmangID to decide whether to keep the cache.
		loadUnlockedArchievement();
	}
	
	// 자동 로그인 성공
    public override void didAutoLogIn(String msg)
    {
        log = "didAutoLogIn" + msg;
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		PPPlugController.myProfile();
    }
	
	/// <summary>
	/// Parses the profile JSON. The decoder yields numbers as doubles, so each field is cast
	/// through double. The method sets the login flags and login time, then decides whether to
	/// refetch achievements.
	/// </summary>
	public override void didRetrieveMyProfile(String msg)
    {
        log = "didRetrieveMyProfile" + msg;
        
		table = (Hashtable)JSON.JsonDecode(msg);
		UserInfo = (Hashtable)table["profileInfo"];
		
		// Another member's state is reset before this login is recorded.
		Int64 tmpID = (Int64)((double)UserInfo["memberId"]);
		// resetInit also sets _pmangID to 0. So after a member change, the check below takes the
		// new-member branch for any nonzero id.
		if(_pmangID != tmpID)
			resetInit();
		double anonySecond = (double)UserInfo["anonymous"];
		_isLogined = true;
		// An anonymous value of 0 counts as a member login. Any other value leaves only _isLogined
		// set.
		if(anonySecond == 0)
		{
			_isMemberLogined = true;
		}
		
		// The server time is in milliseconds. Dividing by 1000 and casting truncates to whole
		// seconds, so 1500 ms becomes 1 second.
		Int64 timeTick = (Int64)(((double)UserInfo["recent_login_dt"])/1000);//recent_login_dt timeStamp Second
		_currentLoginDT = UnixTimeStampToDateTime(timeTick);
		
		Debug.Log("@@@ RecvPMangID ="+tmpID+", _pmangID ="+_pmangID+", loginDT : "+_currentLoginDT.ToLocalTime());
		// A new member drops the cached ids and asks the server for the list, which is merged in
		// didRetrieveAchievementInfos. The same member keeps the cache loaded from the file and
		// marks the list ready at once.
		if(_pmangID != tmpID)
		{
			_unlockedArchievementList.Clear();
			_pmangID = tmpID;
			PPPlugController.listAchievements();
		}
		else
		{
			_isAchievementListUpdated = true;
		}
    }
	
	/// <summary>
	/// Adds the seconds to the Unix epoch. For example, 90 gives the epoch plus 1 minute 30
	/// seconds. Fractional seconds are kept by AddSeconds.
	/// </summary>
	public DateTime UnixTimeStampToDateTime(double unixTimeStamp)
	{
	    // Unix timestamp is seconds past epoch
	    DateTime dtDateTime = new DateTime(1970,1,1,0,0,0,0);
	    dtDateTime = dtDateTime.AddSeconds( unixTimeStamp );
		
		return dtDateTime;
	}
	
    public override void failedToRetrieveMyProfile(String msg)
    {
        log = "failedToRetrieveMyProfile" + msg;
    }
	
	// 로그인 성공
    public override void didLogIn(String msg)
    {
		log = "didLogIn: " + msg;
        
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		PPPlugController.myProfile();
    }

    public override void failedToLogIn(String msg)
    {
		log = "failedToLogIn: " + msg;
    }
	
	// List Accounts 성공
    public override void didListAccounts(String msg)
    {
		log = "didListAccounts: " + msg;
    }

    public override void failedToListAccounts(String msg)
    {
		log = "failedToListAccounts: " + msg;
    }
	
	/// <summary>
	/// Keeps the pretty-printed message in logMsg and writes the raw message to the Unity console.
	/// </summary>
	private void log2(string msg1, string msg2)
	{
		logMsg = msg1 + " \n" + arrangeJson(msg2);
		Debug.Log(msg1 + " " + msg2);
	}
	
	/// <summary>
	/// Re-indents JSON text one character at a time. Each opening bracket and each comma starts a
	/// new line indented by the current depth. Each closing bracket goes on its own line one level
	/// shallower. For example, {"a":1,"b":[2]} becomes {, then "a":1, on depth 1, then "b":[, then
	/// 2 on depth 2, then ] and }. String contents are not treated specially.
	/// </summary>
	private string arrangeJson(string jsonStr)
	{
		string indent = "   ";
		string result = string.Empty;
		long depth = 0;
		
		for(int pos = 0; pos < jsonStr.Length; pos++)
		{
			string ch = jsonStr.Substring(pos, 1);
			if(ch.Equals("{") || ch.Equals("["))
			{
				result = result + ch + "\n";
				depth++;
				for(int level = 0; level < depth; level++)
				{
					result += indent;
				}
			}
			else if(ch.Equals("}") || ch.Equals("]"))
			{
				result += "\n";
				// More closers than openers drive depth below zero. The indent loops then add
				// nothing.
				depth--;
				for(int level = 0; level < depth; level++)
				{
					result += indent;
				}
				result += ch;
			}
			else if(ch.Equals(","))
			{
				result = result + ch + "\n";
				for(int level = 0; level < depth; level++)
				{
					result += indent;
				}
			}
			else
			{
				result += ch;
			}
		}
		return result;
	}
	
	/// <summary>
	/// The save-file path helper. The load and save methods below pass the bare file name to PPUtil
	/// instead.
	/// </summary>
	private string getArchievementFilePath()
	{
		return PPUtil.GetDocumentsPath("PPSaveData12.sav");
	}
	
	/// <summary>
	/// The save file holds [memberId, rewardGold, 999999999, ids...]. When the third entry is the
	/// separator, the first two entries are read into fields and removed. A list without the
	/// separator is used as ids as it stands.
	/// </summary>
	public void loadUnlockedArchievement()
	{
		if(PPUtil.isSaveFileExisted("PPSaveData12.sav"))
		{
			_unlockedArchievementList = PPUtil.Load("PPSaveData12.sav");
			// 앞의 세 항목은 pmangID, rewardGold, 구분값(999999999)
			if(_unlockedArchievementList.Count >= 3 && _unlockedArchievementList[2].Equals(999999999))
			{
				_pmangID = Convert.ToInt64(_unlockedArchievementList[0]);
				_rewardGold = Convert.ToInt32(_unlockedArchievementList[1]);
				// Removal goes from index 2 down to 0 so that earlier indices do not shift. For
				// example, [123, 600, 999999999, 3940] yields member 123, gold 600 and ids [3940].
				_unlockedArchievementList.RemoveAt(2);
				_unlockedArchievementList.RemoveAt(1);
				_unlockedArchievementList.RemoveAt(0);
			}
		}
		else
		{
			if(_unlockedArchievementList != null)
			{
				_unlockedArchievementList.Clear();
			}
			else
			{
				_unlockedArchievementList = new ArrayList(8);
			}
			saveUnlockedArchievement();
		}
	}
	
	/// <summary>
	/// Writes a copy so that the three header entries never enter the in-memory id list. Every add
	/// and merge calls this, so the file keeps pace with the cache.
	/// </summary>
	public void saveUnlockedArchievement()
	{
		ArrayList saveList = (ArrayList)_unlockedArchievementList.Clone();
		saveList.Insert(0, _pmangID);
		saveList.Insert(1, _rewardGold);
		saveList.Insert(2, 999999999);
		PPUtil.Save(saveList, "PPSaveData12.sav");
	}
	
	public void clearUnlockedArchievement()
	{
		if(_unlockedArchievementList != null)
		{
			_unlockedArchievementList.Clear();
			saveUnlockedArchievement();
		}
	}
	
	/// <summary>
	/// The id is cast to int to match the boxed ints in the list. A null list counts as not
	/// unlocked.
	/// </summary>
	public bool isUnlockedArchievement(Int64 archivementNumber)
	{
		if(_unlockedArchievementList != null)
		{
			int index = (int)archivementNumber;
			if(_unlockedArchievementList.Contains(index))
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// Duplicates are ignored. The file is saved only when a new id is added.
	/// </summary>
	public void addUnlockedArchievement(Int64 archivementNumber)
	{
		if(_unlockedArchievementList != null)
		{
			int index = (int)archivementNumber;
			if(!_unlockedArchievementList.Contains(index))
			{
				_unlockedArchievementList.Add(index);
				saveUnlockedArchievement();
			}
		}
	}
	
	public void login()
	{
		PPPlugController.autoLogin();
	}
	
	public void home()
	{
		PPPlugController.openHome(0);
	}
	
	/// <summary>
	/// Only ids missing from the local cache are sent. So cached or duplicate-rejected achievements
	/// are not reported to the server again.
	/// </summary>
	public void updateArchievement(Int64 number)
	{
		if(!isUnlockedArchievement(number))
		{
			PPPlugController.updateMyAchievement((int)number);
		}
	}
	
	public void archievement()
	{
		PPPlugController.openAchievement();
	}
	
	public void reset()
	{
		PPPlugController.resetDevice();
	}
	
	public void updateMyScore(Int64 number)
	{
		// The score goes out with fixed board id 2736 and an empty extra argument.
		PPPlugController.updateMyScore(number, 2736, string.Empty);
	}
	
	public void myScore()
	{
		PPPlugController.openLeaderboard();
	}
	
	/// <summary>
	/// Starts the product-based store flow. The result arrives in didOpenPurchaseProduct or
	/// failedToOpenPurchaseProduct.
	/// </summary>
	public void openPurchaseProduct(int productID)
	{
		PPPlugController.openPurchaseProduct(productID, string.Empty);
		Debug.Log("[OnGUI]::openPurchaseProduct[" + productID + "]");
	}
	
	// 자동 로그인 실패
    public override void failedToAutoLogIn(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
	// 로그아웃
    public override void didLogOut(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		PPPlugController.openLogin();
    }

    // didAdultAuth 성공
    public override void didCertifyAdult(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
    // updateMyScore 성공
    public override void didUpdateMyScore(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
    // updateMyScore 실패
    public override void failedToUpdateMyScore(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		error = (Hashtable)table["error"];
		UserInfo = (Hashtable)error["UserInfo"];
		
		String code = (string)error["Code"];
		if("request fail".Equals(code))
		{
			if(UserInfo["result_msg"].Equals("API_ERR_AUTH_ACCESS_TOKEN"))
			{
				PPPlugController.autoLogin();
			}
		}
    }
	
    // updateMyAchievement 성공
    public override void didUpdateMyAchievement(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		double achievement = (double)table["achievement"];
		
		int incGold = GetAchievementRewardGold ((int)achievement);
		AddRewardGold (incGold);
		
		addUnlockedArchievement((Int64)achievement);
    }
	
    // updateMyAchievement 실패
    public override void failedToUpdateMyAchievement(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		error = (Hashtable)table["error"];
		UserInfo = (Hashtable)error["UserInfo"];
		
		String code = (string)error["Code"];
		if("request fail".Equals(code))
		{
			if(UserInfo["result_msg"].Equals("API_ERR_AUTH_ACCESS_TOKEN"))
			{
				PPPlugController.autoLogin();
			}	
			else if(UserInfo["result_msg"].Equals("API_ERR_REQ_DUP_ACHIEVEMENT"))
			{
				addUnlockedArchievement((Int64)((double)table["achievement"]));
			}	
		}
    }
	
    // unlockMyAchievement 성공
    public override void didUnlockMyAchievement(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
    // unlockMyAchievement 실패
    public override void failedToUnlockMyAchievement(String msg)
    {
		log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		error = (Hashtable)table["error"];
		UserInfo = (Hashtable)error["UserInfo"];
		
		String code = (string)error["Code"];
		if("request fail".Equals(code))
		{
			if(UserInfo["result_msg"].Equals("API_ERR_AUTH_ACCESS_TOKEN"))
			{
				PPPlugController.autoLogin();
			}
			else if(UserInfo["result_msg"].Equals("API_ERR_REQ_DUP_ACHIEVEMENT"))
			{
			}
		}
    }
	
	/// <summary>
	/// Merges every entry whose achieved value is 1 into the cache without duplicates. The cache is
	/// then saved and marked ready. Ids already cached are never removed here.
	/// </summary>
	public override void didRetrieveAchievementInfos(String msg)
	{
		base.didRetrieveAchievementInfos(msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		ArrayList achievementInfos = (ArrayList)table["achievementInfos"];
		foreach(Hashtable info in achievementInfos)
		{
			if((double)info["achieved"] == 1)	// 달성한 경우
			{
				int index = (int)((double)info["achievementId"]);
				if(!_unlockedArchievementList.Contains(index))
				{
					_unlockedArchievementList.Add(index);
				}
			}
		}
		saveUnlockedArchievement();
	    _isAchievementListUpdated = true;
		
		// Id 4915 in the list marks the one-time reward as paid, so
		// processPreDoneAchievementReward skips the sum.
		if(_unlockedArchievementList.Contains(4915))
		{
			Debug.Log("_unlockedArchievementList.Contains(Constants.PMANGPLUS_REWARD_GOLD_FLAG_VALUE) == true");
			_isAchievementRewardDone = true;
		}
	}
	
	public override void failedToRetrieveAchievementInfos(String msg)
	{
		base.failedToRetrieveAchievementInfos(msg);
	}
	
    // listProducts 성공
    public override void didListProducts(String msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }

    // listProducts 실패
    public override void failedToListProducts(string msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
    // getProduct 성공
    public override void didGetProduct(String msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }

    // getProduct 실패
    public override void failedToGetProduct(String msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
    }
	
    // openPurchaseProduct 성공
    public override void didOpenPurchaseProduct(String msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		product = (Hashtable)table["product"];
		String inappId = (string)product["inapp_id"];
		MainGameData.Instance.marketMessage.onItemPurchaseCompleteMOP(inappId);
    }
	
    // openPurchaseProduct 실패
    public override void failedToOpenPurchaseProduct(String msg)
    {
        log2("Receive: " + System.Reflection.MethodBase.GetCurrentMethod().Name, msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		error = (Hashtable)table["error"];
		UserInfo = (Hashtable)error["UserInfo"];
		
		String code = (string)error["Code"];
		if("request fail".Equals(code))
		{
			if(UserInfo["result_msg"].Equals("RESULT_CANCELED"))
			{
				Debug.Log("failedToOpenPurchaseProduct() RESULT_CANCELED");
				MainGameData.Instance.marketMessage.onItemPurchaseCancel();
			}
			else if(UserInfo["result_msg"].Equals("RESULT_CODE_DISCONNECTED_PURCHASE_TRANSACTION"))
			{
				Debug.Log("failedToOpenPurchaseProduct() RESULT_CODE_DISCONNECTED_PURCHASE_TRANSACTION");
				MainGameData.Instance.marketMessage.onErrorPurchase();
			}
			else if(UserInfo["result_msg"].Equals("API_ERR_MOBILE_GAMEAUTH")) // API_ERR_MOBILE_GAMEAUTH 는 로그인 실패
			{
				Debug.Log("failedToOpenPurchaseProduct() API_ERR_MOBILE_GAMEAUTH");
				MainGameData.Instance.marketMessage.onErrorPurchase();
			}
			else
			{
				Debug.Log("failedToOpenPurchaseProduct() etc");
				MainGameData.Instance.marketMessage.onErrorPurchase();
			}
		}
		else
		{
				Debug.Log("failedToOpenPurchaseProduct() etc2");
			MainGameData.Instance.marketMessage.onErrorPurchase();
		}
    }

    // postToFacebook 성공 시
    public void postToFacebook(string msg)
    {
        PPPlugController.postToFacebook(msg);
    }
	
    // postToTwitter 성공 시
    public void postToTwitter(string msg)
    {
        PPPlugController.postToTwitter(msg);
    }
	
	/// <summary>
	/// Starts the store-id purchase flow. The result arrives in didPurchase or failedToPurchase.
	/// </summary>
	public void openPurchaseGoogleCheckout(string inAppID)
	{
		PPPlugController.purchase(inAppID);
	}
	
	/// <summary>
	/// Completes the transaction stored by the latest didPurchase. It has to run after the market
	/// object has handled onItemPurchaseCompleteGoogle.
	/// </summary>
	public void finishPurchaseGoogleCheckout()
	{
		Debug.Log("1 #@#@#@  finishPurchase transaction_id = " + saveTransactionID );
		
		PPPlugController.finishPurchase(saveTransactionID);
		
		Debug.Log("2 #@#@#@  finishPurchase transaction_id = " + saveTransactionID );
	}
	
	/// <summary>
	/// Keeps the transaction id for finishPurchaseGoogleCheckout, then tells the GameObject named
	/// "market" which store item completed. DontRequireReceiver avoids an error when no method on
	/// that object has the name.
	/// </summary>
	public override void didPurchase(String msg)
	{
		base.didPurchase(msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		Hashtable purchase = (Hashtable)table["purchase"];
		String transactionId = (string)purchase["transaction_id"];
		String inappId = (string)purchase["store_inapp_id"];

		Debug.Log("#### didPurchase - transaction_id = " + transactionId );
		
		log2("#### didPurchase", msg);
		
		saveTransactionID = transactionId;
		
		// PurchageProcess -> PPAsyncHandler 로 구조가 변경되었다.
			GameObject market = GameObject.Find("market");
			market.SendMessage("onItemPurchaseCompleteGoogle", inappId,	SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>
	/// A result_code of "20000" is sent to the market object as a cancel with result_msg. Any other
	/// code becomes onErrorPurchase.
	/// </summary>
	public override void failedToPurchase(String msg)
	{
		base.failedToPurchase(msg);
		table = (Hashtable)JSON.JsonDecode(msg);
		error = (Hashtable)table["error"];
		UserInfo = (Hashtable)error["UserInfo"];
		
		string resultCode = (string)UserInfo["result_code"];
		string resultMsg = (string)UserInfo["result_msg"];
		
		// PurchageProcess -> PPAsyncHandler 로 구조가 변경되었다.
			GameObject market = GameObject.Find("market");

			log2("#### failedToPurchase", msg);			
			if(resultCode.Equals("20000"))
			{
			log2("1 #### failedToPurchase", msg);			
				market.SendMessage("onItemPurchaseCancelGoogle", resultMsg,	SendMessageOptions.DontRequireReceiver);
			}
			else
			{
			log2("2 #### failedToPurchase", msg);			
				market.SendMessage("onErrorPurchase", SendMessageOptions.DontRequireReceiver);
			}
	}
	
	/// <summary>
	/// Maps an achievement id to reward gold through three switches that cover disjoint ranges, so
	/// at most one case matches. An id in no case returns 0. For example, 3946 gives 5000, 4914
	/// gives 17500, and 4915 gives 0.
	/// </summary>
	int GetAchievementRewardGold(int achievementIndex)
	{
		int reward = 0;
		
		switch(achievementIndex)
		{
			case 3940: reward = 100; break; //"사진촬영 5회" : 1000 => 100
			case 3941: reward = 100; break; //"캐릭터3회"	: 1000 => 100
			case 3942: reward = 100; break; //"발사스킬 5회" : 500 => 100
			case 3943: reward = 100; break; //"바나나바리어 5회" : 500 => 100
			case 3944: reward = 100; break; //"라이프 플러스 5회" : 500 => 100
			case 3945: reward = 500; break; //"마지막보스 쓰러뜨리기" : 1000 => 500
			case 3946: reward = 5000; break; //"행운의 계단" : 10000 => 5000
			case 3947: reward = 10000; break; //"돼지 돈뺏기 1,497회" : 25000 => 10000
			case 3948: reward = 10000; break; //"복어 돈뺏기 798회" : 25000 => 10000
			case 3949: reward = 20000; break; //"보이스피싱 돈뺏기 451회" : 25000 => 20000
			case 3950: reward = 30000; break; //"너구리때 돈뺏기 287회" : 25000 => 30000
			case 3951: reward = 100000; break; //"바나나반지 돈뺏기 199회" : 100000 => 100000
			case 3952: reward = 35000; break; //"쓰로잉 스킬로 보스 쓰러뜨리기" : 35000 => 35000
			case 3953: reward = 35000; break; //"견인 스킬로 보스 쓰러뜨리기" : 35000 => 35000
			case 3954: reward = 17500; break; //"천왕성 스테인보이 3,000회 쓰러뜨리기" : 35000 => 17500
			case 3955: reward = 17500; break; //"미니몬 쓰러뜨리기" : 35000 => 17500
			case 3956: reward = 35000; break; //"컴퍼니몬 쓰러뜨리기" : 35000 => 35000
			case 3957: reward = 17500; break; //"악질어 3,000회 쓰러뜨리기" : 35000 => 17500
			case 3958: reward = 17500; break; //"식충 바나나 1,000회 쓰러뜨리기" : 35000 => 17500
			case 3959: reward = 10500; break; //"스토커 쓰러뜨리기" : 35000 => 10500
			case 3960: reward = 10500; break; //"화석스켈레톤 쓰러뜨리기" : 35000 => 10500
			case 3961: reward = 10500; break; //"복어보스 쓰러뜨리기" : 35000 => 10500
			case 3962: reward = 17500; break; //"바나나렌보스 쓰러뜨리기" : 35000 => 17500
			case 3963: reward = 10500; break; //"화일보스 쓰러뜨리기" : 35000 => 10500
			case 3964: reward = 10500; break; //"매드바나나 쓰러뜨리기" : 35000 => 10500
			case 3965: reward = 10500; break; //"레몬몬 쓰러뜨리기" : 35000 => 10500
			case 3966: reward = 100;  break; //"코인 99,600개 수집하기" : 10000 => 100
			case 3967: reward = 10500; break; //"코인보스 쓰러뜨리기" : 50000 => 10500
			case 3968: reward = 10500; break; //"홍시보스 쓰러뜨리기" : 35000 => 10500
			case 3969: reward = 10500; break; //"초콜릿보스 쓰러뜨리기" : 35000 => 10500
			case 3970: reward = 10500; break; //"파인보스 쓰러뜨리기" : 35000 => 10500
			case 3971: reward = 10500; break; //"우박보스 쓰러뜨리기" : 35000 => 10500
			case 3972: reward = 10500; break; //"바나나스푼보스 쓰러뜨리기" : 35000 => 10500
			case 3973: reward = 100; break; //"물총 액션 15회" : 10000 => 100
			case 3974: reward = 100; break; //"비눗방울 냥이 3회 성공하기" : 10000 => 100
			case 3975: reward = 17500; break; //"살아남은 복어 쓰러뜨리기" : 35000 => 17500
			case 3976: reward = 17500; break; //"살아남은 문어 쓰러뜨리기" : 35000 => 17500
			case 3977: reward = 100; break; //"비눗방울 1,000개 달성하기" : 35000 => 100
			case 3978: reward = 100; break; //"비눗방울 3,000개 달성하기" : 35000 => 100
			case 3979: reward = 17500; break; //"24시간 안에 캐릭터 4번 사진찍기" : 35000 => 17500
			case 3980: reward = 17500; break; //"대왕복어 3회 물리치기" : 35000 => 17500
			case 3981: reward = 100; break; //"미싱 바나나 9회 물리치기" : 10000 => 100
			case 3982: reward = 100; break; //"유령 바나나 99회 물리치기" : 10000 => 100
			case 3983: reward = 100; break; //"유령 바나나 999회 물리치기" : 10000 => 100
			case 3984: reward = 17500; break; //"레이저 스테인보이 9회 물리치기" : 35000 => 17500
			case 3985: reward = 3500; break; //"무인도에서 바나나게 1,000회 물리치기" : 7000 => 3500
			case 3986: reward = 3500; break; //"무인도에서 코브라 500회 물리치기" : 7000 => 3500
			case 3987: reward = 3500; break; //"무인도에서 레이저 스테인보이 100회 물리치기" : 7000 => 3500
			case 3988: reward = 3500; break; //"무인도에서 치킨식충 500회 물리치기" : 7000 => 3500
			case 3989: reward = 3500; break; //"대왕오징어에게 10번 맞기" : 10000 => 3500
			case 3990: reward = 3500; break; //"대왕참치에게 10번 맞기" : 10000 => 3500
			case 3991: reward = 100;  break; //"외계인복숭아 한입에 먹기" : 10000 => 100
			case 3992: reward = 10500; break; //"복근보스 쓰러뜨리기" : 10000 => 10500
			case 3993: reward = 100; break; //"봄버몬 보스에게 8번 맞기" : 10000 => 100
			case 3994: reward = 17500; break; //"테니스몬 25번 보기" : 10000 => 17500
			case 3995: reward = 100; break; //"레이저 스테인보이 5번 보기" : 10000 => 100
			case 3996: reward = 100; break; //"비하인드 스테인보이 5번 보기" : 10000 => 100
			case 3997: reward = 100; break; //"파인 보스 25번 쓰러뜨리기" : 10000 => 100
			case 3998: reward = 100; break; //"라이프 플러스 보스 50번 쓰러뜨리기" : 10000 => 100
			case 3999: reward = 100; break; //"물총 보스 50번 쓰러뜨리기" : 10000 => 100
			case 4000: reward = 100; break; //"바나나스푼 보스 50번 쓰러뜨리기" : 10000 => 100
			case 4001: reward = 100; break; //"쓰로잉 스킬로 흑도찌 10번 쓰러뜨리기" : 10000 => 100
			case 4002: reward = 100; break; //"견인 스킬로 흑고등 5번 쓰러뜨리기" : 10000 => 100
			case 4003: reward = 100; break; //"바나나 스피드 스킬로 브로쿨리 10번 쓰러뜨리기" : 10000 => 100
			case 4004: reward = 200; break; //"행운의 곰 사살" : 5000 => 200
			case 4005: reward = 100; break; //"같은 수트 5장 점수 + 유효 시간" : 10000 => 100
			case 4006: reward = 500; break; //"랭킹전 모두 패배" : 3000 => 500
			case 4007: reward = 100; break; //"제2의 숨겨져 있던 섬에서 유효점수로!" : 3000 => 100
			case 4008: reward = 500; break; //"무인도에서 보스 25번 물리치기" : 10000 => 500
			case 4009: reward = 100; break; //"미니보스 특별 모드에서 패배하기" : 3000 => 100
			case 4010: reward = 100; break; //"미니보스 특별 모드에서 승리하기" : 3000 => 100
			case 4011: reward = 500; break; //"스텟 150,000 달성하기" : 3000 => 500
			case 4012: reward = 500; break; //"스텟 200,000 달성하기" : 3000 => 500
			case 4013: reward = 100; break; //"능력치 요건 미달성으로 실격" : 3000 => 100
			case 4014: reward = 500; break; //"전체 랭킹에서 승리" : 3000 => 500
			case 4015: reward = 100; break; //"발사스킬 100% 레벨까지 5장을 플레이하기" : 3000 => 100
			case 4016: reward = 500; break; //"박스 32장 플레이하기" : 3000 => 500
			case 4017: reward = 100; break; //"에그 30장 플레이하기" : 3000 => 100
			case 4018: reward = 500; break; //"랭킹전 1차전 승리" : 3000 => 500
			case 4019: reward = 100; break; //"보스 36회 물리치기" : 3000 => 100
			case 4020: reward = 100; break; //"코인 5,094개 수집" : 003000 => 100
			case 4021: reward = 100; break; //"첫 번째 숨겨진 공간으로 진입하기" : 3000 => 100
			case 4022: reward = 500; break; //"첫 스테이지에서 연타 20회" : 3000 => 500
			case 4023: reward = 500; break; //"최대 연타 32회 기록하기" : 3000 => 500
			case 4024: reward = 10000; break; //"랭킹전 모두 승리하기" : 50000 => 10000
			case 4025: reward = 100; break; //"능력치 요건 미달성으로 랭킹전 실격" : 3000 => 100
			case 4026: reward = 100; break; //"능력치 요건 미달성으로 첫 번째 숨겨진 공간에서 실격" : 3000 => 100
			case 4027: reward = 100; break; //"코인 개수 44개로 첫 번째 숨겨진 공간에서 실격" : 3000 => 100
			case 4028: reward = 100; break; //"능력치 요건 미달성으로 첫 보스전에서 실격" : 3000 => 100
			case 4029: reward = 100; break; //"능력치 요건 미달성으로 첫 번째 미니보스에게 패배" : 3000 => 100
			case 4030: reward = 200; break; //"유료 유틸 아이템 [나는야 슈퍼스타] 획득" : 3000 => 200
			case 4031: reward = 100; break; //"박스 에그를 32장 풀링" : 3000 => 100
			case 4032: reward = 500; break; //"에그 전설 수트 풀링" : 3000 => 500
			case 4033: reward = 100; break; //"숨겨진 공간에서 나라니아 파인에게 패배하기" : 3000 => 100
			case 4034: reward = 200; break; //"숨겨진 공간에서 나라니아 파인에게 승리하기" : 3000 => 200
			case 4035: reward = 100; break; //"본 게임 난이도 별 4개에서 게임 속도 2.0 플레이" : 3000 => 100
			case 4036: reward = 200; break; //"본 게임 난이도 별 4개에서 게임 속도 2.0 플레이" : 3000 => 200
			case 4037: reward = 100; break; //"본 게임 난이도 별 5개에서 게임 속도 2.0 플레이" : 3000 => 100
			case 4038: reward = 200; break; //"본 게임 난이도 별 5개에서 게임 속도 2.0 플레이" : 3000 => 200
			case 4039: reward = 100; break; //"랭킹전역사중에서중간성적을거둔 1%달성" : 3000 => 100
		}
		
		// Ids 4040 to 4096, continuing after the first switch.
		switch(achievementIndex)
		{
					
			case 4040: reward = 200; break; //"랭킹전역사중에서6강에진출한1%달성" : 3000 => 200
			case 4041: reward = 100; break; //"역대가장짧은시간으로6강에진출한상위 1%달성" : 3000 => 100
			case 4042: reward = 200; break; //"랭킹전역사중에서4강에진출한 0.1%달성" : 3000 => 200
			case 4043: reward = 100; break; //"역대가장짧은시간으로4강에진출한상위 1%달성" : 3000 => 100
			case 4044: reward = 200; break; //"랭킹전역사중에서결승에진출한 0.0001 %달성" : 3000 => 200
			case 4045: reward = 200; break; //"역대가장짧은시간으로결승에진출한상위 0.01%달성" : 3000 => 200
			case 4046: reward = 400; break; //"랭킹전역사중에서우승한 0.0001 %달성" : 3000 => 400
			case 4047: reward = 200; break; //"역사에남을랭킹전우승으로역대가장짧은시간으로전체우승한 상위 0.0001 %달성" : 3000 => 200
			case 4048: reward = 400; break; //"역대모든랭킹전동안기록된점수중에서상위 0.0001 %안에서우승" : 3000 => 400
			case 4049: reward = 200; break; //"금요랭킹우승한1%달성" : 3000 => 200
			case 4050: reward = 400; break; //"금요랭킹우승한0.1 %달성" : 3000 => 400
			case 4051: reward = 200; break; //"토요랭킹우승한 1%달성" : 3000 => 200
			case 4052: reward = 400; break; //"토요랭킹우승한 0.1%달성" : 3000 => 400
			case 4053: reward = 200; break; //"일요랭킹우승한 1%달성" : 3000 => 200
			case 4054: reward = 400; break; //"일요랭킹우승한 0.1%달성" : 3000 => 400
			case 4055: reward = 200; break; //"월요랭킹우승한1%달성" : 3000 => 200
			case 4056: reward = 400; break; //"월요랭킹우승한0.1 %달성" : 3000 => 400
			case 4057: reward = 100; break; //"역대랭킹전중중간성적1%달성" : 3000 => 100
			case 4058: reward = 100; break; //"역대랭킹전금요일중간성적1 %달성" : 3000 => 100
			case 4059: reward = 100; break; //"역대랭킹전토요일중간성적 1%달성" : 3000 => 100
			case 4060: reward = 200; break; //"역대랭킹전금요일6강진출1%달성" : 3000 => 200
			case 4061: reward = 400; break; //"역대랭킹전금요일4강진출 0.1%달성" : 3000 => 400
			case 4062: reward = 800; break; //"역대랭킹전금요일우승 0.0001 달성" : 3000 => 800
			case 4063: reward = 500; break; //"역대랭킹전금요일가장빠른시간우승상위 0.0001달성" : 3000 => 500
			case 4064: reward = 100; break; //"역대랭킹전토요일 6강진출1% 달성" : 3000 => 100
			case 4065: reward = 200; break; //"역대랭킹전토요일 4강진출0.1% 달성" : 3000 => 200
			case 4066: reward = 300; break; //"역대랭킹전토요일 우승 0.0001% 달성" : 3000 => 300
			case 4067: reward = 100; break; //"역대랭킹전토요일 가장빠른시간 상위 0.0001 % 달성" : 3000 => 100
			case 4068: reward = 100; break; //"가장빠른시간으로 모든 랭킹전에서 승리한 날짜를 완성하기" : 3000 => 100
			case 4069: reward = 500; break; //"첫 번째 보스전에서 5분 넘기기 달성" : 3000 => 500
			case 4070: reward = 500; break; //"광클 쉬운 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4071: reward = 500; break; //"광클 보통 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4072: reward = 500; break; //"광클 어려운 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4073: reward = 500; break; //"광클 높음 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4074: reward = 500; break; //"광클 불가능 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4075: reward = 500; break; //"광클 쉬운, 보통 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4076: reward = 500; break; //"광클 어려운, 높음 난이도로 5분 넘기기 달성" : 3000 => 500
			case 4077: reward = 100; break; //"광클 어려운 난이도로 5분 넘기기 1000 판 기록" : 3000 => 100
			case 4078: reward = 100; break; //"광클 불가능 난이도로 5분 넘기기 1000 판 기록" : 3000 => 100
			case 4079: reward = 17500; break; //!"랭킹전 첫 판 승리기록" : 3000 => 17500
			case 4080: reward = 17500; break; //"랭킹전 4강 진출기록!" : 3000 => 17500
			case 4081: reward = 35000; break; //"랭킹전 결승전 진출기록" : 3000 => 35000
			case 4082: reward = 35000; break; //"랭킹전 우승기록" : 3000 => 35000
			case 4083: reward = 35000; break; //"모든 랭킹전 우승기록" : 3000 => 35000
			case 4084: reward = 100; break; //"랭킹전 중간 직전 점수" : 3000 => 100
			case 4085: reward = 17500; break; //"랭킹전 중간" : 3000 => 17500
			case 4086: reward = 17500; break; //"금요랭킹전 승리기록" : 3000 => 17500
			case 4087: reward = 35000; break; //"토요랭킹전 승리기록" : 3000 => 35000
			case 4088: reward = 35000; break; //"일요랭킹전 승리기록" : 3000 => 35000
			case 4089: reward = 17500; break; //"월요랭킹전 승리기록" : 3000 => 17500
			case 4090: reward = 100; break; //"숨겨진 공간 슈퍼 마리오" : 3000 => 100
			case 4091: reward = 100; break; //"숨겨진 공간 피스분수대" : 3000 => 100
			case 4092: reward = 100; break; //"숨겨진 공간 넌센스 대장 바나나" : 3000 => 100
			case 4093: reward = 100; break; //"숨겨진 공간 프로토타입 대장 바나나" : 3000 => 100
			case 4094: reward = 100; break; //"숨겨진 공간 페이크 대장 바나나" : 3000 => 100
			case 4095: reward = 100; break; //"숨겨진 공간 공략 대장 바나나" : 3000 => 100
			case 4096: reward = 100; break; //"숨겨진 공간 레퍼런스 대장 바나나" : 3000 => 100
		}	
		
		// Ids 4831 to 4836 and 4914. 4835 and 4836 appear out of order, but each has its own
		// reward.
		switch(achievementIndex)
		{
			case 4831: reward = 35000; break; //"능력치 101 ~ 200을 끝까지 달성하여 결승전 진출기록" : 3000 => 35000
			case 4832: reward = 100; break; //"나는야 바나나" : 3000 => 100
			case 4833: reward = 100; break; //"몬스터의 전설" : 3000 => 100
			case 4834: reward = 35000; break; //"년 결승전 진출기록" : 3000 => 35000
			case 4836: reward = 17500; break; //"코인 보스에게서 코인 1,000개 모으기" : 3000 => 17500
			case 4835: reward = 100; break; //"코인 보스에게서 코인 3,333개 모으기" : 3000 => 100
			case 4914: reward = 17500; break; //"Best of 3보스전 3판 2선승 우승기록" : 3000 => 17500
		}
		
		return reward;
	}
	
	#region pre process of achievement reward
	/// <summary>
	/// Returns the one-time gold sum for achievements already unlocked before this reward existed.
	/// It pays only when login and the list are ready and 4915 is not cached yet. It then reports
	/// 4915, marks it locally, and discards pending _rewardGold. For example, cached ids {3940,
	/// 3945} return 600.
	/// </summary>
	public int processPreDoneAchievementReward()
	{
		int rewardGold = 0;
		if(_isLogined && _isAchievementListUpdated)
		{
			if(!_isAchievementRewardDone)
			{
				if(!_unlockedArchievementList.Contains(4915))
				{
					foreach(int index in _unlockedArchievementList)
					{
						rewardGold += GetAchievementRewardGold(index);
					}
					updateArchievement(4915);
					// The id is added to the list right away, so later calls see it without
					// waiting for didUpdateMyAchievement.
					_unlockedArchievementList.Add(4915);
			    	_isAchievementRewardDone = true;
					// The pending gold is already counted in the sum above, so it is zeroed to
					// avoid paying it twice.
					_rewardGold = 0;
				}
			}
			// The actor's pmangRewardFlag makes the sum reach the game once. The first call sets
			// the flag and keeps the sum, and any call while the flag is set returns 0.
			if(MainGameData.Instance.actor.pmangRewardFlag == 0)
			{
				MainGameData.Instance.actor.pmangRewardFlag = 1;
			}
			else
			{
				rewardGold = 0;
			}
		}
		return rewardGold;
	}
	
	
	/// <summary>
	/// Hands over the gold that didUpdateMyAchievement has gathered and zeroes the counter. The
	/// save file still holds the last saved amount until the next save.
	/// </summary>
	public int processUnReceivedAchievementReward()
	{
		int rewardGold = 0;
		rewardGold = _rewardGold;
		_rewardGold = 0;
		
		return rewardGold;
	}
	
	/// <summary>
	/// Only didUpdateMyAchievement calls this, so the gold grows by one achievement's reward for
	/// each success.
	/// </summary>
	private void AddRewardGold(int addGold)
	{
		_rewardGold += addGold;
	}
	#endregion
}
