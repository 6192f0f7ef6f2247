/*
 * Runs the status screen: three tabs switch which content prefab is shown next to the main panel,
 * and the close button or the Android back key returns to the default scene. Awake adds the shared
 * layers, picks the seasonal background and opens the Basic tab; Start shows the status tutorial.
 * ChangeMenu is the one path for switching tabs and replaces the previous content object.
 * UpdateMenuButtons restyles the tabs to match.
 */
using UnityEngine;

public class StatusScene : MonoBehaviour {
	
	/// <summary>
	/// Filled through ref by AddPanelSystemLayer in Awake.
	/// </summary>
	private SystemLayerMgr SLMgr;
	
	public UIPanel panelMain;
	public UIImageButton buttonStatusBasic;
	public UIImageButton buttonStatusFigure;
	public UIImageButton buttonStatusEstimation;
	public UITexture textureBG;
	
	private MainGameData _game;
	private PPActor _actor;

	private GameObject _currentContents;
	/// <summary>
	/// Starts at _End, so the first ChangeMenu call never hits the early return, whatever its
	/// index.
	/// </summary>
	private ePPStatusMenuIndex _lastMenuIndex = ePPStatusMenuIndex._End;


	#region Monobehavior Functions
	
	// Use this for initialization
	void Awake () {
		_game = MainGameData.Instance;
		_actor = MainGameData.Instance.actor;
		
		PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
		PPUtil.AddPanelTopLayer(this.gameObject);
		PPUtil.AddPanelBottomLayer(this.gameObject);
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		PPUtil.AddScreenshotButton();
		
		eSeason season = PPUtil.GetCurrentSeason();
		// The season's integer is padded to two digits, so season 3 loads Season/bg_season_03-png.
		textureBG.material = Resources.Load(string.Format("Season/bg_season_{0:d2}-png",(int)season)) as Material;
		
		ChangeMenu(ePPStatusMenuIndex.Basic);
	}

	void Start() {
		_game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.STATUS);
	}
	
	#endregion

	#region Functions
	/// <summary>
	/// The selected tab gets its _1 sprites, a running TweenScale and NoneCallback as its click
	/// handler, so tapping it again does nothing. The other tabs get _0 sprites and their own
	/// callback back, and their scale is reset to one, because disabling the tween leaves them at
	/// whatever size it had reached.
	/// </summary>
	void UpdateMenuButtons(ePPStatusMenuIndex menuIndex)
	{
		if( menuIndex == ePPStatusMenuIndex.Basic) {
			buttonStatusBasic.normalSprite = "ui_status_button_00_1";
			buttonStatusBasic.hoverSprite = "ui_status_button_00_1";
			buttonStatusBasic.pressedSprite = "ui_status_button_00_0";	
			buttonStatusBasic.gameObject.GetComponent<UIButtonMessage>().functionName = "NoneCallback";
			buttonStatusBasic.gameObject.GetComponent<TweenScale>().enabled = true;
		}else{
			buttonStatusBasic.normalSprite = "ui_status_button_00_0";
			buttonStatusBasic.hoverSprite = "ui_status_button_00_0";
			buttonStatusBasic.pressedSprite = "ui_status_button_00_1";	
			buttonStatusBasic.gameObject.GetComponent<UIButtonMessage>().functionName = "BasicCallback";
			buttonStatusBasic.gameObject.GetComponent<TweenScale>().enabled = false;
			buttonStatusBasic.transform.localScale = Vector3.one;
		}
		// The child sprite is set directly so the new normal look shows at once.
		buttonStatusBasic.GetComponentInChildren<UISprite>().spriteName = buttonStatusBasic.normalSprite;
		
		if( menuIndex == ePPStatusMenuIndex.Figure) {
			buttonStatusFigure.normalSprite = "ui_status_button_01_1";
			buttonStatusFigure.hoverSprite = "ui_status_button_01_1";
			buttonStatusFigure.pressedSprite = "ui_status_button_01_0";	
			buttonStatusFigure.gameObject.GetComponent<UIButtonMessage>().functionName = "NoneCallback";
			buttonStatusFigure.gameObject.GetComponent<TweenScale>().enabled = true;
		}else{
			buttonStatusFigure.normalSprite = "ui_status_button_01_0";
			buttonStatusFigure.hoverSprite = "ui_status_button_01_0";
			buttonStatusFigure.pressedSprite = "ui_status_button_01_1";	
			buttonStatusFigure.gameObject.GetComponent<UIButtonMessage>().functionName = "FigureCallback";
			buttonStatusFigure.gameObject.GetComponent<TweenScale>().enabled = false;
			buttonStatusFigure.transform.localScale = Vector3.one;
		}
		buttonStatusFigure.GetComponentInChildren<UISprite>().spriteName = buttonStatusFigure.normalSprite;
		
		if( menuIndex == ePPStatusMenuIndex.Estimation) {
			buttonStatusEstimation.normalSprite = "ui_status_button_02_1";
			buttonStatusEstimation.hoverSprite = "ui_status_button_02_1";
			buttonStatusEstimation.pressedSprite = "ui_status_button_02_0";	
			buttonStatusEstimation.gameObject.GetComponent<UIButtonMessage>().functionName = "NoneCallback";
			buttonStatusEstimation.gameObject.GetComponent<TweenScale>().enabled = true;
		}else{
			buttonStatusEstimation.normalSprite = "ui_status_button_02_0";
			buttonStatusEstimation.hoverSprite = "ui_status_button_02_0";
			buttonStatusEstimation.pressedSprite = "ui_status_button_02_1";	
			buttonStatusEstimation.gameObject.GetComponent<UIButtonMessage>().functionName = "EstimationCallback";
			buttonStatusEstimation.gameObject.GetComponent<TweenScale>().enabled = false;
			buttonStatusEstimation.transform.localScale = Vector3.one;
		}
		buttonStatusEstimation.GetComponentInChildren<UISprite>().spriteName = buttonStatusEstimation.normalSprite;
	}
	#endregion

	#region Callback Function
	
	/// <summary>
	/// UIButtonMessage.functionName finds these handlers by name, so renaming one breaks its
	/// button.
	/// </summary>
	void BasicCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		ChangeMenu(ePPStatusMenuIndex.Basic);
	}
	
	void FigureCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		ChangeMenu(ePPStatusMenuIndex.Figure);
	}
	
	void EstimationCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		ChangeMenu(ePPStatusMenuIndex.Estimation);
	}
	
	void CloseCallback()
	{
		PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		// The flag is set before the scene load starts.
		_game.isReturnFromOtherSceneToDefaultScene = true;
		Application.LoadLevel("DefaultScene");
	}
	
	void NoneCallback()
	{
	}
	#endregion

	
	#region Functions

	public void ChangeMenu(ePPStatusMenuIndex menuIndex)
	{
		// Selecting the current tab again is ignored, so its content is not rebuilt.
		if( _lastMenuIndex == menuIndex ) return;
		_lastMenuIndex = menuIndex;
		
		UpdateMenuButtons(menuIndex);
		
		// The old content is destroyed and a memory clear is requested before the new prefab is
		// instantiated.
		if (_currentContents != null) {
			Destroy(_currentContents);
			_currentContents = null;
			PPUtil.TryMemoryClear();
		}
		
		switch( menuIndex ) {
		case ePPStatusMenuIndex.Basic:
		// Any other index, including _End, falls through to the Basic prefab.
		default:
			_currentContents = PPUtil.AddPrefabsObject(Resources.Load("Status/statusBasic") as GameObject, panelMain.transform.parent);
			break;
		case ePPStatusMenuIndex.Figure:
			_currentContents = PPUtil.AddPrefabsObject(Resources.Load("Status/statusFigure") as GameObject, panelMain.transform.parent);
			break;
		case ePPStatusMenuIndex.Estimation:
			_currentContents = PPUtil.AddPrefabsObject(Resources.Load("Status/statusEstimation") as GameObject, panelMain.transform.parent);
			break;
		}
	}
	
	#endregion


	#region Update Functions
	
	// Update is called once per frame
	void Update () {
		// On Android the back key acts like the close button.
		if( Application.platform == RuntimePlatform.Android ) {
			if (Input.GetKeyUp(KeyCode.Escape)) {
				CloseCallback();
				return;
			}
		}
	}
	
	#endregion
}
