using UnityEngine;

public enum PG
{
	PAYGATE,
	MOBILI,
	MOP,
	CHINAPAYMENT,
	TSTORE,
	GOOGLEPLAY,
	OLLEHMARKET,
	OZSTORE
}

public enum ApiServer
{
	/// <summary>
	/// Starts at 1, so a zero value matches no server.
	/// </summary>
	QA = 1,
	REAL,
	REAL_GLOBAL,
}

public enum LogLevel
{
	DEBUG,
	INFO,
	WARN,
	ERROR
}

public enum SearchField
{
	ALL,
	EMAIL,
	NICKNAME,
}

public enum Country
{
	KOR,
	JPN,
	CHN,
	GLOBAL
}

public enum Storage_Type
{
    APP,
    MEMBER
}

/// <summary>
/// Bit flags: combine them with |, e.g. FACEBOOK|TWITTER = 0x03.
/// </summary>
internal static class SNS_TYPE
{
    public const int SNS_FACEBOOK       = 0x01;
    public const int SNS_TWITTER        = 0x02;
    public const int SNS_WEIBO          = 0x04;
    public const int SNS_KAIXIN         = 0x08;
}

public enum ScreenOrientation
{
    UNDEFINED,
    PORTRAIT,
    LANDSCAPE
}

public enum BundleDownloadState {
	InProgress,
	Failure,
	Success
}

internal static class BannerType
{
	/// <summary>
	/// Flags as powers of two, so Score|Sns = 5. None (0) means no banner.
	/// </summary>
	public const int None		 = 0;
	public const int Score 		 = 1;		// 리더보드
	public const int Achievement = 2;		// 업적
	public const int Sns 		 = 4;		// SNS 
}

public enum TOASTBANNER_DISPLAY_STATE
{
	SHOW, 
	POSTPONE
}

internal static class Constants
{
    public const int APPID = 0;
    public const string APPKEY = "YOUR_APP_KEY";
    public const string APPSECRET = "YOUR_APP_SECRET";
    public const bool APPADULT = false;         // 연령제한이 있는 게임일경우 true
    public const string APPVERSION = "1.0";
	
    public const bool PMANGPLUS_LOGIN_REQUIRED = true;    // 로그인 사용 여부 false : 게스트로그인으로 사용.
    public const string PMANGPLUS_DEFAULT_EMAIL = "";    // 기본 email 주소
	
    public const int APPSCORID = 2736; 
    public const string APPSCOREAREA = "";     
    public const string MOBILI_KEY = "mopAppId";
    public const string MOBILI_APP_ID = "YOUR_MOBILI_APP_ID";
	
	public const int PMANGPLUS_REWARD_GOLD_FLAG_VALUE = 0x1333; // 20141126   양쪽에 지급될수 있어서 반드시 수작업으로 구분해줄것.
	public const int PMANGPLUS_REWARD_GOLD_DEFAULT = 100000000; // 20141126  양쪽에 지급될수 있어서 반드시 수작업으로 구분해줄것.
	
	/// <summary>
	/// Larger than GOLD_MAX and every other save-data limit here.
	/// </summary>
	public const int PMANGPLUS_SAVE_VERSION2 = 999999999;

	// Face indexes that Ending.cs passes to SystemLayerMgr.ShowTalk (sprite "NN"; a negative index
	// hides the portrait, -2 the window's background too).
	public const int eMaleButlerCharacter = 14;		// the butler, 14 in every other talk
	public const int eBossCharacter = 15;			// the plain face, as the doorbell's 15 in DefaultScene.Events.cs
	public const int eNewsBoyCharacter = 15;
	public const int eTextNoCharacter = -1;			// narration: no portrait
	public const int eLetterCharacter = -2;			// the letter page shows behind: no window background
   
}
