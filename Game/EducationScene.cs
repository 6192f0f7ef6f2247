/*
 * Plays an education schedule scene. It builds the UI layers and background props, downloads a
 * background bundle and a per-subject animation bundle, then loops the subject's animations while
 * the schedule advances day by day. A doX method (manner, natural science, arts, dance, language
 * or martial arts) records a schedule item index, and every later switch reads that index to
 * choose the bundle, clips, positions, dialogue and stat reward. On first entry, the opening talk
 * leads through firstTimeCallback, LoadBundle and firstTimeCallback2, which starts the animation
 * loops and calls the same doX with false. That path schedules spendDay, and completion then flows
 * through educationSuccCallback, scheduleCompleteCallback and the day report before
 * game.RunSchedule continues.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Fields here carry state between coroutines and callbacks. Those callbacks are reached only by
/// the method names passed as strings to PPUtil.TimeIntervalCallback, SLMgr and StartCoroutine, so
/// each method name must stay in step with the string that names it.
/// </summary>
public class EducationScene : MonoBehaviour {

	/// <summary>
	/// Filled by ref in Init through PPUtil.AddPanelSystemLayer; every talk, message, schedule info
	/// window and CloseMessage call goes through it.
	/// </summary>
	private SystemLayerMgr SLMgr;
	/// <summary>
	/// Handle for the per-subject animation bundle; set in LoadBundle and read by
	/// firstTimeCallback2 only after LoadBundle has waited for the download.
	/// </summary>
	private BundleDownloadHandle _bundleHandleAni;
	/// <summary>
	/// Handle for the shared background bundle, set by LoadBG. LoadBundle also polls its state, so
	/// LoadBG must already have started (Start does this via Reload) before a first-time path
	/// reaches LoadBundle.
	/// </summary>
	private BundleDownloadHandle _bundleHandleBG;

	
	/// <summary>
	/// Read only by Test: 10, 20, 30, 40, 50 and 60 start manner, natural science, arts, dance,
	/// language and martial arts, each with isFirstTime.
	/// </summary>
	public int test = 0;
	public bool	isFirstTime;
	/// <summary>
	/// Written by the doX methods: 25 manner, 21 natural science, 23 arts, 24 dance, 22 language,
	/// 26 martial arts. Every switch below keys on these six values, and a value outside them
	/// matches no case.
	/// </summary>
	public int lastScheduleItemIndex;
	
	/// <summary>
	/// Assigned in Start only after Init and Reload, so every method that reads game must run after
	/// Start.
	/// </summary>
	private MainGameData game;
	
	/// <summary>
	/// aniActor's current clip length times each loop step; aniExtra gets a second set of clips,
	/// and aniObject is used only in the natural science cycle.
	/// </summary>
	public exSpriteAnimation aniActor;
	public exSpriteAnimation	aniExtra;
	public exSpriteAnimation	aniObject;
	
	/// <summary>
	/// UISprite of the downloaded background; null until LoadBG finishes, after which its
	/// spriteName can be switched to bgSpriteName.
	/// </summary>
	private UISprite	spBG = null;

	/// <summary>
	/// exSprite components of the three prefab props, taken in Reload and moved by doManner and
	/// doNaturalScience.
	/// </summary>
	private exSprite	spBG_education_01 = null;
	private exSprite	spBG_education_03 = null;
	private exSprite	spBG_education_04 = null;
	
	/// <summary>
	/// Instantiated children that Clear destroys and nulls; mBG comes from the downloaded bundle,
	/// the other three from Resources.
	/// </summary>
	private GameObject	mBG = null;
	private GameObject	mBG_01 = null;
	private GameObject	mBG_03 = null;
	private GameObject	mBG_04 = null;
	
	private GameObject	mSpeed = null;
	
	/// <summary>
	/// Chosen by the current doX method; empty means the background keeps the prefab's sprite. Both
	/// LoadBG and LoadBundle apply it, so it takes effect whichever finishes last.
	/// </summary>
	private string	bgSpriteName = string.Empty;
	
	private Vector3	posActor;
	private Vector3	posExtra;
	private Vector3	posObject;

	/// <summary>
	/// Set to (1000, 1000, 0) before each use; props and animation objects are placed there when
	/// they are not part of the current layout.
	/// </summary>
	private Vector3		posParking;
	private Vector3		scaleNormal;
	
	private Vector3		posSucc;

	private Vector3	posBG_education_01;
	private Vector3	posBG_education_03;
	private Vector3	posBG_education_04;

	/// <summary>
	/// Releases every handle BundleLoader holds before this scene requests its own bundles.
	/// </summary>
	void Awake () {
		Debug.Log( "##### EducationScene Awake()" );
		BundleLoader.Instance.ReleaseAllHandles();
	}
	
	// Use this for initialization
	void Start() {
		Debug.Log( "##### EducationScene Start()" );
		// Init must come first because it fills SLMgr; Reload then builds the props and starts the
		// background download.
		Init();
		Reload();
		
		game = MainGameData.Instance;
		// Registers this component with MainGameData as the scene script.
		game.SetLastSceneScript( this );
	}
	
	/// <summary>
	/// Adds the system, bottom, top and letterbox panel layers, a screenshot button and a global
	/// event manager to this object.
	/// </summary>
	void Init() {
		PPUtil.AddPanelSystemLayer( gameObject, ref SLMgr );
		PPUtil.AddPanelBottomLayer( gameObject );
		PPUtil.AddPanelTopLayer( gameObject );
		PPUtil.AddPanelLetterBoxLayer( gameObject );
		PPUtil.AddScreenshotButton();
		PPUtil.AddGlobalEventMgr( true );
	}
	
	/// <summary>
	/// Destroys the four background objects and nulls the references so Reload can build them
	/// again, then asks PPUtil to free memory.
	/// </summary>
	void Clear() {
		
		GameObject.Destroy( mBG );
		GameObject.Destroy( mBG_01 );
		GameObject.Destroy( mBG_03 );
		GameObject.Destroy( mBG_04 );

		mBG = null;
		mBG_01 = null;
		mBG_03 = null;
		mBG_04 = null;		
		PPUtil.TryMemoryClear();
	}
	
	/// <summary>
	/// Rebuilds the props. The three prefab backgrounds start at posParking with unit scale until a
	/// doX method moves one; the speed button targets this object; LoadBG then starts by name.
	/// </summary>
	void Reload()
	{
		Clear();
		
		posParking.Set( 1000.0f, 1000.0f, 0.0f );
		scaleNormal.Set( 1.0f, 1.0f, 1.0f );
		
		mBG_01 = PPUtil.AddPrefabsObject( Resources.Load( "Work/EducationScene/Education_BG_01" ) as GameObject, gameObject.transform, posParking, scaleNormal );
		mBG_03 = PPUtil.AddPrefabsObject( Resources.Load( "Work/EducationScene/Education_BG_03" ) as GameObject, gameObject.transform, posParking, scaleNormal );
		mBG_04 = PPUtil.AddPrefabsObject( Resources.Load( "Work/EducationScene/Education_BG_04" ) as GameObject, gameObject.transform, posParking, scaleNormal );

		mSpeed = PPUtil.AddPrefabsObject( Resources.Load("Work/SpeedButton") as GameObject, gameObject.transform, new Vector3( 0.0f, 0.0f, 0.0f ), new Vector3(1.0f,1.0f, 1.0f)  );
		// Each first-time doX call later runs this SpeedControl's Init.
		mSpeed.GetComponent<SpeedControl>().Target = gameObject;
		
		spBG_education_01 = mBG_01.GetComponent<exSprite>();
		spBG_education_03 = mBG_03.GetComponent<exSprite>();
		spBG_education_04 = mBG_04.GetComponent<exSprite>();
		
		// Started by name, so the coroutine method must stay named LoadBG.
		StartCoroutine( "LoadBG" );
	}
	
	/// <summary>
	/// Polls once per frame until the handle leaves InProgress, whatever its final state. It then
	/// instantiates the main asset at (0, 160, 0) scaled to 640 by 960 and takes its UISprite.
	/// </summary>
	IEnumerator LoadBG() 
	{
		string path = PPUtil.GetAssetBundlePath( "Work/EducationScene/Education_BG" );
		_bundleHandleBG = BundleLoader.Instance.Download( path );
		while( _bundleHandleBG.state == BundleDownloadState.InProgress ) {
			yield return new WaitForEndOfFrame();
		}
		
		mBG = PPUtil.AddPrefabsObject( _bundleHandleBG.asset.mainAsset as GameObject, gameObject.transform, new Vector3( 0.0f, 160.0f, 0.0f ), new Vector3(640.0f,960.0f, 1.0f)  );
		spBG = mBG.GetComponent<UISprite>();
		// Applied only if a doX method has already chosen a name; otherwise LoadBundle applies it
		// after both downloads.
		if( !bgSpriteName.Equals( string.Empty ) ) {
			spBG.spriteName = bgSpriteName;
		}
	}	
		
	
	void Test() {
		if( test == 10 ) {
			doManner( isFirstTime );
		}
		
		if( test == 20 ) {
			doNaturalScience( isFirstTime );
		}		
		
		if( test == 30 ) {
			doArts( isFirstTime );			
		}

		if( test == 40 ) {
			doDance( isFirstTime );			
		}
		
		if( test == 50 ) {
			doLanguage( isFirstTime );
		}
		
		if( test == 60 ) {
			doMartialArts( isFirstTime );
		}
	}
	
	void onTestUpdate() {
		Debug.Log( "onTestUpdate" );
	}
	
	void initWithOwner() {
		
	}
	
	/// <summary>
	/// Parks all three animation objects once the schedule is complete. Tweens on aniExtra are
	/// stopped only for 23 and 22, the two subjects whose setup starts EducationSceneExtraMoving on
	/// it; tweens on aniActor are always stopped.
	/// </summary>
	void removeEducationObject() {
		posParking.Set( 1000.0f, 1000.0f, 0.0f );
		
		if( (lastScheduleItemIndex == 23) || (lastScheduleItemIndex == 22) ) {
			iTween.Stop( aniExtra.transform.gameObject );
		}
		iTween.Stop( aniActor.transform.gameObject );
		
		aniActor.transform.localPosition = posParking;
		aniExtra.transform.localPosition = posParking;
		aniObject.transform.localPosition = posParking;
	}
	
	/// <summary>
	/// Runs after a day's result, either directly from spendDay or by name from
	/// CheckScheduleCondition. It closes the condition message, then either ends with a farewell
	/// talk whose close runs scheduleCompleteCallback, or calls game.RunSchedule to go on.
	/// </summary>
	void educationSuccCallback() {
		game.CloseScheduleConditionMessage( SLMgr );
		
		if( game.IsScheduleComplete() ) {
			removeEducationObject();
			
		
			string			TeacherName = null;
			string			TalkText    = null;
			int					FaceIndex   = 0;
			// Face indices match the opening talks per subject, for example 17 for 25 and 21 for
			// 21.
			switch( lastScheduleItemIndex )
			{
				case 25: TeacherName = PPUtil.NSLocalizedString( "예법선생", string.Empty ); TalkText = PPUtil.NSLocalizedString( "교육 받느라 수고가 많으셨습니다. 다음에 뵙겠어요.", "예법선생" ); FaceIndex = 17; break;
				case 21: TeacherName = PPUtil.NSLocalizedString( "자연과학선생", string.Empty ); TalkText = PPUtil.NSLocalizedString( "오늘도 자연과 과학의 연관성에 대해서 공부하느라 수고가 많았어요. 다음에 또 봅시다.", "자연과학선생" ); FaceIndex = 21; break;
				case 23: TeacherName = PPUtil.NSLocalizedString( "예술선생",   string.Empty ); TalkText = PPUtil.NSLocalizedString( "아름다운 세상을 위해서 조금 더 공부를 해 보죠~ 다음에 또 봅시다.", "예술선생" ); FaceIndex = 16; break;
				case 24: TeacherName = PPUtil.NSLocalizedString( "무용선생",   string.Empty ); TalkText = PPUtil.NSLocalizedString( "수고하셨습니다~ (빙그르르르르) 다음에 봐요~", "무용선생" ); FaceIndex = 19; break;
				case 22: TeacherName = PPUtil.NSLocalizedString( "언어선생",   string.Empty ); TalkText = PPUtil.NSLocalizedString( "수고하셨습니다. 다음에 볼 때는 좀더 많은 어휘를 써 보죠", "언어선생" ); FaceIndex = 20; break;
				case 26: TeacherName = PPUtil.NSLocalizedString( "무예사범",   string.Empty ); TalkText = PPUtil.NSLocalizedString( "수고했다. 자신의 몸 단련을 게을리 하지 말거라.", "무예사범" ); FaceIndex = 18; break;
			}
			SLMgr.ShowTalk( TeacherName, TalkText, FaceIndex, "scheduleCompleteCallback" );
		}
		else {
			game.RunSchedule();
		}
	}
	
	/// <summary>
	/// If CheckScheduleCondition returns true, it returns here; educationSuccCallback was passed to
	/// that call by name. Otherwise it records a SUCC result, updates the scene results and calls
	/// educationSuccCallback at once.
	/// </summary>
	void spendDay() {
		if( game.CheckScheduleCondition( gameObject, SLMgr, "educationSuccCallback", gameObject ) ) {
			return;
		}
		game.UpdateScheduleResultAbility( "SUCC", gameObject );
		game.UpdateScheduleResultWithScene( gameObject );
		educationSuccCallback();
	}
	
	/// <summary>
	/// Close handler of the opening talk, also called directly when the first talk is skipped. When
	/// SLMgr.CloseMessage returns false it does nothing; otherwise LoadBundle starts by name.
	/// </summary>
	void firstTimeCallback() {
		
		if( !SLMgr.CloseMessage() ) {
			return;
		}
		
		StartCoroutine( "LoadBundle" );
	}
	
	IEnumerator LoadBundle() {
		
		string		assetBundleName = string.Empty;
		
		// Maps the current index to its subject's animation bundle path.
		switch( lastScheduleItemIndex ) {
			case 25: assetBundleName = "Work/EducationScene/01_Manner";      break;
			case 21: assetBundleName = "Work/EducationScene/02_Science";     break;
			case 23: assetBundleName = "Work/EducationScene/03_Arts";        break;
			case 24: assetBundleName = "Work/EducationScene/04_Dance";       break;
			case 22: assetBundleName = "Work/EducationScene/06_Language";    break;
			case 26: assetBundleName = "Work/EducationScene/05_MartialArts"; break;
		}
		
		assetBundleName = PPUtil.GetAssetBundlePath( assetBundleName );
		_bundleHandleAni = BundleLoader.Instance.Download( assetBundleName );
		// Waits on both bundles, so the clips and the background sprite are ready together;
		// _bundleHandleBG must not be null here.
		while( _bundleHandleAni.state == BundleDownloadState.InProgress || _bundleHandleBG.state == BundleDownloadState.InProgress ) {
			yield return new WaitForEndOfFrame();
		}
		
		// Applied again because LoadBG may have finished before bgSpriteName was set.
		if( !bgSpriteName.Equals( string.Empty ) ) {
			spBG.spriteName = bgSpriteName;
		}
		
		firstTimeCallback2();
	}
	
	/// <summary>
	/// Loads this subject's clips from the animation bundle and sets each clip's speed to
	/// game.aniSpeed. It then places aniExtra and aniActor, plays the first clips and schedules the
	/// next step after the actor clip's length divided by aniSpeed. Each branch ends with the
	/// subject's doX(false), which schedules spendDay.
	/// </summary>
	void firstTimeCallback2() {
		float			time  = game.aniSpeed;
		exSpriteAnimClip clip = null;
		
		switch( lastScheduleItemIndex ) {
			case 25:
				clip = _bundleHandleAni.asset.Load( "actor_education_01", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );
				
				clip = _bundleHandleAni.asset.Load( "actor_education_00", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );
				
				posExtra.Set( -176.0f, 71.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_00" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				posActor.Set( 131.0f, 29.0f, 0.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_01" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				
				// Real time of one pass: a 3 s clip at aniSpeed 1.5 gives 2 s, after which
				// mannerRestartCallback replays both clips.
				time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				
				PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "mannerRestartCallback", gameObject );
				
				doManner( false );
				Debug.Log( "doManner 2" );
			break;
			case 21:
				// Natural science loads five clips: 02 on aniExtra, 03, 04 and 05 on aniActor, and
				// 07 on aniObject.
				clip = _bundleHandleAni.asset.Load( "actor_education_02", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );
				
				clip = _bundleHandleAni.asset.Load( "actor_education_03", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				clip = _bundleHandleAni.asset.Load( "actor_education_04", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				clip = _bundleHandleAni.asset.Load( "actor_education_05", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				clip = _bundleHandleAni.asset.Load( "actor_education_07", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniObject.AddAnimation( clip );

				posExtra.Set( -185.0f, 45.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_02" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				posActor.Set( 61.0f, 13.0f, 0.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_03" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
				
				time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				
				// The cycle runs 03, then naturalScience1Callback with 04, then
				// naturalScience2Callback with 05 plus object 07, then
				// naturalScienceRestartCallback with 02 and 03, then back to
				// naturalScience1Callback.
				PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "naturalScience1Callback", gameObject );				
				
				doNaturalScience( false );	
				
				Debug.Log( "doNaturalScience 2" );
			break;			
			case 23:
				clip = _bundleHandleAni.asset.Load( "actor_education_09", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );

				clip = _bundleHandleAni.asset.Load( "actor_education_10", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				posExtra.Set( -199.0f, 38.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_09" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				// For index 23, removeEducationObject later stops iTween tweens on aniExtra.
				aniExtra.GetComponent<EducationSceneExtraMoving>().startArtTeacherMoving( posExtra );
				
				posActor.Set( 139.0f, 61.0f, 0.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_10" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
				
				time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				
				PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "artRestartCallback", gameObject );				

				doArts( false );		
			break;
			case 24:
				// aniActor alternates 12 and 13 through danceCallback and danceRestartCallback;
				// aniExtra replays 11 only on the restart step.
				clip = _bundleHandleAni.asset.Load( "actor_education_11", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );
				
				clip = _bundleHandleAni.asset.Load( "actor_education_12", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				clip = _bundleHandleAni.asset.Load( "actor_education_13", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				posExtra.Set( 139.0f, 2.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_11" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				posActor.Set( -136.0f, 91.0f, 0.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_12" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
				
				time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				
				PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "danceCallback", gameObject );				
			
				doDance( false );				
							
			break;
			case 22:
				clip = _bundleHandleAni.asset.Load( "actor_education_16", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );
				
				clip = _bundleHandleAni.asset.Load( "actor_education_17", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				posExtra.Set( -102.0f, 37.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_16" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				aniExtra.GetComponent<EducationSceneExtraMoving>().startLanguageTeacherMoving( posExtra );
				
				// No TimeIntervalCallback is scheduled for language, so no restart callback
				// follows these clips.
				posActor.Set( 144.0f, -25.0f, -1.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_17" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
				doLanguage( false );				
			break;			
			case 26:
				clip = _bundleHandleAni.asset.Load( "actor_education_14", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniExtra.AddAnimation( clip );
				
				clip = _bundleHandleAni.asset.Load( "actor_education_15", typeof( exSpriteAnimClip ) ) as exSpriteAnimClip;
				clip.speed = game.aniSpeed;
				aniActor.AddAnimation( clip );

				posExtra.Set( 95.0f, 58.0f, 0.0f );
				aniExtra.transform.localPosition = posExtra;
				aniExtra.Play( "actor_education_14" );
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				posActor.Set( -139.0f, 3.0f, -10.0f );
				aniActor.transform.localPosition = posActor;
				aniActor.Play( "actor_education_15" );
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
				
				time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				
				PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "martialArtRestartCallback", gameObject );				
				
				doMartialArts( false );
			break;			
		}		
	}
	
	/// <summary>
	/// Each doX follows the same pattern: record the index, update the date UI, choose bgSpriteName
	/// and place any prop. With firstTime, it resets the speed control. If isSkipScheduleFirstTalk
	/// is set, it clears the flag so only one entry skips, then goes straight to firstTimeCallback.
	/// Otherwise it shows the schedule info and the opening talk, whose close runs
	/// firstTimeCallback. Without firstTime, it schedules spendDay.
	/// </summary>
	public void doManner( bool firstTime ) {
		lastScheduleItemIndex = 25;
		game.UpdateDateUIWithScene( gameObject );
		
		bgSpriteName = "bg_education_00";
		// Only manner moves BG_01, and only natural science moves BG_04, out of posParking.
		posBG_education_01.Set( 128.0f, -146.0f, -1.0f );
		spBG_education_01.transform.localPosition = posBG_education_01;		
		
		Debug.Log( "doManner : " + firstTime );
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "예법선생", string.Empty ), PPUtil.NSLocalizedString( "예법은 착한 아이의 기본이며 예의 있는 소녀의 기본입니다. 열심히 해 봅시다.", "예법선생" ), 17, "firstTimeCallback" );
		}
		else {
			// The delay shrinks with speed: aniSpeed 2 gives 0.5 s before spendDay runs.
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}
	}
	
	/// <summary>
	/// Replays both manner clips and reschedules itself after one pass. It re-reads game.aniSpeed
	/// on every pass, so a speed change applies from the next pass.
	/// </summary>
	void mannerRestartCallback() {
		aniExtra.Play( "actor_education_00" );
		aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		aniActor.Play( "actor_education_01" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "mannerRestartCallback", gameObject );
	}	
	
	/// <summary>
	/// Same pattern as doManner for index 21, placing the BG_04 prop at (23, -154, -2).
	/// </summary>
	public void doNaturalScience( bool firstTime ) {
		lastScheduleItemIndex = 21;
		game.UpdateDateUIWithScene( gameObject );
		
		bgSpriteName = "bg_education_02";
		posBG_education_04.Set( 23.0f, -154.0f, -2.0f );
		spBG_education_04.transform.localPosition = posBG_education_04;				
		
		Debug.Log( "doNaturalScience : " + firstTime );
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "자연과학선생", string.Empty ), PPUtil.NSLocalizedString( "자연과 과학의 연계에 대해서 논해봅시다. 열심히 해 보죠.", "자연과학선생" ), 21, "firstTimeCallback" );			
		}
		else {
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}
	}
	
	/// <summary>
	/// Second step of the natural science cycle: plays 04 and, after its scaled length, goes on to
	/// naturalScience2Callback.
	/// </summary>
	void naturalScience1Callback() {
		aniActor.Play( "actor_education_04" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "naturalScience2Callback", gameObject );
		
		Debug.Log( "naturalScience1Callback" );
	}
	
	/// <summary>
	/// Brings aniObject from posParking to (61, 13) and plays its clip 07 alongside actor clip 05.
	/// </summary>
	void naturalScience2Callback() {
		posObject.Set( 61.0f, 13.0f, 0.0f );
		aniObject.transform.localPosition = posObject;
		aniObject.Play( "actor_education_07" );
		aniObject.GetCurrentAnimation().speed = game.aniSpeed;
		
		aniActor.Play( "actor_education_05" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "naturalScienceRestartCallback", gameObject );
		
		Debug.Log( "naturalScience2Callback" );
	}
	
	/// <summary>
	/// Parks aniObject again, so it is visible only during the 05 step, then restarts 02 and 03.
	/// </summary>
	void naturalScienceRestartCallback() {
		posParking.Set( 1000.0f, 1000.0f, 0.0f );
		aniObject.transform.localPosition = posParking;
		
		aniExtra.Play( "actor_education_02" );
		aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		aniActor.Play( "actor_education_03" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "naturalScience1Callback", gameObject );		
		
		Debug.Log( "naturalScienceRestartCallback" );
	}	
	
	/// <summary>
	/// Same pattern for index 23; no prop is moved out of posParking.
	/// </summary>
	public void doArts( bool firstTime ) {
		lastScheduleItemIndex = 23;
		game.UpdateDateUIWithScene( gameObject );
		
		bgSpriteName = "bg_education_05";
		
		Debug.Log( "doArts : " + firstTime );
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "예술선생", string.Empty ), PPUtil.NSLocalizedString( "내면의 아름다움을 표현하는 방법을 함께 연구해 봅시다.", "예술선생" ), 16, "firstTimeCallback" );			
		}
		else {
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}
	}
	
	/// <summary>
	/// Same pattern for index 24, without the debug log the other doX methods write.
	/// </summary>
	public void doDance( bool firstTime ) {
		lastScheduleItemIndex = 24;
		game.UpdateDateUIWithScene( gameObject );
		
		bgSpriteName = "bg_education_06";
		
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "무용선생", string.Empty ), PPUtil.NSLocalizedString( "아름다운 마음의 기본은 아름다운 몸가짐입니다. 열심히 해 봅시다.", "무용선생" ), 19, "firstTimeCallback" );			
		}
		else {
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}		
	}
	
	/// <summary>
	/// Plays dance clip 13 on aniActor, then hands over to danceRestartCallback after its scaled
	/// length.
	/// </summary>
	void danceCallback() {
		aniActor.Play( "actor_education_13" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;			
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "danceRestartCallback", gameObject );		
	}
	
	void danceRestartCallback() {
		aniExtra.Play( "actor_education_11" );
		aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		aniActor.Play( "actor_education_12" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "danceCallback", gameObject );		
	}	
	
	/// <summary>
	/// Same pattern for index 22.
	/// </summary>
	public void doLanguage( bool firstTime ) {
		lastScheduleItemIndex = 22;
		game.UpdateDateUIWithScene( gameObject );
		
		bgSpriteName = "bg_education_08";
		
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "언어선생", string.Empty ), PPUtil.NSLocalizedString( "한마디의 말은 총과 검보다 강할 수 있습니다. 열심히 해 봅시다.", "언어선생" ), 20, "firstTimeCallback" );			
		}
		else {
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}
	}
	
	/// <summary>
	/// Same pattern for index 26.
	/// </summary>
	public void doMartialArts( bool firstTime ) {
		lastScheduleItemIndex = 26;
		game.UpdateDateUIWithScene( gameObject );
		

		bgSpriteName = "bg_education_07";
		
		if( firstTime ) {
			mSpeed.GetComponent<SpeedControl>().Init();
			
			if( MainGameData.Instance.isSkipScheduleFirstTalk ) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, false, "closeCallback" );
			SLMgr.ShowTalk( PPUtil.NSLocalizedString( "무예사범", string.Empty ), PPUtil.NSLocalizedString( "튼튼한 몸에 바른 정신이 함께하는 법이다. 어서 시작하자.", "무예사범" ), 18, "firstTimeCallback" );			
		}
		else {
			float	time = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback( gameObject, time, "spendDay" );
		}		
	}
	
	/// <summary>
	/// Replays both martial arts clips and reschedules itself after each pass of the actor clip.
	/// </summary>
	void martialArtRestartCallback() {
		aniExtra.Play( "actor_education_14" );
		aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
		
		aniActor.Play( "actor_education_15" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "martialArtRestartCallback", gameObject );			
	}
	
	/// <summary>
	/// Only aniActor's clip 10 is replayed here; aniExtra's clip is not restarted by this loop.
	/// </summary>
	void artRestartCallback() {
		aniActor.Play( "actor_education_10" );
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;				
		
		float time = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		
		PPUtil.TimeIntervalCallback( aniActor.transform.gameObject, time, "artRestartCallback", gameObject );
	}	
	
	/// <summary>
	/// Close handler of the farewell talk. When game.IsUpgradeMasterly is true, it shows the
	/// upgraded schedule info and the level-up talk. For every subject except manner it also shows
	/// a stat message, whose close applies the reward in levelupCloseCallback. Whenever
	/// CloseMessage succeeds, the day report follows, and its close runs scheduleComplete2Callback.
	/// </summary>
	void scheduleCompleteCallback() {
		if( !SLMgr.CloseMessage() ) {
			return;
		}
		
		if( game.IsUpgradeMasterly() ) {
			string		TeacherName = null;
			string		TalkText    = null;
			int				FaceIndex				  = 0;
			string		MessageImproveStat			  = null;
			
			SLMgr.ShowScheduleInfoWithIndex( lastScheduleItemIndex, true, "closeCallback" );
			
			switch( lastScheduleItemIndex )
			{
				case 25: TeacherName = PPUtil.NSLocalizedString( "예법선생",     string.Empty ); TalkText = PPUtil.NSLocalizedString( "다음부터는 좀 더 심오한 예법에 대해서 배워보도록 하죠.", "예법선생" ); FaceIndex = 17;
						break;
				case 21: TeacherName = PPUtil.NSLocalizedString( "자연과학선생", string.Empty ); TalkText = PPUtil.NSLocalizedString( "다음부터는 학습레벨을 한단계 올리도록 합시다.", "자연과학선생" ); FaceIndex = 21; MessageImproveStat = PPUtil.NSLocalizedString( "예술명성이 5 상승했습니다.", string.Empty );
						break;
				case 23: TeacherName = PPUtil.NSLocalizedString( "예술선생",       string.Empty ); TalkText = PPUtil.NSLocalizedString( "아.. 좋아요.. 다음부터는 한단계 높은 표현을 시작해 봅시다.", "예술선생" ); FaceIndex = 16; MessageImproveStat = PPUtil.NSLocalizedString( "예술명성이 5 상승했습니다.", string.Empty );
						break;
				case 24: TeacherName = PPUtil.NSLocalizedString( "무용선생",       string.Empty ); TalkText = PPUtil.NSLocalizedString( "몸으로 표현하는 능력이 크게 향상된것 같아요.. 다음 단계로 슬슬 도전해 봅시다.", "무용선생" ); FaceIndex = 19; MessageImproveStat = PPUtil.NSLocalizedString( "사교명성이 5 상승했습니다.", string.Empty );
						break;
				case 22: TeacherName = PPUtil.NSLocalizedString( "언어선생",       string.Empty ); TalkText = PPUtil.NSLocalizedString( "어휘능력이 많이 향상된것 같습니다. 다음부터는 한단계 높은 어휘에 대해서 알아보도록 합시다.", "언어선생" ); FaceIndex = 20; MessageImproveStat = PPUtil.NSLocalizedString( "예술명성이 5 상승했습니다.", string.Empty );
						break;
				case 26: TeacherName = PPUtil.NSLocalizedString( "무예사범",       string.Empty ); TalkText = PPUtil.NSLocalizedString( "어느정도 몸 단련이 된것 같군.. 이제 슬슬 다음 단계의 필살기를 전수해 주마.", "무예사범" ); FaceIndex = 18; MessageImproveStat = PPUtil.NSLocalizedString( "무예명성이 5 상승했습니다.", string.Empty );
						break;
			}
			
			SLMgr.ShowTalk( TeacherName, TalkText, FaceIndex, "closeCallback" );

			// Manner leaves MessageImproveStat null, so index 25 shows no stat message, matching
			// its empty case in levelupCloseCallback.
			if( MessageImproveStat != null ) {
				SLMgr.ShowMessage( MessageImproveStat, "levelupCloseCallback" );
			}
		}
		
		game.ShowDayReport( SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback" );
	}

	/// <summary>
	/// Passes 5 to SetAbilityWithType once the message closes: arts assessment for 21, 23 and 22,
	/// sociality assessment for 24, martial arts assessment for 26, and nothing for 25.
	/// </summary>
	void levelupCloseCallback() {
		if( !SLMgr.CloseMessage() ) {
			return;
		}
		
		switch( lastScheduleItemIndex ) {
			case 25:
				break;
			case 21:
				game.SetAbilityWithType( eStat.aArtsAssessment, 5 );
				break;
			case 23:
				game.SetAbilityWithType( eStat.aArtsAssessment, 5 );
				break;
			case 24:
				game.SetAbilityWithType( eStat.aSocialityAssessment, 5 );
				break;
			case 22:
				game.SetAbilityWithType( eStat.aArtsAssessment, 5 );
				break;
			case 26:
				game.SetAbilityWithType( eStat.aMartialArtsAssessment, 5 );
				break;
		}
	}

	/// <summary>
	/// Ignores CloseMessage's result, whereas the other close handlers return early when it is
	/// false.
	/// </summary>
	void closeCallback() {
		SLMgr.CloseMessage();
	}
	
	/// <summary>
	/// Final step after the day report: hands control back to the schedule through
	/// game.RunSchedule.
	/// </summary>
	void scheduleComplete2Callback() {
		if( !SLMgr.CloseMessage() ) {
			return;
		}
		game.RunSchedule();
	}
	
	/// <summary>
	/// Only logs the click.
	/// </summary>
	void OnClickSpeed() {
		Debug.Log( "EducationScene OnClickSpeed()" );
	}
}
