/*
 * Drives the bar work scene, which plays one of three bar schedule items (clean, serving or dance)
 * as sprite animations and reports the outcome to MainGameData. Start builds the UI layers, loads
 * the background bundle and adds the speed button. A doX call with firstTime true shows the
 * owner's talk, whose close leads through firstTimeCallback, LoadBundle and firstTimeCallback2
 * back into the same doX with false to play the work animation. The animation end reaches
 * barCompleteCallback, which plays a success or failure clip and chains to barSuccCallback, which
 * either runs the next day or ends the schedule with talk, report and RunSchedule. Callbacks are
 * passed around as method-name strings, so renaming these methods means updating those strings
 * too.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Scene script; lastScheduleItemIndex uses 18, 19 and 20 for clean, serving and dance, and every
/// switch below relies on those three values.
/// </summary>
public class BarScene : MonoBehaviour {
	// Layer
	private SystemLayerMgr SLMgr = null;

	/// <summary>
	/// Bundle holding the animation clips of the current schedule item, loaded by LoadBundle and
	/// read by the load*Resource methods.
	/// </summary>
	private BundleDownloadHandle _bundleHandleAni;
	/// <summary>
	/// Background bundle started by LoadBG; LoadBundle also waits on it, so LoadBG must have
	/// started first.
	/// </summary>
	private BundleDownloadHandle _bundleHandleBG;

	// 데이터
	public int test;

	public bool	 isFirstTime;
	/// <summary>
	/// Direction of the clean walk; barCompleteCallback flips it after each round, so consecutive
	/// clean rounds alternate sides.
	/// </summary>
	public bool _doingLeft;
	public int lastScheduleItemIndex;
	MainGameData game = null;

	// object
	private GameObject mBG;
	private GameObject mSpeed;

	/// <summary>
	/// Sprite chosen by doX; stays empty until a schedule item picks one, and the background keeps
	/// its default sprite while empty.
	/// </summary>
	private string bgSpriteName = string.Empty;
	private UISprite spBG;

	// Ani
	public exSpriteAnimation aniActor;
	public exSpriteAnimation aniLeftExtra;
	public exSpriteAnimation aniRightExtra;
	public exSpriteAnimation aniObject;
	public exSpriteAnimation aniAudient;

	// Current Clip
	private exSpriteAnimClip currentActorClip;
	private exSpriteAnimClip currentLeftExtra;
	private exSpriteAnimClip currentRightExtra;
	private exSpriteAnimClip currentObject;
	private exSpriteAnimClip currentAudient;

	// Position
	private Vector3 posActor;
	private Vector3 posLeftExtra;
	private Vector3 posRightExtra;
	private Vector3 posObject;
	private Vector3 posAudient;

	/// <summary>
	/// Far point used to hide animators: at (1000, 1000) they sit outside the 640 by 960
	/// background.
	/// </summary>
	private Vector3 posParking;
	private Vector3 scaleNormal;

	private Vector3 posSucc;

	void Awake()
	{
		// Drops handles from earlier scenes before Start requests new bundles.
		BundleLoader.Instance.ReleaseAllHandles();
	}

	// Use this for initialization
	void Start () {
		// Init must run first because it sets SLMgr, which the talk and message calls below need.
		Init();

		Reload();
		// game is assigned only after Reload, so nothing started by Reload may use it
		// synchronously; the LoadBG coroutine does not.
		game = MainGameData.Instance;
		game.SetLastSceneScript(this);
	}

	private void Init()
	{
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		PPUtil.AddPanelBottomLayer(gameObject);
		PPUtil.AddPanelTopLayer(gameObject);
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		PPUtil.AddScreenshotButton();
		PPUtil.AddGlobalEventMgr(true);
	}

	private void Test()
	{
		// Debug dispatch: 10, 20 and 30 map to clean, serving and dance, passing isFirstTime.
		if ( test == 10) {
			doClean(isFirstTime);
		} else if ( test == 20) {
			doServing(isFirstTime);
		} else if ( test == 30) {
			doDance(isFirstTime);
		}
	}

    private void Clear() {
		Destroy( mBG );
		mBG = null;

        PPUtil.TryMemoryClear();
    }

    private void Reload() {
        Clear();

		// Position
		posParking.Set(1000f, 1000f, 0f);
		scaleNormal.Set(1f, 1f, 1f);

		// BG load
		StartCoroutine("LoadBG");

        // Speed
        mSpeed = PPUtil.AddPrefabsObject((Resources.Load("Work/SpeedButton")) as GameObject,
                                         gameObject.transform,
                                         new Vector3(0f, 0f, 0f),
                                         new Vector3(1f, 1f, 1f));
        // The speed button is pointed at this scene object.
        mSpeed.GetComponent<SpeedControl>().Target = gameObject;
    }

	IEnumerator LoadBG()
	{
		string bgPath = PPUtil.GetAssetBundlePath("Work/BarScene/Bar_BG");
		_bundleHandleBG = BundleLoader.Instance.Download(bgPath);
		// Polls once per frame; any state other than InProgress ends the wait, and the asset is
		// then read without checking for a failed download.
		while ( _bundleHandleBG.state == BundleDownloadState.InProgress ) {
			yield return new WaitForEndOfFrame();
		}

		// Background is placed at y 160 and scaled to 640 by 960 under this scene.
		mBG = PPUtil.AddPrefabsObject((_bundleHandleBG.asset.mainAsset) as GameObject,
			gameObject.transform,
			new Vector3(0f, 160f, 0f),
			new Vector3(640f, 960f, 1f));

		spBG = mBG.GetComponent<UISprite>();

		// Applies a sprite only if a doX call already chose one before the download finished;
		// otherwise LoadBundle applies it later.
		if ( bgSpriteName != string.Empty ) {
			spBG.spriteName = bgSpriteName;
		}
	}

	private void initWithOwner()
	{
	}

	private void removeBarObject()
	{
		posParking.Set(1000f, 1000f, 0f);
		// Hides every animator at once by moving all five to the parking point; later code moves
		// back only the ones it plays.
		aniActor.transform.localPosition = posParking;
		aniObject.transform.localPosition = posParking;
		aniLeftExtra.transform.localPosition = posParking;
		aniRightExtra.transform.localPosition = posParking;
		aniAudient.transform.localPosition = posParking;
	}

	#region First Time Talking

	void firstTimeCallback()
	{
		// Leaves the load for a later call whenever SLMgr.CloseMessage returns false.
		if ( !SLMgr.CloseMessage() ) return;

		StartCoroutine( "LoadBundle" );
	}

	IEnumerator LoadBundle()
	{
		string assetBundleName = string.Empty;

		// Maps 18, 19 and 20 to their bundle path; any other index leaves the name empty before it
		// is turned into a path.
		switch ( lastScheduleItemIndex ) {
		case 18: // clean
			assetBundleName = "Work/BarScene/01_Clean";
			break;
		case 19: // serving
			assetBundleName = "Work/BarScene/02_Serving";
			break;
		case 20: // dance
			assetBundleName = "Work/BarScene/03_Dance";
			break;
		}

		assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
		_bundleHandleAni = BundleLoader.Instance.Download(assetBundleName);

		// Waits for both the animation bundle and the background, so the sprite change and the
		// clips below always see finished handles.
		while ( _bundleHandleAni.state == BundleDownloadState.InProgress ||
				_bundleHandleBG.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}

		// Sets the background sprite here as well, because LoadBG may have finished before doX set
		// bgSpriteName.
		if ( bgSpriteName != string.Empty ) {
			spBG.spriteName = bgSpriteName;
		}

		firstTimeCallback2();
	}

	void firstTimeCallback2()
	{
		// Re-enters the same schedule method with firstTime false, which now plays the work
		// animation with the loaded bundle.
		switch ( lastScheduleItemIndex ) {
		case 18: // clean
			doClean(false);
			break;

		case 19: // serving
			doServing(false);
			break;

		case 20: // dance
			doDance(false);
			break;
		}
	}

	#endregion
    
    #region Const.INDEX_SCHEDULE_CLEAN
    /// <summary>
    /// Clean round: with firstTime it shows the owner's talk whose close loads the bundle; without
    /// it it walks the actor across the bar.
    /// </summary>
    public void doClean(bool firstTime)
    {
        lastScheduleItemIndex = 18;

        game.UpdateDateUIWithScene(gameObject);

		bgSpriteName = "bg_bar_00";

		if ( firstTime ) {
			// talk
			if ( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}

			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("술집사장"), 
			               PPUtil.NSLocalizedString("어제 새벽 정말 대단했어. 뒷정리 및 청소 잘 부탁해.", "술집사장"),
			               27,
			               "firstTimeCallback");
		}
		else {
			// Check Schedule Condition
			if ( game.CheckScheduleCondition(gameObject, SLMgr, "barSuccCallback", gameObject) ) return;

			// Resource load
			loadBarCleanResource("actor_bar_00");

			// Walk time shrinks with speed: aniSpeed 2 gives 0.5 seconds.
			float aniTime = 1f / game.aniSpeed;

			// Actor move anim
			if ( _doingLeft ) {
				// Left walk starts at x 207 and moves by -382 to x -175 at normal scale.
				posActor.Set(207f, -40f, 0f);
				aniActor.transform.localPosition = posActor;
				aniActor.transform.localScale = new Vector3(1, 1, 1);
				aniActor.Play("actor_bar_00");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;

				iTween.MoveTo(aniActor.transform.gameObject,
				              iTween.Hash("isLocal", true,
				            		  "x", posActor.x - 382f,
				            		  "easetype", "linear",
				            		  "time", aniTime,
				            		  "oncomplete", "barCompleteCallback",
				            		  "oncompletetarget", gameObject
				              )
				);
			}
			else {
				// Right walk mirrors the sprite with x scale -1 and moves from x -207 by +382 to x
				// 175.
				posActor.Set(-207f, -40f, 0f);
				aniActor.transform.localPosition = posActor;
				aniActor.transform.localScale = new Vector3(-1, 1, 1);
				aniActor.Play("actor_bar_00");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;

				iTween.MoveTo(aniActor.transform.gameObject,
				              iTween.Hash("isLocal", true,
				            		  "x", posActor.x + 382f,
				            		  "easetype", "linear",
				            		  "time", aniTime,
				            		  "oncomplete", "barCompleteCallback",
				            		  "oncompletetarget", gameObject
				              )
				);
			}
		}
    }

	void clearAnimation()
	{
		// Removes only clips that were loaded, since each field stays null until its first load.
		if ( currentActorClip ) aniActor.RemoveAnimation(currentActorClip);
		if ( currentLeftExtra ) aniLeftExtra.RemoveAnimation(currentLeftExtra);
		if ( currentRightExtra ) aniRightExtra.RemoveAnimation(currentRightExtra);
		if ( currentObject ) aniObject.RemoveAnimation(currentObject);
		if ( currentAudient ) aniAudient.RemoveAnimation(currentAudient);
		
		PPUtil.TryMemoryClear();
	}
	
	/// <summary>
	/// Unlike the serving and dance loaders, it does not call clearAnimation first.
	/// </summary>
	private void loadBarCleanResource(string actorAni)
	{
		mSpeed.GetComponent<SpeedControl>().Init();

		if ( actorAni != string.Empty ) {
			// Loads the named clip from the animation bundle, so LoadBundle must have finished
			// before this is called.
			currentActorClip =
				_bundleHandleAni.asset.Load(actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentActorClip.speed = game.aniSpeed;
			
			aniActor.AddAnimation(currentActorClip);
		}
	}
	
	/// <summary>
	/// An empty name skips that animator, leaving its clip field pointing at the clip just removed
	/// by clearAnimation.
	/// </summary>
	private void loadServingResource(string actorAni, string LeftExtraAni, string RightExtraAni, string ObjectAni)
	{
		clearAnimation();

		mSpeed.GetComponent<SpeedControl>().Init();

		if ( actorAni != string.Empty ) {
			currentActorClip =
				_bundleHandleAni.asset.Load(actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentActorClip.speed = game.aniSpeed;
			
			aniActor.AddAnimation(currentActorClip);
		}
		
		if ( LeftExtraAni != string.Empty ) {
			currentLeftExtra =
				_bundleHandleAni.asset.Load(LeftExtraAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentLeftExtra.speed = game.aniSpeed;
			
			aniLeftExtra.AddAnimation(currentLeftExtra);
		}

		if ( RightExtraAni != string.Empty ) {
			currentRightExtra =
				_bundleHandleAni.asset.Load(RightExtraAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentRightExtra.speed = game.aniSpeed;
			
			aniRightExtra.AddAnimation(currentRightExtra);
		}

		if ( ObjectAni != string.Empty ) {
			currentObject =
				_bundleHandleAni.asset.Load(ObjectAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentObject.speed = game.aniSpeed;
			
			aniObject.AddAnimation(currentObject);
		}
	}

	private void loadDanceResource(string actorAni, string audientAni)
	{
		clearAnimation();

		mSpeed.GetComponent<SpeedControl>().Init();

		if ( actorAni != string.Empty ) {
			currentActorClip =
				_bundleHandleAni.asset.Load(actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentActorClip.speed = game.aniSpeed;
			
			aniActor.AddAnimation(currentActorClip);
		}
		
		if ( audientAni != string.Empty ) {
			currentAudient =
				_bundleHandleAni.asset.Load(audientAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			
			currentAudient.speed = game.aniSpeed;
			
			aniAudient.AddAnimation(currentAudient);
		}
	}
    #endregion

    #region Const.INDEX_SCHEDULE_SERVING
    /// <summary>
    /// Serving round: same talk flow as clean, but the first talk also sets game.isBarEventEnable.
    /// </summary>
    public void doServing(bool firstTime)
    {
        lastScheduleItemIndex = 19;

        game.UpdateDateUIWithScene(gameObject);

		bgSpriteName = "bg_bar_01";

		if ( firstTime ) {
			if ( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}

			game.isBarEventEnable = true;

			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("술집사장"), 
			               PPUtil.NSLocalizedString("서빙을 잘 하는건 생각외로 힘들어. 맥주잔 깨먹으면 월급에서 변상해야 할꺼야.", "술집사장"),
			               27,
			               "firstTimeCallback");
		}
		else {
			if ( game.CheckScheduleCondition(gameObject, SLMgr, "barSuccCallback", gameObject) ) return;

			// Plays the actor with both side extras; the object slot stays empty until the failure
			// clip.
			loadServingResource("actor_bar_09", "actor_bar_03", "actor_bar_06", string.Empty);
			
			posActor.Set(-39f, 59f, 0f);
			aniActor.transform.localPosition = posActor;
			aniActor.Play("actor_bar_09");
			aniActor.GetCurrentAnimation().speed = game.aniSpeed;
			
			posLeftExtra.Set(-200f, 38f, 0f);
			aniLeftExtra.transform.localPosition = posLeftExtra;
			aniLeftExtra.Play("actor_bar_03");
			aniLeftExtra.GetCurrentAnimation().speed = game.aniSpeed;

			posRightExtra.Set(88f, 41, -1f);
			aniRightExtra.transform.localPosition = posRightExtra;
			aniRightExtra.Play("actor_bar_06");
			aniRightExtra.GetCurrentAnimation().speed = game.aniSpeed;
			
			// The round lasts one play of the actor clip: a 2 second clip at aniSpeed 2 ends after
			// 1 second and calls barCompleteCallback.
			float aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
			PPUtil.TimeIntervalCallback(gameObject, aniTime, "barCompleteCallback");
		}
    }
    #endregion

	#region Const.INDEX_SCHEDULE_DANCE
	/// <summary>
	/// Dance round: same talk flow as serving, then the actor dances with an audience animator
	/// below.
	/// </summary>
	public void doDance(bool firstTime)
	{
		lastScheduleItemIndex = 20;

		game.UpdateDateUIWithScene(gameObject);

		bgSpriteName = "bg_bar_02";

		if ( firstTime ) {
			if ( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}

			game.isBarEventEnable = true;

			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("술집사장"), 
			               PPUtil.NSLocalizedString("오늘 무대가 생각외로 후끈 달아올라 있어. 분위기 잘 이어가달라고.", "술집사장"),
			               27,
			               "firstTimeCallback");
		}
		else {
			if ( game.CheckScheduleCondition(gameObject, SLMgr, "barSuccCallback", gameObject) ) return;

			loadDanceResource("actor_bar_14", "actor_bar_17");

			posActor.Set(-39f, 88f, 0f);
			aniActor.transform.localPosition = posActor;
			aniActor.Play("actor_bar_14");
			aniActor.GetCurrentAnimation().speed = game.aniSpeed;

			posAudient.Set(0f, -32f, 0f);
			aniAudient.transform.localPosition = posAudient;
			aniAudient.Play("actor_bar_17");
			aniAudient.GetCurrentAnimation().speed = game.aniSpeed;
			// Audience is enlarged by 1.7 on x and y with z scale set to 0.
			aniAudient.transform.localScale = new Vector3(1.7f, 1.7f, 0f);
			
			float aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
			PPUtil.TimeIntervalCallback(gameObject, aniTime, "barCompleteCallback");
		}
	}
	#endregion

	/// <summary>
	/// Decides the round outcome with game.IsScheduleSucc and plays the matching clip per schedule
	/// item before recording the result.
	/// </summary>
	void barCompleteCallback()
	{
		Debug.Log("bar Complete!!!!");

		if ( game.IsScheduleSucc() ) {
			// Initial value is replaced in every case by the clip length divided by aniSpeed.
			float aniTime = game.aniSpeed;

			switch ( lastScheduleItemIndex ) {
			case 18: // clean
				loadBarCleanResource("actor_bar_01");
				
				if ( _doingLeft ) {
					game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
				}
				else {
					game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
				}
				
				aniActor.Play("actor_bar_01");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
				break;
				
			// Serving success takes two steps: actor_bar_10 first, then
			// barServingSuccCompleteCallback plays the ending with the extras.
			case 19: // serving
				loadServingResource("actor_bar_10", string.Empty, string.Empty, string.Empty);
				posActor.Set(-60f, 80f, 0f);
				aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_bar_10");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barServingSuccCompleteCallback");
				break;
				
			case 20: // dance
				loadDanceResource("actor_bar_15", string.Empty);
				aniActor.Play("actor_bar_15");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
				
				aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
				break;
			}
			
			game.UpdateScheduleResultAbility("SUCC", gameObject);
		}
		else {
			float aniTime = game.aniSpeed;

			switch ( lastScheduleItemIndex ) {
			case 18: // clean
				loadBarCleanResource("actor_bar_02");
				
				if ( _doingLeft ) {
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
				}
				else {
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
				}
				
				aniActor.Play("actor_bar_02");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
				break;
				
			case 19: // serving
				// Serving failure hides all animators first, then brings back actor, object and
				// both extras with their failure clips.
				removeBarObject();
				loadServingResource("actor_bar_12", "actor_bar_05", "actor_bar_08", "actor_bar_13");
				
				posActor.Set(-70f, 80f, 0f);
				aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_bar_12");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				posObject.Set(10f, -25f, -1f);
				aniObject.transform.localPosition = posObject;
				aniObject.Play("actor_bar_13");
				aniObject.GetCurrentAnimation().speed = game.aniSpeed;
				
				posLeftExtra.Set(-200f, 38f, 0f);
				aniLeftExtra.transform.localPosition = posLeftExtra;
				aniLeftExtra.Play("actor_bar_05");
				aniLeftExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				posRightExtra.Set(88f, 41f, -1f);
				aniRightExtra.transform.localPosition = posRightExtra;
				aniRightExtra.Play("actor_bar_08");
				aniRightExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
				
				// Timing follows the object clip here rather than the actor clip.
				aniTime = aniObject.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
				break;
				
			case 20: // dance
				loadDanceResource("actor_bar_16", string.Empty);
				aniActor.Play("actor_bar_16");
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
				
				aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
				break;
			}
		
			game.UpdateScheduleResultAbility("FAIL", gameObject);
		}
		// Recorded in both branches after the SUCC or FAIL ability update.
		game.UpdateScheduleResultWithScene(gameObject);
			
		// Flipped after every outcome, whatever the schedule item.
		_doingLeft = ! _doingLeft;
	}

	/// <summary>
	/// Second step of a serving success: hides everything, then plays the extras and moves the
	/// actor to (262, -104) before barSuccCallback.
	/// </summary>
	void barServingSuccCompleteCallback()
	{
		removeBarObject();

		loadServingResource("actor_bar_11", "actor_bar_04", "actor_bar_07", string.Empty);
		
		posLeftExtra.Set(-200f, 38f, 0f);
		aniLeftExtra.transform.localPosition = posLeftExtra;
		aniLeftExtra.Play("actor_bar_04");
		aniLeftExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		posRightExtra.Set(88f, 41f, 0f);
		aniRightExtra.transform.localPosition = posRightExtra;
		aniRightExtra.Play("actor_bar_07");
		aniRightExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		posActor.Set(262f, -104f, 0f);
		aniActor.transform.localPosition = posActor;
		aniActor.Play("actor_bar_11");
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;
		
		game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);

		float aniTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		PPUtil.TimeIntervalCallback(gameObject, aniTime, "barSuccCallback");
	}
	
	/// <summary>
	/// After the final talk closes: on a mastery upgrade it queues the schedule info, the owner's
	/// talk and a message, then always shows the day report.
	/// </summary>
	void scheduleCompleteCallback()
	{
		if ( SLMgr.CloseMessage() == false ) return;
	
		if ( game.IsUpgradeMasterly() ) {
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, true, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("술집사장"), 
			               PPUtil.NSLocalizedString("그동안의 정을 생각해서 앞으로는 좀 더 월급을 올려줄게.", "술집사장"), 
			               27,
			               "closeCallback");
			
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("사교명성이 5 상승했습니다."),
			                  "levelupCloseCallback");
		}

		game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
	}

	void levelupCloseCallback() 
	{
		if ( !SLMgr.CloseMessage() ) return;

		// Raises eStat.aSocialityAssessment by 5 only after the level-up message closes.
		game.SetAbilityWithType(eStat.aSocialityAssessment, +5); 
	}

	void closeCallback()
	{
		SLMgr.CloseMessage();
	}
	
	/// <summary>
	/// Final step of the completed schedule; RunSchedule is called only once the report message
	/// closes.
	/// </summary>
	void scheduleComplete2Callback()
	{
		if ( SLMgr.CloseMessage() == false ) return;

		game.RunSchedule();
	}

	/// <summary>
	/// Ends each round: clears the condition message, hides all animators, then either starts the
	/// next day or closes the whole schedule.
	/// </summary>
	void barSuccCallback()
	{
		// succ 표시 clear
		game.CloseScheduleConditionMessage(SLMgr);

		removeBarObject();

		if ( game.IsScheduleComplete() ) {
			string talk = string.Empty;

			// All days succeeded gets the bonus line, zero or fewer successes the warning line,
			// and anything between a line with the success count inserted.
			if ( game.IsAllSuccSchedule(gameObject) ) {
				talk = PPUtil.NSLocalizedString("정말 만족할만큼 일해줬구나. 보너스를 좀 더 줄게.", "술집사장");
			} else if ( game.GetSuccScheduleCount() <= 0) {
				talk = PPUtil.NSLocalizedString("제대로 일하지 않으면 알지? 다음에 두고보겠어.", "술집사장");
			} else {
				talk = PPUtil.NS(PPUtil.NSLocalizedString("뭐 어느 정도 했네. {00}일만 맘에 들어. 다음에 좀 더 열심히 하지 않으면 곤란해질거야.", "술집사장"),
					game.GetSuccScheduleCount());
			}
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("술집사장"), 
			               talk,
			               27,
			               "scheduleCompleteCallback");
		} else {
			// More days remain, so the schedule continues without any talk.
			game.RunSchedule();
		}
	}

	#region Events

	void OnClickSpeed()
	{
		Debug.Log("BarScene OnClickSpeed()");
	}

	#endregion
}
