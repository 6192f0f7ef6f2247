/*
 * Runs the splash sequence. It sets up the system message layer and starts the in-app purchase
 * plug-in on the TStoreSK market, then fades the CI texture in over 0.5 seconds, holds it 2
 * seconds and fades it out over 0.5. The last fade calls CheckUpdateOnGooglePlayAPK, which on
 * Android checks the expansion files and either goes to IntroScene or asks to download the main
 * one. While that download is pending, Update polls each frame until the main OBB path appears,
 * then offers to continue.
 */
using UnityEngine;
using System.Collections;

public class IntroCIScene : MonoBehaviour
{
	const bool bIsShowMovieCI = false;
	
	public GameObject			textureCI;

	// IAP 설정
	private string				APP_ID = "YOUR_TSTORE_APP_ID";
	private string				P_ID = "YOUR_TSTORE_PRODUCT_ID";
	private string				BP_IP = string.Empty;
	private int					BP_PORT = 0;
	
	// ================================ System Layer begin ================================
	private	SystemLayerMgr		SLMgr;
	// ================================ System Layer end ================================
	private bool _isUseOBB = false;
	
	void Awake()
	{
		// Fills SLMgr through ref; the message calls below depend on it.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
	}
	
	// Use this for initialization
	void Start()
	{
		if(MainGameData.Instance.mMaketProvider == ePPMarketProvider.TStoreSK)
		{
			InitIAP();
		}
		
		ShowSpriteCI();
	}
	
	void ShowSpriteCI()
	{
		TweenColor tween = textureCI.GetComponent<TweenColor>();
		
		tween.Reset();
		
		tween.duration = 0.5f;
		tween.from = new Color(1f, 1f, 1f, 0f);
		tween.to = new Color(1f, 1f, 1f, 1f);
		// Each step names the next by string through callWhenFinished, with this object as
		// receiver, so the strings must match the method names.
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "ShowSprieCI1";
		tween.Play(true);
	}

	void ShowSprieCI1()
	{
		TweenColor tween = textureCI.GetComponent<TweenColor>();
		
		tween.Reset();
		
		tween.duration = 2f;
		tween.from = new Color(1f, 1f, 1f, 1f);
		// From and to are both opaque, so this 2 second tween only holds the logo before the fade
		// out.
		tween.to = new Color(1f, 1f, 1f, 1f);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "ShowSpriteCI2";
		tween.Play(true);
	}
	
	void ShowSpriteCI2()
	{
		TweenColor tween = textureCI.GetComponent<TweenColor>();
		
		tween.Reset();
		
		tween.duration = 0.5f;
		tween.from = new Color(1f, 1f, 1f, 1f);
		tween.to = new Color(1f, 1f, 1f, 0f);
		tween.eventReceiver = gameObject;
		tween.callWhenFinished = "CheckUpdateOnGooglePlayAPK";
		tween.Play(true);
	}
	
	void ShowMovieCI()
	{
		Handheld.PlayFullScreenMovie("Movie/yoyo_black_720p_3sec.mp4", Color.black, FullScreenMovieControlMode.Hidden);
		GoIntroScene();
	}
	
	void InitIAP()
	{
		Debug.Log("####################InitIAP()");

		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");       // 안드로이드 클래스
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject> ("currentActivity");
		// Calls the Java method initIAP on the current Android activity with the four IAP
		// settings, so it needs an Android build.
		jo.Call("initIAP", APP_ID, P_ID, BP_IP, BP_PORT);
	}
	
	IEnumerator WaitCI()
	{
		yield return new WaitForSeconds(1.0f);
		
		GoIntroScene();
	}
	
	void ShowReview()
	{
		Debug.Log("ShowReview");
	}
	
	IEnumerator WaitReview()
	{
		yield return new WaitForSeconds(5.0f);
		
		Debug.Log("WaitReview complete");
		ShowIntro();
	}
	
	void ShowIntro()
	{
		Debug.Log("ShowIntro");
	}
	
	void OnClick()
	{
		Debug.Log("OnClick");
	}
	
	void GoIntroScene()
	{
		Application.LoadLevel("IntroScene");
	}
	
	void CheckUpdateOnGooglePlayAPK()
	{
        // Make sure this runs only on an Android device.
        if (!GooglePlayDownloader.RunningOnAndroid())
        {
            Debug.Log("Use GooglePlayDownloader only on Android device!");
            return;
        }

        string expPath = GooglePlayDownloader.GetExpansionFilePath();
        if (expPath == null)
        {
            Debug.Log("Use GooglePlayDownloader only on Android device!");
            // The second argument names the callback run from the message; here confirming quits
            // the game.
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("!! 알려드립니다 !!\\n\\n게임 데이터 저장소를 찾을 수 없습니다. 게임을 진행하실 수 없습니다. 만약 PC와 USB를 통한 연결 중이라면 연결을 종료한 후 다시 게임을 실행해 주시기 바랍니다.", "경고메시지"), "GoApplicationQuit");
        }
        else
        {
            string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);
            string patchPath = GooglePlayDownloader.GetPatchOBBPath(expPath);

            Debug.Log("MainOBB : " + (mainPath == null ? " NOT AVAILABLE" : mainPath));
            Debug.Log("PatchOBB : " + (patchPath == null ? " NOT AVAILABLE" : patchPath));

			if(mainPath == null)
			{
				// Set before the user confirms, so Update starts polling for the main OBB at once.
				_isUseOBB = true;
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("업데이트를 시작합니다. ", string.Empty), "RunFetchOBBForMain");
			}
			else
			{
				GoIntroScene();				
			}
        }
	}
	
	void RunFetchOBBForMain()
	{
		SLMgr.CloseMessage();
		GooglePlayDownloader.FetchOBB();
		Debug.Log("RunFetchOBBForMain : GooglePlayDownloader.FetchOBB() : ");
		// This waiting message offers quitting; when the download finishes, Update closes it and
		// shows the completion message instead.
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("업데이트를 기다리고 있습니다. 업데이트가 완료되면 자동으로 다음 메세지가 표시됩니다. 만약 게임을 종료하시려면 '확인'을 누르세요.", string.Empty), "GoApplicationQuit", null);
	}
	
	void RunFetchOBBForPatch()
	{
		SLMgr.CloseMessage();
		GooglePlayDownloader.FetchOBB();
		Debug.Log("RunFetchOBBForPatch : GooglePlayDownloader.FetchOBB() : ");
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("업데이트가 끝났습니다.", string.Empty), "GoIntroScene");
	}
	
	void NoneAction()
	{
		
	}

	void Update()
	{
		if(_isUseOBB == true)
		{
			string expPath = GooglePlayDownloader.GetExpansionFilePath();

			string mainPath = GooglePlayDownloader.GetMainOBBPath(expPath);

			if(mainPath != null)
			{
				// Clearing the flag first means the completion message is shown only once.
				_isUseOBB = false;
				Debug.Log("FetchOBB download complete");
				SLMgr.CloseMessage();
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("업데이트가 끝났습니다.", string.Empty), "GoIntroScene");
			}
		}
	}
	
	void GoApplicationQuit()
	{
		Application.Quit();
	}
}
