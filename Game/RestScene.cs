/*
 * Runs a rest week or a vacation week for the actor in one Unity scene. The public doRest and
 * doVacation each take a firstTime flag: true shows the intro messages, and false starts the day
 * loop. Intro dialogue is queued on SLMgr with callback method names given as strings, and those
 * callbacks lead to doRest(false) or doVacation(false). Each day waits 1/aniSpeed seconds, then
 * runs spendDay and sitCallback against MainGameData, handing back to game.RunSchedule while
 * IsScheduleComplete is false and showing a day report once it is true. Rest weeks also load six
 * animation clips from an asset bundle and loop randomAnimation and afterAnimation, while vacation
 * weeks fade in one of twelve backgrounds chosen by season and age.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RestScene : MonoBehaviour
{

	/// <summary>
	/// Message and dialogue layer, filled in by Init through the ref parameter of
	/// PPUtil.AddPanelSystemLayer; every talk, message and close call in this class goes through
	/// it, so Init has to run before any of them.
	/// </summary>
	SystemLayerMgr SLMgr;

	/// <summary>
	/// Handle of the rest animation bundle, set in LoadBundle and read by loadRestResource, which
	/// may only run after the download has left InProgress with a non-null asset.
	/// </summary>
	BundleDownloadHandle _bundleHandleAni;
	/// <summary>
	/// Z depth of the actor sprite in randomAnimation; one equipment case uses -81 instead.
	/// </summary>
	int ActorLayerZ = -100;

	public int test = 0; // 0: off, 10: rest, 20: vacation

	public bool isFirstTime = true;
	/// <summary>
	/// Set to 1 on the first rest call and 2 on the first vacation call; sitCallback shows the
	/// after-trip talk only for 2, and ShowDayReport receives it.
	/// </summary>
	public int lastScheduleItemIndex = 0;

	/// <summary>
	/// 0 for months 3–5, 1 for 6–8, 2 for 9–11 and 3 for 12, 1 and 2, as set by setVacationFlag; it
	/// selects the background row in choiceBG and which season talk runs.
	/// </summary>
	public int _seasonIndex = 0;
	/// <summary>
	/// Column 0–2 into the backgrounds and the talk variants, set by setAgeIndex outside test mode
	/// and otherwise kept from the inspector.
	/// </summary>
	public int _ageIndex = 0;

	MainGameData game;

	/// <summary>
	/// Speed button created in Reload; loadRestResource calls Init on its SpeedControl.
	/// </summary>
	GameObject mSpeed;
	/// <summary>
	/// Twelve vacation backgrounds named by season index then age index, all created parked in
	/// Reload and destroyed in Clear.
	/// </summary>
	GameObject mBG_ui_00_0;
	GameObject mBG_ui_00_1;
	GameObject mBG_ui_00_2;

	GameObject mBG_ui_01_0;
	GameObject mBG_ui_01_1;
	GameObject mBG_ui_01_2;

	GameObject mBG_ui_02_0;
	GameObject mBG_ui_02_1;
	GameObject mBG_ui_02_2;

	GameObject mBG_ui_03_0;
	GameObject mBG_ui_03_1;
	GameObject mBG_ui_03_2;


	/// <summary>
	/// Extra overlay, moved into view only for season 3 with age index 1.
	/// </summary>
	GameObject mBGWinter;
	
	/// <summary>
	/// Rest animation player; it is never assigned in this class, so it has to be set on the
	/// component before a rest week plays, and its clips are added in loadRestResource.
	/// </summary>
	public exSpriteAnimation aniActor;

	exSprite spBG_ui_00_0;
	exSprite spBG_ui_00_1;
	exSprite spBG_ui_00_2;

	exSprite spBG_ui_01_0;
	exSprite spBG_ui_01_1;
	exSprite spBG_ui_01_2;

	exSprite spBG_ui_02_0;
	exSprite spBG_ui_02_1;
	exSprite spBG_ui_02_2;

	exSprite spBG_ui_03_0;
	exSprite spBG_ui_03_1;
	exSprite spBG_ui_03_2;

	/// <summary>
	/// Background currently shown for a vacation, picked from the twelve by choiceBG; null after
	/// Clear until choiceBG matches a valid season and age pair.
	/// </summary>
	exSprite spBG;

	/// <summary>
	/// Rebuilt from scratch on every randomAnimation call.
	/// </summary>
	Vector3 posActor;
	/// <summary>
	/// Scratch position shared by several methods; each one calls Set before using it, because
	/// showSeasonEventImage leaves (0,0,-410) in it.
	/// </summary>
	Vector3 posParking;

	Vector3 scaleNormal;
	Vector3 scaleBG;

	Vector3 posBG;


	void Awake()
	{
		// Runs before Start, so the shared BundleLoader has ReleaseAllHandles called before this
		// scene starts its own download in LoadBundle.
		BundleLoader.Instance.ReleaseAllHandles();
	}

	void Start()
	{
		// Init comes first because it fills SLMgr, then Reload builds the scene objects; game is
		// assigned only after both, so doRest and doVacation must not run before Start finishes.
		Init();
		Reload();

		game = MainGameData.Instance;
		game.SetLastSceneScript(this);
	}

	/// <summary>
	/// Drives one week type from inspector values, with isFirstTime choosing the intro path or the
	/// day loop; any test value other than 10 or 20 does nothing.
	/// </summary>
	void Test()
	{
		if( test == 10 )
		{
			doRest( isFirstTime );
		}
		if ( test == 20 )
		{
			doVacation( isFirstTime );
		}
	}

	void Init()
	{
		// Adds the panel layers, screenshot button and global event manager; only the system layer
		// is kept, through the ref into SLMgr.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		PPUtil.AddPanelBottomLayer(gameObject);
		PPUtil.AddPanelTopLayer(gameObject);
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		PPUtil.AddScreenshotButton();
		PPUtil.AddGlobalEventMgr(true);
	}

	void Clear()
	{
		// Destroys the twelve background objects and drops every sprite reference, spBG included,
		// so choiceBG has to rebind afterwards; Reload calls this first, when on the first run the
		// fields are still null.
		Destroy(mBG_ui_00_0);
		Destroy(mBG_ui_00_1);
		Destroy(mBG_ui_00_2);

		Destroy(mBG_ui_01_0);
		Destroy(mBG_ui_01_1);
		Destroy(mBG_ui_01_2);

		Destroy(mBG_ui_02_0);
		Destroy(mBG_ui_02_1);
		Destroy(mBG_ui_02_2);

		Destroy(mBG_ui_03_0);
		Destroy(mBG_ui_03_1);
		Destroy(mBG_ui_03_2);

		spBG = null;

		spBG_ui_00_0 = null;
		spBG_ui_00_1 = null;
		spBG_ui_00_2 = null;

		spBG_ui_01_0 = null;
		spBG_ui_01_1 = null;
		spBG_ui_01_2 = null;

		spBG_ui_02_0 = null;
		spBG_ui_02_1 = null;
		spBG_ui_02_2 = null;

		spBG_ui_03_0 = null;
		spBG_ui_03_1 = null;
		spBG_ui_03_2 = null;

		// The memory clear runs after the destroys and the dropped references.
		PPUtil.TryMemoryClear();
	}

	void Reload() // 화면에 표시되어 있던 것들을 모두 삭제하고 다시 불러옴
	{
		Clear();

		// Every background and the winter overlay start at this parked spot at unit scale;
		// showSeasonEventImage later moves one of them in.
		posParking.Set(1000.0f, 1000.0f, 0.0f);
		scaleNormal.Set(1.0f, 1.0f, 1.0f);
		
		mBG_ui_00_0 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_00_0") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_00_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_00_1") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_00_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_00_2") as GameObject, gameObject.transform, posParking, scaleNormal);

		mBG_ui_01_0 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_01_0") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_01_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_01_1") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_01_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_01_2") as GameObject, gameObject.transform, posParking, scaleNormal);

		mBG_ui_02_0 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_02_0") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_02_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_02_1") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_02_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_02_2") as GameObject, gameObject.transform, posParking, scaleNormal);

		mBG_ui_03_0 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_03_0") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_03_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_03_1") as GameObject, gameObject.transform, posParking, scaleNormal);
		mBG_ui_03_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_ui_03_2") as GameObject, gameObject.transform, posParking, scaleNormal);

		mBGWinter = PPUtil.AddPrefabsObject(Resources.Load("Work/RestScene/Rest_Winter") as GameObject, gameObject.transform, posParking, scaleNormal);

		// Sprite components are cached because choiceBG only swaps these references, and
		// showSeasonEventImage works on the sprite's transform, color and render camera.
		spBG_ui_00_0 	= mBG_ui_00_0.GetComponent<exSprite>();
		spBG_ui_00_1 	= mBG_ui_00_1.GetComponent<exSprite>();
		spBG_ui_00_2 	= mBG_ui_00_2.GetComponent<exSprite>();

		spBG_ui_01_0 	= mBG_ui_01_0.GetComponent<exSprite>();
		spBG_ui_01_1 	= mBG_ui_01_1.GetComponent<exSprite>();
		spBG_ui_01_2 	= mBG_ui_01_2.GetComponent<exSprite>();

		spBG_ui_02_0 	= mBG_ui_02_0.GetComponent<exSprite>();
		spBG_ui_02_1 	= mBG_ui_02_1.GetComponent<exSprite>();
		spBG_ui_02_2 	= mBG_ui_02_2.GetComponent<exSprite>();

		spBG_ui_03_0 	= mBG_ui_03_0.GetComponent<exSprite>();
		spBG_ui_03_1 	= mBG_ui_03_1.GetComponent<exSprite>();
		spBG_ui_03_2 	= mBG_ui_03_2.GetComponent<exSprite>();





		// The speed button sits at the origin with unit scale, and its SpeedControl gets this
		// scene object as Target.
		mSpeed = PPUtil.AddPrefabsObject(Resources.Load("Work/SpeedButton") as GameObject, gameObject.transform, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f));
		mSpeed.GetComponent<SpeedControl>().Target = gameObject;
	}

	void removeRestObject()
	{
		// Re-Sets posParking before use, since other methods leave other values in it, then moves
		// the actor back to the parked spot.
		posParking.Set(1000.0f, 1000.0f, 0.0f);
		aniActor.transform.localPosition = posParking;
	}

	void showBlackImage()
	{
		// Closes the open message through SLMgr; it is the callback named by the reply line in
		// doVacation and the first step of the skip path there.
		if( SLMgr.CloseMessage() == false )
		{
			return;
		}
	}

	void closeEventBGImage()
	{
		// Parks both the chosen background and the winter overlay; spBG must already hold a
		// background, which is true once showSeasonEventImage has run with indexes inside 0–3 and
		// 0–2.
		posParking.Set(1000.0f, 1000.0f, 0.0f);
		spBG.transform.localPosition = posParking;
		mBGWinter.transform.localPosition = posParking;
	}

	void showSeasonEventImage()
	{
		// Proceeds only when SLMgr reports the message closed; as the callback of the first season
		// talk line, it brings the background in while the talk continues.
		if( SLMgr.CloseMessage() == false )
		{
			return;
		}

		// Example: _seasonIndex 1 and _ageIndex 2 pick spBG_ui_01_2, which is then moved to
		// (0,70,-400).
		choiceBG();
		
		posBG.Set(0f, 70.0f, -400.0f);
		spBG.transform.localPosition = posBG;
		// The fade below sends onAlphaUpdate to this object, so the color helper is added here
		// first.
		spBG.transform.gameObject.AddComponent<exSpriteColorHelper>();
		
		// The background renders through the scene object named Camera, found by name.
		spBG.renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
		
		// Starts fully transparent; the ValueTo tween raises the value from 0 to 1 over 0.5
		// seconds and completes on emptyCallback, which does nothing.
		spBG.color = new Color(1f,1f,1f,0f);
		iTween.ValueTo(spBG.transform.gameObject, iTween.Hash("from", 0f, "to", 1f, "time", 0.5f, "onupdatetarget", spBG.transform.gameObject, "onupdate", "onAlphaUpdate", "oncompletetarget", gameObject, "oncomplete", "emptyCallback") );

		// Only season 3 with age index 1 gets the overlay, placed at z -410 against the
		// background's -400.
		if( _seasonIndex == 3 && _ageIndex == 1 )
		{
			posParking.Set(0.0f, 0.0f, -410.0f);
			mBGWinter.transform.localPosition = posParking;
		}
	}

	void choiceBG()
	{
		// Maps _seasonIndex 0–3 to the row and _ageIndex 0–2 to the column of the twelve cached
		// sprites; an index outside those ranges leaves spBG as it was.
		switch( _seasonIndex )
		{
		case 0:
			switch( _ageIndex )
			{
			case 0:
				spBG = spBG_ui_00_0;
				break;
			case 1:
				spBG = spBG_ui_00_1;
				break;
			case 2:
				spBG = spBG_ui_00_2;
				break;
			}
			break;
		case 1:
			switch( _ageIndex )
			{
			case 0:
				spBG = spBG_ui_01_0;
				break;
			case 1:
				spBG = spBG_ui_01_1;
				break;
			case 2:
				spBG = spBG_ui_01_2;
				break;
			}
			break;
		case 2:
			switch( _ageIndex )
			{
			case 0:
				spBG = spBG_ui_02_0;
				break;
			case 1:
				spBG = spBG_ui_02_1;
				break;
			case 2:
				spBG = spBG_ui_02_2;
				break;
			}
			break;
		case 3:
			switch( _ageIndex )
			{
			case 0:
				spBG = spBG_ui_03_0;
				break;
			case 1:
				spBG = spBG_ui_03_1;
				break;
			case 2:
				spBG = spBG_ui_03_2;
				break;
			}
			break;
		}
	}

	void sitCallback()
	{
		// Reached from spendDay directly or as the callback given to CheckScheduleCondition; in
		// both cases the condition message is closed first.
		game.CloseScheduleConditionMessage(SLMgr);

		// While days remain, control goes back to game.RunSchedule and no report is shown for this
		// day.
		if( game.IsScheduleComplete() == false )
		{
			game.RunSchedule();
			return;
		}

		// Only a vacation week parks the backgrounds and plays an after-trip talk chosen by
		// season; a rest week goes straight to the report.
		if( lastScheduleItemIndex == 2 )
		{
			closeEventBGImage();
			switch(_seasonIndex)
			{
			case 0:
				showSITSpringTalk();
				break;
			case 1:
				showSITSummerTalk();
				break;
			case 2:
				showSITFallTalk();
				break;
			case 3:
				showSITWinterTalk();
				break;
			}
		}

		// The report names scheduleComplete2Callback, which hands control back to RunSchedule.
		game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
	}

	void showSITSpringTalk()
	{
		// default shares case 0, so an _ageIndex outside 0–2 plays the case 0 lines; every line
		// here names closeCallback.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("아~~ 재밌었다.", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		case 1:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("한 마리 데려오고 싶었어요~ 잘 키울 수 있는데... 힝....", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		case 2:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("아~ 나른하다. 졸려...", "딸 : 여행다녀와서"), 11, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("그러실 것 같아서 미리 잠자리를 준비해두었습니다. 푹 쉬세요.", "집사"), 14, "closeCallback");
			break;
		}
	}

	void showSITSummerTalk()
	{
		// Same age-indexed choice as the spring talk; cases 1 and 2 queue two lines, the butler's
		// and the actor's, in the order shown.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("아~~ 정말 시원했었어요.", "딸 : 여행다녀와서"), 8, "closeCallback");
			break;
		case 1:
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 그 장소는 비밀이랍니다. 다른 사람한테 이야기하지 마세요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("네~ 다음에 또 데려가 주세요.", "딸 : 여행다녀와서"), 8, "closeCallback");
			break;
		case 2:
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("휴~~ 아가씨, 무사하셔서 참 다행이에요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString(" ???", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		}
	}

	void showSITFallTalk()
	{
		// Age index picks the lines, and unknown values fall back to case 0.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("이 단풍잎들은 예쁘게 모아둬야지~", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		case 1:
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 먼저 씻으러 가셔야겠어요. 온 몸이 흙 투성이랍니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("네! 또 가고 싶어요~", "딸 : 여행다녀와서"), 8, "closeCallback");
			break;
		case 2:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("........... 하아........", "딸 : 여행다녀와서"), 10, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("........... 하아?", "집사"), 14, "closeCallback");
			break;
		}
	}

	void showSITWinterTalk()
	{
		// One closing line per age index, each closed through closeCallback.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("조금 추웠지만, 정말 재미있었어요", "딸 : 여행다녀와서"), 8, "closeCallback");
			break;
		case 1:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("눈사람 가족을 두고 와서 아쉽지만, 정말 재미있었어요.", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		case 2:
			SLMgr.ShowTalk(game.actor.actorName, PPUtil.NSLocalizedString("눈도 좋았고 요리도 참 좋았어요~", "딸 : 여행다녀와서"), 11, "closeCallback");
			break;
		}
	}

	void scheduleComplete2Callback()
	{
		// Acts only once the report message has actually closed; IsUpgradeMasterly runs before
		// control returns to RunSchedule.
		if( SLMgr.CloseMessage() == false )
		{
			return;
		}

		game.IsUpgradeMasterly();
		game.RunSchedule(); // 일과가 다 끝났으면 자동 종료
	}
	
	void spendDay()
	{
		Debug.Log("spendDay 1");
		// When CheckScheduleCondition returns true, it has taken over with its own message and
		// names sitCallback to continue, so this day stops here; otherwise the results are applied
		// at once.
		if( game.CheckScheduleCondition(gameObject, SLMgr, "sitCallback", gameObject) == true )
		{
			return;
		}
		Debug.Log("spendDay 2");

		// Applies the ability result as a success, then the resource cost, before sitCallback
		// decides whether another day follows.
		game.UpdateScheduleResultAbility("SUCC", gameObject);
		game.UpdateScheduleResultWithScene(gameObject); //일과 수행 후 소모되는 자원 Update
		sitCallback();
		Debug.Log("spendDay 3");
	}

	void randomAnimation()
	{
		// i comes from PPUtil.GetRandom(0, 6); the default case maps any other value to the last
		// clip, the same as 5.
		int i = PPUtil.GetRandom(0, 6);
		string aniFileName = null;
		posActor.Set(0.0f, 0.0f, ActorLayerZ);

		switch(i)
		{
		// These names match the clips added in loadRestResource, and Play looks them up by name.
		case 0:		aniFileName = "actor_rest_00";		break;
		case 1:		aniFileName = "actor_rest_01";		break;
		case 2:		aniFileName = "actor_rest_02";		break;
		case 3:		aniFileName = "actor_rest_03";		break;
		case 4:		aniFileName = "actor_rest_04";		break;
		case 5:		aniFileName = "actor_rest_05";		break;
		default:	aniFileName = "actor_rest_05";		break;
		}

		// Cases 0–3 keep (0,0,-100) unless an item is equipped, checked in the order 10, 41, 70,
		// 101 with the first match winning; for example, with 41 and 70 both equipped the actor
		// goes to (118,114,-100).
		switch(i)
		{
		case 0:
		case 1:
		case 2:
		case 3:
			if( game.IsEquipedItem(10) ) {								posActor.Set(110.0f, 83.0f, ActorLayerZ);		}
			else if( game.IsEquipedItem(41) ) {							posActor.Set(118.0f, 114.0f, ActorLayerZ);		}
			else if( game.IsEquipedItem(70) ) {							posActor.Set(90.0f,  93.0f, ActorLayerZ);		}
			else if( game.IsEquipedItem(101) ) {						posActor.Set(114.0f, 10.0f, ActorLayerZ);		}
			break;
		// Case 4 starts at (0,-100,-100); items 11 or 42 move it to (-278,133) with z -81 rather
		// than ActorLayerZ, and only then are 69 or 79, then 100, checked.
		case 4:
			posActor.Set(0.0f, -100.0f, ActorLayerZ);
			if( game.IsEquipedItem(11) || game.IsEquipedItem(42) ) {	posActor.Set(-278.0f, 133.0f, -81.0f);			}
			else if( game.IsEquipedItem(69) || game.IsEquipedItem(79) ) {posActor.Set(-300.0f, 123.0f, ActorLayerZ);	}
			else if( game.IsEquipedItem(100) ) {						posActor.Set(-258.0f, 87.0f, ActorLayerZ);		}
			break;
		case 5:
			// Case 5 ignores equipment.
			posActor.Set(0.0f, -60.0f, ActorLayerZ);
			break;
		}


		// 쉬는 장면의 경우 한 숙소당 6장의 Image가 존재한다.
		// 각 Image마다 각각 1개의 AnimationClip이 할당됨. 즉 6개의 Clip이 있음.

		// sprite 색상을 정상으로 복구
		aniActor.GetComponent<exSprite>().color = new Color(1f, 1f, 1f, 1f);

		// The full-alpha reset just above undoes the 1-to-0 fade that afterAnimation applied to
		// the previous clip; the position is set before Play.
		aniActor.transform.localPosition = posActor;
		aniActor.Play( aniFileName );
		// Speed goes on the playing state as well as on the clips set up in loadRestResource.
		aniActor.GetCurrentAnimation().speed = game.aniSpeed; //aniSpeed로 애니메이션 재상을 조정한다.

		Debug.Log("aniFileName : " + aniFileName + "x : "  + posActor.x + "y : "  + posActor.y + "z : "  + posActor.z);
		Debug.Log("randomAnimation() " + aniFileName);

		// Wall time of one play is the clip length divided by aniSpeed; a 3 s clip at aniSpeed 2
		// gives 1.5 s before afterAnimation is called on this object.
		float wSec = (aniActor.GetCurrentAnimation().length / game.aniSpeed);
		// 애니메이션 진행 후 콜백 예약. aniSpeed값에 반영하여 콜백 예약 진행
		PPUtil.TimeIntervalCallback(aniActor.transform.gameObject, wSec, "afterAnimation", gameObject);
	}

	/// <summary>
	/// Completion target for tweens that need no follow-up.
	/// </summary>
	void emptyCallback()
	{
	}

	void afterAnimation()
	{
		float animTime = 0.5f;

		// Both branches fade the actor from alpha 1 to 0 over 0.5 s; while days remain, the tween
		// ends in randomAnimation, forming a loop that stops only once IsScheduleComplete turns
		// true.
		if( game.IsScheduleComplete() == false )
		{
			aniActor.transform.gameObject.AddComponent<exSpriteColorHelper>();
			iTween.ValueTo(aniActor.transform.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", animTime, "onupdatetarget", aniActor.transform.gameObject, "onupdate", "onAlphaUpdate", "oncompletetarget", gameObject, "oncomplete", "randomAnimation") );
			Debug.Log("Continue Animation FadeOut");
		}
		else
		{
			aniActor.transform.gameObject.AddComponent<exSpriteColorHelper>();
			iTween.ValueTo(aniActor.transform.gameObject, iTween.Hash("from", 1f, "to", 0f, "time", animTime, "onupdatetarget", aniActor.transform.gameObject, "onupdate", "onAlphaUpdate", "oncompletetarget", gameObject, "oncomplete", "emptyCallback") );
			Debug.Log("End Animation FadeOut");
		}

		Debug.Log("afterAnimation()");
	}

	void firstTimeCallback()
	{
		// Starts the download only if the intro message closed; it is the message callback and is
		// also called directly from the skip path in doRest.
		if( SLMgr.CloseMessage() == false )
		{
			return;
		}

		// Started by name, so the coroutine method has to keep the name LoadBundle.
		StartCoroutine( "LoadBundle" );
	}

	/// <summary>
	/// Polls every frame until the rest animation bundle leaves LOADING; without an asset the days
	/// still run, but no rest animation is played.
	/// </summary>
	IEnumerator LoadBundle()
	{
		string assetBundleName = "Work/RestScene/01_Rest";
		// The logical path is converted by PPUtil.GetAssetBundlePath before the download is
		// requested.
		assetBundleName = PPUtil.GetAssetBundlePath( assetBundleName );
		
		_bundleHandleAni = BundleLoader.Instance.Download( assetBundleName );

		// Rechecks at each end of frame; any state other than InProgress ends the wait, whatever
		// the outcome.
		while( _bundleHandleAni.state ==  BundleDownloadState.InProgress )
		{
			yield return new WaitForEndOfFrame();
		}

		if( _bundleHandleAni.asset == null )
		{
			doRest( false );
			yield break;
		}

		firstTimeCallback2();
	}

	void firstTimeCallback2()
	{
		// Clips must be added before randomAnimation plays one by name; the animation loop then
		// runs alongside the day loop that doRest(false) starts.
		loadRestResource();
		Debug.Log("1");
		randomAnimation();
		Debug.Log("2");
		doRest( false );
		Debug.Log("3");
	}

	void vacationFirstTimeCallback()
	{
		// Named by the last line of every vacation talk; the day loop starts only after that
		// message has closed.
		if( SLMgr.CloseMessage() == false )
		{
			return;
		}

		doVacation( false );
	}

	void loadRestResource()
	{
		// SpeedControl.Init runs only on the rest path, once the bundle is ready.
		mSpeed.GetComponent<SpeedControl>().Init();

		exSpriteAnimClip clip = null;
		// Loads actor_rest_00 through actor_rest_05, one for each name randomAnimation can pick,
		// and gives each the current aniSpeed.
		clip = _bundleHandleAni.asset.Load("actor_rest_00", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);

		clip = _bundleHandleAni.asset.Load("actor_rest_01", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);

		clip = _bundleHandleAni.asset.Load("actor_rest_02", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);

		clip = _bundleHandleAni.asset.Load("actor_rest_03", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);

		clip = _bundleHandleAni.asset.Load("actor_rest_04", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);
		
		clip = _bundleHandleAni.asset.Load("actor_rest_05", typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		clip.speed = game.aniSpeed;
		aniActor.AddAnimation(clip);
	}

	public void doRest(bool firstTime)
	{
		// Refreshes the date UI on every call, first-time or not.
		game.UpdateDateUIWithScene(gameObject);
		if( firstTime == true )
		{
			// On the first call the week is marked as rest; if isSkipScheduleFirstTalk is set, the
			// flag is consumed and the intro messages are skipped.
			lastScheduleItemIndex = 1;

			if( MainGameData.Instance.isSkipScheduleFirstTalk == true )
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}

			// The simple message names firstTimeCallback, which starts the bundle download once it
			// closes.
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");

			SLMgr.ShowSimpleMessage(PPUtil.NSLocalizedString("이번 주는 집에서 휴식을 합니다.", ""), new Vector3(0f, 0f, 0f), "firstTimeCallback");

			Debug.Log("doRest " + firstTime);
		}
		else
		{
			// The next day is scheduled 1/aniSpeed seconds later; aniSpeed 2 gives 0.5 s before
			// spendDay is called on this object.
			float wSec = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback(gameObject, wSec, "spendDay");

			Debug.Log("doRest " + firstTime);
		}
	}

	public void doVacation(bool firstTime)
	{
		game.UpdateDateUIWithScene(gameObject);  //day, money같이 게임 기록 Update
		if( firstTime == true )
		{
			// Marks the week as a vacation, which later makes sitCallback park the backgrounds and
			// play the after-trip talk.
			lastScheduleItemIndex = 2;

			// 현재 게임 날짜에 대한 정보
			int year = 0, month = 0, week = 0;
			game.GetCurrentDate(ref year, ref month, ref week); // 레퍼런스를 통해 값 반환 됨

			// Sets _seasonIndex from the month and records that season in the actor's
			// vacationFlag.
			setVacationFlag(month);

			// setAgeIndex runs only outside test mode, so a test keeps the inspector's _ageIndex.
			if ( test <= 0 )
			{
				setAgeIndex ();
			}

			// The skip path runs the three callbacks in order with no dialogue, and each of them
			// first asks SLMgr to close a message.
			if( MainGameData.Instance.isSkipScheduleFirstTalk == true )
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				showBlackImage();
				showSeasonEventImage();
				vacationFirstTimeCallback();
				return;
			}

			// The intro queues before the season talk: the reply line names showBlackImage, then
			// the season talk's first line names showSeasonEventImage and its last line names
			// vacationFirstTimeCallback.
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 여행 준비는 마치셨나요?", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("네~", "딸 : 대답"), 8, "showBlackImage");
			
			switch( _seasonIndex )
			{
			case 0:
				showVacationSpringTalk();
				break;
			case 1:
				showVacationSummerTalk();
				break;
			case 2:
				showVacationFallTalk();
				break;
			case 3:
				showVacationWinterTalk();
				break;
			}
		}
		else
		{
			// Same 1/aniSpeed delay as doRest, into the shared spendDay.
			float wSec = 1.0f / game.aniSpeed;
			PPUtil.TimeIntervalCallback(gameObject, wSec, "spendDay");
		}
	}

	void closeCallback()
	{
		// Default callback of most talk lines; the result of CloseMessage is not used.
		SLMgr.CloseMessage();
	}

	void setVacationFlag(int month)
	{
		// Bit 1 marks _seasonIndex 3, bit 2 marks 0, bit 4 marks 1 and bit 8 marks 2; XOR runs
		// only while the bit is clear, so it only ever sets it. Example: flag 5 in April becomes
		// 7, and in July it stays 5.
		PPActor _actor = MainGameData.Instance.actor;

		// A month outside 1–12 changes neither _seasonIndex nor the flag.
		switch(month)
		{
		case 1:
		case 2:
		case 12:
			_seasonIndex = 3;
			if( (_actor.vacationFlag & 1) == 0 )
			{
				_actor.vacationFlag = _actor.vacationFlag ^ 1;
			}
			break;

		case 3:
		case 4:
		case 5:
			_seasonIndex = 0;
			if( (_actor.vacationFlag & 2) == 0 )
			{
				_actor.vacationFlag = _actor.vacationFlag ^ 2;
			}
			break;

		case 6:
		case 7:
		case 8:
			_seasonIndex = 1;
			if( (_actor.vacationFlag & 4) == 0 )
			{
				_actor.vacationFlag = _actor.vacationFlag ^ 4;
			}
			break;

		case 9:
		case 10:
		case 11:
			_seasonIndex = 2;
			if( (_actor.vacationFlag & 8) == 0 )
			{
				_actor.vacationFlag = _actor.vacationFlag ^ 8;
			}
			break;
		}
	}

	void setAgeIndex()
	{
		// Age 13, 14 - ageIndex = 1
		// Age 15, 16 - ageIndex = 0
		// Age 17 - ageIndex = 2

		switch( game.GetActorAge() )
		{
		// Any other age leaves _ageIndex at its previous value, 0 on a fresh component.
		case 13:
		case 14:
			_ageIndex = 1;
			break;
		case 15:
		case 16:
			_ageIndex = 0;
			break;
		case 17:
			_ageIndex = 2;
			break;
		}
	}

	void showVacationSpringTalk()
	{
		// Lines queue in order: the first names showSeasonEventImage, the middle ones
		// closeCallback and the last vacationFirstTimeCallback; an _ageIndex outside 0–2 uses case
		// 0.
		switch( _ageIndex )
		{
		default:
		case 0:
			// PPJOSA takes the actor name with a particle argument, and its result is passed to
			// PPUtil.NS together with the localized text holding {0}.
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 교외에 있는 작은 언덕으로 소풍을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("와, 클로버가 정말 많아요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("네잎클로버를 찾아야지~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 풀밭을 뛰어다니면서 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 1:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 마을 뒤편의 거위 농장으로 놀러갔습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("앗, 엄마 거위다. 따라가자~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("하나, 둘, 하나, 둘...", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("하하하, 뒤에 꼬마들이 따라가네요. 꼭 형제 같아요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 거위들과 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 2:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 교외에 있는 작은 언덕으로 소풍을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("어느덧 봄이 찾아왔네요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("아~ 날씨가 정말 좋아요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("여기 샌드위치를 가져왔으니 점심을 먹도록 하죠.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("냠냠냠~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 따뜻한 봄 날씨를 즐기며 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		}
	}

	void showVacationSummerTalk()
	{
		// Same shape as the spring talk: the background comes in on the first line, and the day
		// loop starts after the last.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 항구도시의 해변으로 여행을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("와, 바다다~ 바다~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 깊은곳을 조심하세요", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("네~", "딸 : 대답"), 11, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("우와~ 왕조개다~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 물놀이를 하면서 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 1:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 아주 작은 계곡으로 놀러갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 여기는 일반 사람을 올 수 없는 비밀의 계곡입니다. 마음껏 노세요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("와~ 물이 참 시원해요~ 첨벙, 첨벙...", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 시원한 계곡에서 물장구를 치며 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 2:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 바다로 스쿠버 다이빙을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 너무 깊게 들어가시면 안됩니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("우와~ 돌고래예요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨... 이 지역에는 돌고래가 없는데... 그건!!!", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("하하하. 괜찮아요. 이 녀석 참 착해요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 바다에서 돌고래(?)와 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		}
	}

	void showVacationFallTalk()
	{
		// Each branch opens on showSeasonEventImage and closes on vacationFirstTimeCallback.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 단풍에 물든 가을산으로 여행을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("여기 단풍이 참 이쁘게 물들었어요.", "딸"), 11, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("하하하, 단풍도 예쁘지만 아가씨가 더 예쁘세요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 가을산의 정취를 즐기며 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 1:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 단풍에 물든 뒷산으로 놀러갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 지금이 단풍이 절정이랍니다. 아름답지 않나요?", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("낙엽이 많아서 참 푹신푹신해요. 우와~~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("(제 말은 전혀 듣지 않고 계시는군요)", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 낙엽에서 헤엄치며 놀았습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 2:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 단풍에 물든 가을산으로 여행을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("..........", "딸"), 10, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("아가씨, 왜 그러세요?", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("..........", "딸"), 10, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("하하하, 아가씨. 가을을 타시나 보네요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 사색에 잠겨 가을을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		}
	}

	void showVacationWinterTalk()
	{
		// Case 1 here pairs with the winter overlay that showSeasonEventImage shows for season 3
		// with age index 1.
		switch( _ageIndex )
		{
		default:
		case 0:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 눈으로 유명한 지방으로 여행을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("와~ 온 세상이 하얘!", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("눈싸움해요~~ 에잇~", "딸"), 11, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("하하하... 으악~ 아가씨, 눈덩이에 돌 넣으시면 안돼요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("꺄하하하~~~", "딸 : 즐거운 눈싸움"), 8, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 눈싸움을 하며 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 1:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 1년내내 눈으로 유명한 지방으로 여행을 갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("와~ 눈이 진짜 많이 내려요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("눈사람을 만들어야지~", "딸"), 11, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("눈사람 가족이네요. 참 다정해 보입니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 눈사람을 만들며 즐거운 시간을 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		case 2:
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 북쪽 끝, 유명한 겨울 관광지로 놀러갑니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "showSeasonEventImage");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("여기가 이 근처에서 가장 좋은 산장이랍니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("산장이 정말 높은곳에 있네요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("눈 쌓인 경치가 아주 아름다워요.", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("제가 솜씨를 발휘했답니다. 드셔보세요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(game.GetActorName(), PPUtil.NSLocalizedString("올라오는데 힘들어서 배고팠어요. 잘 먹겠습니다~", "딸"), 8, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("천천히 드세요. 아직 많이 남았답니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk("", PPUtil.NS(PPUtil.NSLocalizedString("{0} 겨울 산장에서 집사가 만든 요리를 즐기며 휴가를 보냈습니다.", ""), PPUtil.PPJOSA(game.GetActorName(), "은")), -1, "vacationFirstTimeCallback");
			break;
		}
	}


	// Click Event Receiver
	// ============================================================================================
	void OnClickSpeed() {	Debug.Log("RestScene OnClickSpeed()"); }
}
