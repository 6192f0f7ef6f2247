using UnityEngine;
using System.IO;


/// <summary>
/// Handles global device events. On Android, Escape (the back key) opens a quit confirmation, and
/// the storage path is checked again whenever the app resumes.
/// </summary>
public class PPGlobalEventMgr: MonoBehaviour
{
	private SystemLayerMgr SLMgr;
    public bool bIsShowWarnning = false;

    private bool _isUsing = false;
	/// <summary>
	/// DisableAutoButtonCheck sets this to false, after which the back key no longer opens the
	/// dialog. Nothing shown sets it back to true.
	/// </summary>
	private bool _autoCheck = true;

	void Start() 
	{
	}

	void Update()
	{
		if( _autoCheck )
		{
			if( Application.platform == RuntimePlatform.Android )
			{
				if( Input.GetKeyUp( KeyCode.Escape ) )
				{
					ShowQuitMessageBox( bIsShowWarnning );
				}		
			}
		}
	}

	/// <summary>
	/// Creates the system layer panel on first use and moves it 10 units back on z. SLMgr is reused
	/// after that, so the offset is applied only once.
	/// </summary>
	void checkSLMgr()
	{
		if(SLMgr == null)
		{
			PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
			this.SLMgr.gameObject.transform.localPosition = new Vector3(this.SLMgr.gameObject.transform.localPosition.x, this.SLMgr.gameObject.transform.localPosition.y, this.SLMgr.gameObject.transform.localPosition.z - 10.0f);
		}

	}

	public void DisableAutoButtonCheck() { _autoCheck = false;	}

    public void ShowQuitMessageBox(bool bShowWarnning)
    {
		// _isUsing stops repeated back presses from stacking dialogs. Only the cancel callback
		// clears it, because the OK callback quits the app.
		if( _isUsing )
		{
			return;
		}
		
		_isUsing = true;
		
        checkSLMgr();
        string message = string.Empty;
        if (bShowWarnning) { message += PPUtil.NSLocalizedString("!! 알려드립니다 !!\\n지금 게임을 종료하시면 게임 진행에 문제가 발생할 수 있습니다.\\n\\n"); }
        message += PPUtil.NSLocalizedString("정말 게임을 종료하시겠습니까?");
		// The callbacks are passed by method name as strings. Renaming QuitOKCallback or
		// QuitCancelCallback breaks the dialog without any compile error.
		SLMgr.ShowMessage(message, "QuitOKCallback", "QuitCancelCallback");
	}

	private void QuitOKCallback()
	{
		Application.Quit();
	}
	
	private void QuitCancelCallback()
	{
		SLMgr.CloseMessage();
		_isUsing = false;
	}

	void QuitCallback()
	{
		Application.Quit();
	}	
	

	/// <summary>
	/// Runs on resume, not on pause. If the game's data folder is missing, a message is shown whose
	/// only callback quits the app.
	/// </summary>
	void OnApplicationPause( bool pause )
	{
		if( pause )
		{
		}
		else
		{
			if( Application.platform == RuntimePlatform.Android )
			{
				// The data path is taken from the platform, so it does not depend on the working
				// directory or on where storage is mounted.
				if(System.IO.Directory.Exists(Application.persistentDataPath) == false)
				{
					// 데이터가 없습니다.
					checkSLMgr();
					string message = PPUtil.NSLocalizedString("!! 알려드립니다 !!\\n\\n게임 데이터 저장소를 찾을 수 없습니다. 게임을 진행하실 수 없습니다. 만약 PC와 USB를 통한 연결 중이라면 연결을 종료한 후 다시 게임을 실행해 주시기 바랍니다.", "경고메시지");
					SLMgr.ShowMessage(message, "QuitCallback");
				}									
			}
		}	
	}
	
}
