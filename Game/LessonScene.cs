/*
 * Drives a lesson scene in Unity. On start it builds the UI layers, adds a speed button and
 * downloads a background bundle. The public doElementary, doMiddle or doHigh methods then run one
 * of three tiers (schedule indexes 6, 7 and 8). A first-time call shows an intro talk; its close
 * callback downloads the tier's animation bundle and re-enters the same method with firstTime
 * false, which plays random clips and arms a timer sized to the actor clip. When the timer fires,
 * a success or fail result clip plays, and lessonSuccCallback then either runs the next schedule
 * step or shows a closing talk and day report. The steps are chained by callback names passed as
 * strings, which the compiler does not check, and they share lastScheduleItemIndex, bgSpriteName,
 * the two bundle handles and the current clips.
 */
using System.Collections;
using UnityEngine;

public partial class LessonScene : MonoBehaviour 
{
	/// <summary>
	/// Bundle paths for the three tiers. LoadBundle picks one by lastScheduleItemIndex 6, 7 or 8
	/// and passes it through PPUtil.GetAssetBundlePath.
	/// </summary>
	private const string ScheduleLesson0BundleName = "Work/LessonScene/01_Elementary";
	private const string ScheduleLesson1BundleName = "Work/LessonScene/02_Middle";
	private const string ScheduleLesson2BundleName = "Work/LessonScene/03_High";
	
	/// <summary>
	/// Clip names looked up inside the tier's bundle. The three Succ names are the random actor
	/// picks during a lesson and the three Extra names are the random extra picks. The OutputSucc
	/// and OutputFail pairs, for the actor and the Etra clip, are the result clips that
	/// lessonCompleteCallback plays.
	/// </summary>
	private const string ElementaryLessonClip_ActorSucc_00_Name = "actor_lesson_00";
	private const string ElementaryLessonClip_ActorSucc_01_Name = "actor_lesson_01";
	private const string ElementaryLessonClip_ActorSucc_02_Name = "actor_lesson_02";
	private const string ElementaryLessonClip_ActorOutputSucc_Name = "actor_lesson_03";
	private const string ElementaryLessonClip_ActorOutputFail_Name = "actor_lesson_04";
	private const string ElementaryLessonClip_ActorExtra_00_Name = "actor_lesson_05";
	private const string ElementaryLessonClip_ActorExtra_01_Name = "actor_lesson_06";
	private const string ElementaryLessonClip_ActorExtra_02_Name = "actor_lesson_07";
	private const string ElementaryLessonClip_ActorEtraOutputSucc_Name = "actor_lesson_08";
	private const string ElementaryLessonClip_ActorEtraOutputFail_Name = "actor_lesson_09";
	
	/// <summary>
	/// Middle tier (index 7) names, with the same roles as the elementary block.
	/// </summary>
	private const string MiddleLessonClip_ActorSucc_00_Name = "actor_lesson_10";
	private const string MiddleLessonClip_ActorSucc_01_Name = "actor_lesson_11";
	private const string MiddleLessonClip_ActorSucc_02_Name = "actor_lesson_12";
	private const string MiddleLessonClip_ActorOutputSucc_Name = "actor_lesson_13";
	private const string MiddleLessonClip_ActorOutputFail_Name = "actor_lesson_14";
	private const string MiddleLessonClip_ActorExtra_00_Name = "actor_lesson_15";
	private const string MiddleLessonClip_ActorExtra_01_Name = "actor_lesson_16";
	private const string MiddleLessonClip_ActorExtra_02_Name = "actor_lesson_17";
	private const string MiddleLessonClip_ActorEtraOutputSucc_Name = "actor_lesson_18";
	private const string MiddleLessonClip_ActorEtraOutputFail_Name = "actor_lesson_19";
	
	/// <summary>
	/// High tier (index 8) names, with the same roles as the elementary block.
	/// </summary>
	private const string HighLessonClip_ActorSucc_00_Name = "actor_lesson_20";
	private const string HighLessonClip_ActorSucc_01_Name = "actor_lesson_21";
	private const string HighLessonClip_ActorSucc_02_Name = "actor_lesson_22";
	private const string HighLessonClip_ActorOutputSucc_Name = "actor_lesson_23";
	private const string HighLessonClip_ActorOutputFail_Name = "actor_lesson_24";
	private const string HighLessonClip_ActorExtra_00_Name = "actor_lesson_25";
	private const string HighLessonClip_ActorExtra_01_Name = "actor_lesson_26";
	private const string HighLessonClip_ActorExtra_02_Name = "actor_lesson_27";
	private const string HighLessonClip_ActorEtraOutputSucc_Name = "actor_lesson_28";
	private const string HighLessonClip_ActorEtraOutputFail_Name = "actor_lesson_29";
	
	private SystemLayerMgr SLMgr;
	/// <summary>
	/// Handle for the tier's animation bundle, set by LoadBundle. Every load*Resource call reads
	/// clips from it, so none of them may run before that download completes.
	/// </summary>
	private BundleDownloadHandle  _bundleHandleAni;
	/// <summary>
	/// Assigned inside LoadBG before its first yield, so it is already set when Start returns and
	/// LoadBundle can poll it.
	/// </summary>
	private BundleDownloadHandle  _bundleHandleBG;
	/// <summary>
	/// Read only by Test: 10, 20 or 30 starts the matching tier with isFirstTime.
	/// </summary>
	public int test = 0;
	/// <summary>
	/// Schedule index of the running tier (6 elementary, 7 middle, 8 high). Each do method sets it,
	/// and LoadBundle, firstTimeCallback2, lessonCompleteCallback and the schedule dialogs read it.
	/// </summary>
	public int lastScheduleItemIndex;
	public bool isFirstTime = true;
	
	MainGameData game;
	GameObject mBG;
	GameObject mSpeed;
	/// <summary>
	/// Background sprite to show. The do methods set it, and LoadBG or LoadBundle applies it once
	/// both the name and spBG exist.
	/// </summary>
	private string bgSpriteName = string.Empty;
	private UISprite spBG;
	
	public exSpriteAnimation aniActor;
	public exSpriteAnimation aniExtra;
	/// <summary>
	/// Clips currently added to the two animations, kept so that clearAnimation can remove them
	/// before the next load.
	/// </summary>
	private exSpriteAnimClip currentActorClip;
	private exSpriteAnimClip currentExtraClip;
	
	/// <summary>
	/// posParking is a spot away from the lesson layout; posActor and posExtra are rewritten per
	/// tier before each lesson.
	/// </summary>
	private Vector3 posParking;
	private Vector3 scaleNormal;
	private Vector3 posSucc;
	private Vector3 posActor;
	private Vector3 posExtra;
	
	
	private void Awake()
	{	
		// 레슨씬에서는 사용하지 않는 번들들은 메모리에서 릴리즈 합니다.
		BundleLoader.Instance.ReleaseAllHandles();
	}
	
	private void Start() 
	{
		// Init must come first because it fills SLMgr through a ref argument, and the do methods
		// and every callback go through SLMgr.
		Init();
		Reload();
		
		// game is assigned only after Reload, which does not read it. The do methods and
		// load*Resource methods do read it, so they need Start to have finished.
		game = MainGameData.Instance;
		game.SetLastSceneScript(this);
	}

	private void Init()
	{
		// SLMgr is passed by ref so the helper can set the system layer manager that all talks and
		// messages in this scene use.
		PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
		PPUtil.AddPanelBottomLayer(this.gameObject);
		PPUtil.AddPanelTopLayer(this.gameObject);
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		
		PPUtil.AddScreenshotButton();
		PPUtil.AddGlobalEventMgr(true);
	}
	
	private void Clear()
	{
		Destroy(mBG);
		mBG = null;
		// spBG is cleared together with mBG because the sprite is a component of the destroyed
		// background.
		spBG = null;
		
		PPUtil.TryMemoryClear();
	}
	
	private void Reload()
	{
		Clear();
		
		// Parking spot at (1000, 1000, 0) and unit scale; removeLessonObject sets the same spot
		// again.
		posParking.Set(1000f, 1000f, 0f);
		scaleNormal.Set(1f, 1f, 1f);
		
		// The speed button is parented to this scene at the origin. Its SpeedControl targets this
		// object and is re-initialised by every load*Resource call.
		mSpeed = PPUtil.AddPrefabsObject(Resources.Load("Work/SpeedButton") as GameObject, this.gameObject.transform,  new Vector3(0f,0f,0f), new Vector3(1.0f,1.0f,1f));
		mSpeed.GetComponent<SpeedControl>().Target = this.gameObject;	
		// Starting the coroutine runs LoadBG up to its first yield right away, so _bundleHandleBG
		// is assigned before Reload returns.
		StartCoroutine("LoadBG");
	}
	
	IEnumerator LoadBG()
	{
		string path = PPUtil.GetAssetBundlePath("Work/LessonScene/Lesson_BG");
		_bundleHandleBG = BundleLoader.Instance.Download(path);
		while(_bundleHandleBG.state == BundleDownloadState.InProgress)		yield return new WaitForEndOfFrame();
		
		// Once the download is no longer in progress, the background prefab is placed at (0, 160,
		// 0) with a local scale of 640 by 960.
		mBG = PPUtil.AddPrefabsObject(_bundleHandleBG.asset.mainAsset as GameObject, this.gameObject.transform, new Vector3(0f,160f,0f), new Vector3(640f,960f,1f));
		spBG = mBG.GetComponent<UISprite>();
		// If a do method has already chosen a background name it is applied here; otherwise
		// LoadBundle applies it later.
		if(bgSpriteName != string.Empty) spBG.spriteName = bgSpriteName;
	}
	
	private void Test()
	{
		// Test values 10, 20 and 30 map to the three tiers; any other value does nothing.
		if(test == 10) doElementary(isFirstTime);
		if(test == 20) doMiddle(isFirstTime);
		if(test == 30) doHigh(isFirstTime);
	}
	
	private void initWithOwner()
	{
		
	}
	
	private void removeLessonObject()
	{
		// Moves both animations to the parking spot rather than destroying them; the tier methods
		// move them back to their own positions.
		posParking.Set(1000f, 1000f, 0f);
		aniActor.transform.localPosition = posParking;
		aniExtra.transform.localPosition = posParking;
	}
	
	// FIRSTTIME
	private void firstTimeCallback()
	{
		// Goes on only when SLMgr.CloseMessage returns true; otherwise no bundle is loaded from
		// this call.
		if(SLMgr.CloseMessage() == false)	return;	
		StartCoroutine("LoadBundle");
	}
	
	IEnumerator LoadBundle()
	{	
		string assetBundleName = string.Empty;
		// Only indexes 6, 7 and 8 pick a bundle, and the do methods set the index before any path
		// reaches this point.
		switch(lastScheduleItemIndex)
		{
		case 6: assetBundleName = ScheduleLesson0BundleName; break;
		case 7: assetBundleName = ScheduleLesson1BundleName; break;
		case 8: assetBundleName = ScheduleLesson2BundleName; break;
		}
		
		assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
		_bundleHandleAni = BundleLoader.Instance.Download(assetBundleName);
		while(_bundleHandleAni.state == BundleDownloadState.InProgress || _bundleHandleBG.state == BundleDownloadState.InProgress) yield return new WaitForEndOfFrame();

		// Reapplies the background name after both downloads have left the in-progress state. This
		// covers the case where LoadBG finished before a do method set bgSpriteName.
		if(bgSpriteName != string.Empty) spBG.spriteName = bgSpriteName;
		
		// Hands control back to the tier method now that _bundleHandleAni holds its clips.
		firstTimeCallback2();
	}
	
	private void firstTimeCallback2()
	{
		// Re-enters the running tier with firstTime false, which checks the schedule condition
		// and, when it is not met, starts the lesson animations.
		switch(lastScheduleItemIndex)
		{
		case 6:  doElementary(false); break;
		case 7:  doMiddle(false); break;
		case 8:  doHigh(false); break;
		}
	}
}

// ELEMENTARY
partial class LessonScene 
{	
	private void clearAnimation()
	{
		// Unity's object test skips a clip that was never loaded or has been destroyed.
		if(currentActorClip) aniActor.RemoveAnimation(currentActorClip);
		if(currentExtraClip) aniExtra.RemoveAnimation(currentExtraClip);
		// Forces a full garbage collection on every clip swap, which happens at lesson start and
		// again at each result.
		System.GC.Collect();
	}
	
	/// <summary>
	/// Shared by the lesson start and the result step. It removes the previous clips, resets the
	/// speed button, then loads each named clip from the tier bundle with game.aniSpeed. An empty
	/// name skips that animation, and loadMiddleResource and loadHighResource have the same body.
	/// </summary>
	private void loadElementaryResource(string actorName, string extraName)
	{
		clearAnimation();
		mSpeed.GetComponent<SpeedControl>().Init();
		
		if(actorName != string.Empty)
		{
			currentActorClip = _bundleHandleAni.asset.Load(actorName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentActorClip.speed = game.aniSpeed;
			aniActor.AddAnimation(currentActorClip);
		}
		
		if(extraName != string.Empty)
		{
			currentExtraClip = _bundleHandleAni.asset.Load(extraName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentExtraClip.speed = game.aniSpeed;
			aniExtra.AddAnimation(currentExtraClip);
		}
	}
	
	
	/// <summary>
	/// With firstTime true it shows the intro talk, or skips it once when isSkipScheduleFirstTalk
	/// is set, and defers everything else to firstTimeCallback. With false it runs the lesson
	/// itself, which needs the animation bundle already loaded.
	/// </summary>
	public void doElementary(bool firstTime)
	{
		// Set before UpdateDateUIWithScene and the dialogs so that every later callback knows this
		// is the elementary tier.
		lastScheduleItemIndex = 6;
    	game.UpdateDateUIWithScene(this.gameObject);
		
		bgSpriteName = "bg_lesson_02";
		
		if(firstTime)
		{
			if(MainGameData.Instance.isSkipScheduleFirstTalk == true)
			{
				// The skip flag is consumed here, so only the next first-time entry skips the
				// talk.
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			// The info panel closes through closeCallback; the talk's firstTimeCallback is what
			// starts the bundle download.
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");	// 일정 정보 출력
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("강남엄마"), PPUtil.NSLocalizedString("당신이 가르쳐주는 것 다 이해할거야. 우리아이는 천재니까. 호호호", "강남엄마"), (int)eBustupResource.eMother, "firstTimeCallback");
		}
		else
		{			
			// When CheckScheduleCondition returns true, nothing more happens here and the flow
			// stays with that call, which receives lessonSuccCallback as its callback name. When
			// it returns false, the lesson animation runs.
			if(game.CheckScheduleCondition(this.gameObject, SLMgr, "lessonSuccCallback", this.gameObject) == false)		// 일정 조건 확인 로직
			{
				// 조건 충족 불가시 애니메이션 셋업 후 레슨 진행
				string actorAniName  = string.Empty;
				string extraAniName = string.Empty;
				
				// Each switch covers results 0 to 2; any other result leaves the name empty, and
				// the load step then skips that clip.
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  actorAniName = ElementaryLessonClip_ActorSucc_00_Name; break;
				case 1:  actorAniName = ElementaryLessonClip_ActorSucc_01_Name; break;
				case 2:  actorAniName = ElementaryLessonClip_ActorSucc_02_Name; break;
				}
				
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  extraAniName = ElementaryLessonClip_ActorExtra_00_Name; break;
				case 1:  extraAniName = ElementaryLessonClip_ActorExtra_01_Name; break;
				case 2:  extraAniName = ElementaryLessonClip_ActorExtra_02_Name; break;
				}
					
				// Clips are loaded before Play so the names exist on the animations; the positions
				// below are this tier's layout.
				loadElementaryResource(actorAniName, extraAniName);
				posActor.Set(138f, -19f, 0f);
				aniActor.transform.localPosition = posActor;
				posExtra.Set(-125f, -19f, 0f);
				aniExtra.transform.localPosition = posExtra;
				
				aniActor.Play(actorAniName);
				// Sets game.aniSpeed on the playing animation as well as on the clip set in the
				// load step.
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(extraAniName);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				// The wait is the actor clip's length divided by speed: a 3 second clip at
				// aniSpeed 1.5 gives 2 seconds before lessonCompleteCallback. The extra clip's
				// length plays no part.
				float sec = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(this.gameObject, sec, "lessonCompleteCallback");
			}
		}
	}
}

// MIDDLE
partial class LessonScene 
{
	/// <summary>
	/// Same steps as loadElementaryResource, reading _bundleHandleAni, which LoadBundle filled with
	/// the middle bundle for index 7.
	/// </summary>
	private void loadMiddleResource(string actorName, string extraName)
	{
		clearAnimation();
		mSpeed.GetComponent<SpeedControl>().Init();
		
		if(actorName != string.Empty)
		{
			currentActorClip = _bundleHandleAni.asset.Load(actorName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentActorClip.speed = game.aniSpeed;
			aniActor.AddAnimation(currentActorClip);
		}
		
		if(extraName != string.Empty)
		{
			currentExtraClip = _bundleHandleAni.asset.Load(extraName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentExtraClip.speed = game.aniSpeed;
			aniExtra.AddAnimation(currentExtraClip);
		}
	}
	
	
	/// <summary>
	/// Middle tier, index 7: the same flow as doElementary with its own background, intro line,
	/// clip names and positions.
	/// </summary>
	public void doMiddle(bool firstTime)
	{
		lastScheduleItemIndex = 7;
    	game.UpdateDateUIWithScene(this.gameObject);
		
		bgSpriteName = "bg_lesson_01";
		
		if(firstTime)
		{
			if(MainGameData.Instance.isSkipScheduleFirstTalk == true)
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");	// 일정 정보 출력
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("강남엄마"), PPUtil.NSLocalizedString("우리애가 이번 중간 고사에서 무려 2개나 틀렸어요. 그래서 과외를 하는것이니 최선을 다해 가르쳐줘요.", "강남엄마"), (int)eBustupResource.eMother, "firstTimeCallback");
		}
		else
		{			
			if(game.CheckScheduleCondition(this.gameObject, SLMgr, "lessonSuccCallback", this.gameObject) == false)		// 일정 조건 확인 로직
			{
				// 조건 충족 불가시 애니메이션 셋업 후 레슨 진행
				string actorAniName  = string.Empty;
				string extraAniName = string.Empty;
				
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  actorAniName = MiddleLessonClip_ActorSucc_00_Name; break;
				case 1:  actorAniName = MiddleLessonClip_ActorSucc_01_Name; break;
				case 2:  actorAniName = MiddleLessonClip_ActorSucc_02_Name; break;
				}
				
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  extraAniName = MiddleLessonClip_ActorExtra_00_Name; break;
				case 1:  extraAniName = MiddleLessonClip_ActorExtra_01_Name; break;
				case 2:  extraAniName = MiddleLessonClip_ActorExtra_02_Name; break;
				}
				
				loadMiddleResource(actorAniName, extraAniName);
				// Middle layout: actor at (129, -80), extra at (-107, -71).
				posActor.Set(129f, -80f, 0f);
				aniActor.transform.localPosition = posActor;
				posExtra.Set(-107f, -71f, 0f);
				aniExtra.transform.localPosition = posExtra;
				
				aniActor.Play(actorAniName);
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(extraAniName);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				float sec = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(this.gameObject, sec, "lessonCompleteCallback");
			}
		}
	}
}

// HIGH
partial class LessonScene 
{
	/// <summary>
	/// Same as the other two loaders, reading the high bundle that LoadBundle loaded for index 8.
	/// </summary>
	private void loadHighResource(string actorName, string extraName)
	{
		clearAnimation();
		mSpeed.GetComponent<SpeedControl>().Init();
		
		if(actorName != string.Empty)
		{
			currentActorClip = _bundleHandleAni.asset.Load(actorName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentActorClip.speed = game.aniSpeed;
			aniActor.AddAnimation(currentActorClip);
		}
		
		if(extraName != string.Empty)
		{
			currentExtraClip = _bundleHandleAni.asset.Load(extraName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
			currentExtraClip.speed = game.aniSpeed;
			aniExtra.AddAnimation(currentExtraClip);
		}
	}
	
	
	/// <summary>
	/// High tier, index 8: the same flow as doElementary with its own background, intro line, clip
	/// names and positions.
	/// </summary>
	public void doHigh(bool firstTime)
	{
		lastScheduleItemIndex = 8;
    	game.UpdateDateUIWithScene(this.gameObject);
		
		bgSpriteName = "bg_lesson_00";
		
		if(firstTime)
		{
			if(MainGameData.Instance.isSkipScheduleFirstTalk == true)
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");	// 일정 정보 출력
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("강남엄마"), PPUtil.NSLocalizedString("제발 어떤 대학이라도 좋으니 가게만 해 줘요. 잘 부탁해요~", "강남엄마"), (int)eBustupResource.eMother, "firstTimeCallback");
		}
		else
		{			
			if(game.CheckScheduleCondition(this.gameObject, SLMgr, "lessonSuccCallback", this.gameObject) == false)		// 일정 조건 확인 로직
			{
				// 조건 충족 불가시 애니메이션 셋업 후 레슨 진행
				string actorAniName  = string.Empty;
				string extraAniName = string.Empty;
				
				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  actorAniName = HighLessonClip_ActorSucc_00_Name; break;
				case 1:  actorAniName = HighLessonClip_ActorSucc_01_Name; break;
				case 2:  actorAniName = HighLessonClip_ActorSucc_02_Name; break;
				}

				switch(PPUtil.GetRandom(0, 3))
				{
				case 0:  extraAniName = HighLessonClip_ActorExtra_00_Name; break;
				case 1:  extraAniName = HighLessonClip_ActorExtra_01_Name; break;
				case 2:  extraAniName = HighLessonClip_ActorExtra_02_Name; break;
				}
				
				loadHighResource(actorAniName, extraAniName);
				// High layout: actor at (122, -71), extra at (-107, -67).
				posActor.Set(122f, -71f, 0f);
				aniActor.transform.localPosition = posActor;
				posExtra.Set(-107f, -67f, 0f);
				aniExtra.transform.localPosition = posExtra;
				
				aniActor.Play(actorAniName);
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(extraAniName);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				
				float sec = aniActor.GetCurrentAnimation().length / game.aniSpeed;
				PPUtil.TimeIntervalCallback(this.gameObject, sec, "lessonCompleteCallback");
			}
		}
	}
}

// COMPLETE
partial class LessonScene
{
	// LessonComplete
	private void lessonCompleteCallback()
	{
		// Reached from the timer armed in a do method. game.IsScheduleSucc picks the success or
		// fail result clips for the current tier. Each case reloads both animations, plays them at
		// game.aniSpeed and adds a result sprite at the actor's position.
		Debug.Log("lesson Complete!!!!");
		// Do ConditionCheck
		if(game.IsScheduleSucc())
		{
			// 성공
			switch(lastScheduleItemIndex)
			{
			case 6: 
				loadElementaryResource(ElementaryLessonClip_ActorOutputSucc_Name, ElementaryLessonClip_ActorEtraOutputSucc_Name); 
				aniActor.Play(ElementaryLessonClip_ActorOutputSucc_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(ElementaryLessonClip_ActorEtraOutputSucc_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, true, aniActor.transform.localPosition);
				break;
			case 7:  
				loadMiddleResource(MiddleLessonClip_ActorOutputSucc_Name, MiddleLessonClip_ActorEtraOutputSucc_Name); 
				aniActor.Play(MiddleLessonClip_ActorOutputSucc_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(MiddleLessonClip_ActorEtraOutputSucc_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, true, aniActor.transform.localPosition);
				break;
			case 8:  
				loadHighResource(HighLessonClip_ActorOutputSucc_Name, HighLessonClip_ActorEtraOutputSucc_Name); 
				aniActor.Play(HighLessonClip_ActorOutputSucc_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(HighLessonClip_ActorEtraOutputSucc_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, true, aniActor.transform.localPosition);
				break;
			}
			
			// Timed on the actor result clip just played: a 4 second clip at aniSpeed 2 waits 2
			// seconds.
			float sec = aniActor.GetCurrentAnimation().length / game.aniSpeed;
			PPUtil.TimeIntervalCallback(this.gameObject, sec, "lessonSuccCallback");
			// The result is reported right after the timer is armed, before the result clip
			// finishes.
			game.UpdateScheduleResultAbility("SUCC", this.gameObject);
		}
		else
		{
			// 실패시 애니메이션 셋업 후 레슨 완료 진행
			switch(lastScheduleItemIndex)
			{
			case 6: 
				loadElementaryResource(ElementaryLessonClip_ActorOutputFail_Name, ElementaryLessonClip_ActorEtraOutputFail_Name);
				aniActor.Play(ElementaryLessonClip_ActorOutputFail_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(ElementaryLessonClip_ActorEtraOutputFail_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, false, aniActor.transform.localPosition);
				break;
			case 7:
				loadMiddleResource(MiddleLessonClip_ActorOutputFail_Name, MiddleLessonClip_ActorEtraOutputFail_Name);
				aniActor.Play(MiddleLessonClip_ActorOutputFail_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(MiddleLessonClip_ActorEtraOutputFail_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, false, aniActor.transform.localPosition);
				break;
			case 8:  
				loadHighResource(HighLessonClip_ActorOutputFail_Name, HighLessonClip_ActorEtraOutputFail_Name);
				aniActor.Play(HighLessonClip_ActorOutputFail_Name);	// 결과 애니메이션
				aniActor.GetCurrentAnimation().speed = game.aniSpeed;
				aniExtra.Play(HighLessonClip_ActorEtraOutputFail_Name);
				aniExtra.GetCurrentAnimation().speed = game.aniSpeed;
				game.AddSuccFailSpriteWithScene(this.gameObject, false, aniActor.transform.localPosition);
				break;
			}
			
			// The fail path also continues through lessonSuccCallback; only the clips, the sprite
			// flag and the SUCC or FAIL argument differ.
			float sec = aniActor.GetCurrentAnimation().length / game.aniSpeed;
			PPUtil.TimeIntervalCallback(this.gameObject, sec, "lessonSuccCallback");
			game.UpdateScheduleResultAbility("FAIL", this.gameObject);
		}

		// Runs for both outcomes, after the ability update.
		game.UpdateScheduleResultWithScene(this.gameObject);
	}
	
	// ScheduleComplete
	private void scheduleCompleteCallback()
	{
		// Reached when the closing talk from lessonSuccCallback is dismissed, and goes on only if
		// CloseMessage returns true.
		if(SLMgr.CloseMessage() == false)	return;	
		
		// On a masterly upgrade the info panel, talk and message are shown first. The day report
		// call below runs in both cases.
		if(game.IsUpgradeMasterly() == true)
		{ 
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, true, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("강남엄마"), PPUtil.NSLocalizedString("그동안 열심히 한것 같아서 다음부터는 급료를 좀 더 주겠어요.", "강남엄마"), (int)eBustupResource.eMother, "closeCallback");
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("예술명성이 5 상승했습니다."), "levelupCloseCallback");
		}
		
		game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
	}
	
	private void levelupCloseCallback()
	{
		if(SLMgr.CloseMessage() == false)	return;	
		// Passes eStat.aArtsAssessment with 5 once the level-up message has closed.
		game.SetAbilityWithType(eStat.aArtsAssessment, 5);
	}

	private void closeCallback()
	{
		// Ignores CloseMessage's result, unlike the other callbacks.
		SLMgr.CloseMessage();
	}

	private void scheduleComplete2Callback()
	{
		if(SLMgr.CloseMessage() == false)	return;	
		// Moves on to the next schedule step once the day report has closed.
		game.RunSchedule();
	}

	
	/// <summary>
	/// Named as the callback after a result clip's timer and also for CheckScheduleCondition. It
	/// closes the condition message and parks the animations. It then either runs the next step or,
	/// when IsScheduleComplete holds, shows one closing talk chosen by the success count.
	/// </summary>
	private void lessonSuccCallback()
	{
		game.CloseScheduleConditionMessage(SLMgr);
		removeLessonObject();
					
		if(game.IsScheduleComplete())
		{	
			string day = null;
			
			// The order matters: all-success is checked first, then a count of zero or less. Any
			// other count goes into the {00} placeholder via PPUtil.NS, so 2 successes gives that
			// line with 2.
			if(game.IsAllSuccSchedule(gameObject))			day = PPUtil.NSLocalizedString("열심히 가르쳐줘서 고마워요~ 보너스를 좀 더 줄게요.", "강남엄마");
			else if(game.GetSuccScheduleCount() <= 0)		day = PPUtil.NSLocalizedString("제대로 가르쳐줘요. 또 이러면 가정교사를 바꾸는 생각을 해 봐야겠네요", "강남엄마");
			else											day = PPUtil.NS(PPUtil.NSLocalizedString("수고했어요 아이가 {00}일만 제대로 배운것 같아요. 다음에는 좀 더 열심히 가르쳐주세요.", "강남엄마"), game.GetSuccScheduleCount());
			
			// Returns without RunSchedule; the flow continues through scheduleCompleteCallback and
			// then scheduleComplete2Callback.
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("강남엄마"), day, (int)eBustupResource.eMother, "scheduleCompleteCallback");
			return;
		}
		
		game.RunSchedule();
	}
}

// BTN METHOD
partial class LessonScene 
{
	private void OnClickSpeed()
	{
		// Only logs the click.
		Debug.Log("LessonScene OnClickSpeed()");
	}
}
