/*
 * Runs a kitchen work scene for the schedule system. Start builds UI layers, background prefabs
 * and a speed button, and begins downloading the background bundle. doFriedEgg, doCurry or doBeef
 * sets lastScheduleItemIndex to 12, 13 or 14. On the first pass it shows a talk, and once that
 * closes LoadBundle fetches the dish bundle, waits for both bundles and re-enters the same do
 * method with firstTime false. Cooking then plays two actor animation stages, chained through
 * PPUtil.TimeIntervalCallback by method name. cookCompleteCallback branches to cookSucc or
 * cookFail, and both lead to cookSuccCallback, which either runs the next schedule or shows the
 * closing talk and day report.
 */
using UnityEngine;
using System.Collections;

public class KitchenScene : MonoBehaviour 
{
	/// <summary>
	/// Filled through the ref argument of PPUtil.AddPanelSystemLayer in Init; every talk, message
	/// and schedule-info popup in this scene goes through it, so Init must run before any of them.
	/// </summary>
	SystemLayerMgr SLMgr;
    /// <summary>
    /// Handle for the per-dish bundle, set in LoadBundle; the load*Resource methods read clips from
    /// its asset, so they only work after LoadBundle has started the download.
    /// </summary>
    private BundleDownloadHandle _bundleHandleAni;
    /// <summary>
    /// Handle for the background bundle, set by LoadBG during Start; LoadBundle also polls it, so
    /// it must be non-null before LoadBundle runs.
    /// </summary>
    private BundleDownloadHandle _bundleHandleBG;

    /// <summary>
    /// Read only by Test, where 10, 20 and 30 select egg, curry and beef.
    /// </summary>
    public int test;
    /// <summary>
    /// Dish selector shared by LoadBundle, firstTimeCallback2, cookSucc, cookFail and the report
    /// calls; values other than 12, 13 and 14 match no switch case here.
    /// </summary>
    public int lastScheduleItemIndex;
    public bool isFirstTime = true;

    private MainGameData game;

    /// <summary>
    /// mBG comes from the background bundle; mBG_00 and mBG_01 come from Resources and carry the
    /// success and failure sprites used for the fried egg result.
    /// </summary>
    private GameObject mBG;
    private GameObject mBG_00;
    private GameObject mBG_01;
    /// <summary>
    /// Speed button instance; its SpeedControl is re-initialised before every animation load.
    /// </summary>
    private GameObject mSpeed;
    private UISprite spBG; 
    public exSpriteAnimation aniActor;
    public exSpriteAnimation aniObject;
    private exSprite spSucc; 
    private exSprite spFail; 
    /// <summary>
    /// Clips currently added to the two animators, kept so clearAnimation can remove them before
    /// the next stage adds new ones.
    /// </summary>
    private exSpriteAnimClip currentActorClip;        
    private exSpriteAnimClip currentObjectClip;
    public int randomActionID;
	
	/// <summary>
	/// Scratch vector: each stage calls Set and then assigns it to localPosition, which copies the
	/// Vector3 struct, so reusing it does not move earlier objects.
	/// </summary>
	private Vector3 posActor;
	private Vector3 posFriedEggSucc;
	private Vector3 posFriedEggFail;
	private Vector3 posCurrySucc;
	private Vector3 posCurryFail;
	private Vector3 posBeefSucc;
	private Vector3 posBeefFail;
	/// <summary>
	/// Off-screen spot (1000, 1000, 0) where objects wait while hidden.
	/// </summary>
	private Vector3 posParking;
	private Vector3 scaleNormal;
	private Vector3 posSucc;

    void Awake()
    {
        // Releases every handle held by BundleLoader before Start issues new downloads for this
        // scene.
        BundleLoader.Instance.ReleaseAllHandles();
    }

	// Use this for initialization
	void Start () 
	{
		// Init runs first because it creates the panel layers and SLMgr; Reload then creates the
		// scene objects.
		Init();
		Reload();

        // game is only assigned here, so the do methods and callbacks, which all use it, must not
        // run before Start.
        game = MainGameData.Instance;
        game.SetLastSceneScript(this);
	}

    /// <summary>
    /// Destroys the three background objects and drops the sprite references, so Reload can build
    /// them again from scratch.
    /// </summary>
    void Clear()
    {
        Destroy(mBG);
        Destroy(mBG_00);
        Destroy(mBG_01);

        mBG = null;
        mBG_00 = null;
        mBG_01 = null;
        spBG = null;
        spSucc = null;
        spFail = null;

		PPUtil.TryMemoryClear();
    }

	void Reload()
	{
        Clear();

		// posParking is set here because Reload runs before removeCookObject ever does, and the
		// prefabs below need it.
		posParking.Set(1000f, 1000f, 0f);
		scaleNormal.Set(1f, 1f, 1f);

		// Both result prefabs start at the parking spot and stay hidden until cookSucc or cookFail
		// moves their sprite into view.
		mBG_00 = PPUtil.AddPrefabsObject(Resources.Load("Work/KitchenScene/Kitchen_BG_00") as GameObject, transform, posParking, scaleNormal);
		mBG_01 = PPUtil.AddPrefabsObject(Resources.Load("Work/KitchenScene/Kitchen_BG_01") as GameObject, transform, posParking, scaleNormal);
        Camera camera = GameObject.Find("Camera").GetComponent<Camera>();

        mSpeed = PPUtil.AddPrefabsObject(Resources.Load("Work/SpeedButton") as GameObject, transform, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1f));
        // Points the speed button at this scene's GameObject.
        mSpeed.GetComponent<SpeedControl>().Target = gameObject;

        spSucc = mBG_00.GetComponent<exSprite>();
        spFail = mBG_01.GetComponent<exSprite>();

        // Started by name; it runs synchronously up to its first yield and then continues on later
        // frames.
        StartCoroutine("LoadBG");
    }

    IEnumerator LoadBG() 
    {        
        // Polls once per frame until the download is no longer InProgress, then instantiates the
        // main asset.
        string path = PPUtil.GetAssetBundlePath("Work/KitchenScene/Kitchen_BG");        
        _bundleHandleBG = BundleLoader.Instance.Download(path);
        while (_bundleHandleBG.state == BundleDownloadState.InProgress)
        {            
            yield return new WaitForEndOfFrame();
        }
        // Placed at (0, 160, 0) with scale (640, 960, 1).
        mBG = PPUtil.AddPrefabsObject(_bundleHandleBG.asset.mainAsset as GameObject, transform, new Vector3(0f, 160f, 0f), new Vector3(640f, 960f, 1f));
        spBG = mBG.GetComponent<UISprite>();
    }

    void Init()
    {
        // Result positions per dish; the fried egg success and failure spots are identical, while
        // the curry and beef ones differ by a few units.
        posFriedEggSucc.Set(84f, -130f, -1f);
		posFriedEggFail.Set(84f, -130f, -1f);
		posCurrySucc.Set(51f, -18f, -1f);
		posCurryFail.Set(48f, -14f, -1f);
		posBeefSucc.Set(80f, -53f, -1f);
		posBeefFail.Set(82f, -53f, -1f);

        PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
        PPUtil.AddPanelBottomLayer(gameObject);
        PPUtil.AddPanelTopLayer(gameObject);
        PPUtil.AddPanelLetterBoxLayer(gameObject);
        
        PPUtil.AddScreenshotButton();
        
        PPUtil.AddGlobalEventMgr(true);
    }

    /// <summary>
    /// Debug entry: test 10 runs doFriedEgg, 20 runs doCurry, 30 runs doBeef, and any other value
    /// does nothing.
    /// </summary>
    void Test()
    {
        if (test == 10)
            doFriedEgg(isFirstTime);
        if (test == 20)
            doCurry(isFirstTime);
        if (test == 30)
			doBeef(isFirstTime);
    }

    /// <summary>
    /// Runs Init again and resets the dish index and randomActionID to zero.
    /// </summary>
    void initWithOwner()
    {
        Init();

        lastScheduleItemIndex = 0;
        randomActionID = 0;
    }

    void emptyCallback()
    {
    }

	/// <summary>
	/// Hides the actor, the object animation and both result sprites by moving them to the parking
	/// spot; called from cookSuccCallback before the next schedule step.
	/// </summary>
	void removeCookObject()
	{        
		posParking.Set(1000f, 1000f, 0f);
		aniActor.transform.localPosition = posParking;
		aniObject.transform.localPosition = posParking;
        spSucc.transform.localPosition = posParking;
        spFail.transform.localPosition = posParking;
	}
  
    /// <summary>
    /// Expects two open messages, the schedule info and the talk opened by a do method; LoadBundle
    /// starts only when both CloseMessage calls return true.
    /// </summary>
    void firstTimeCallback()
    {
        if (SLMgr.CloseMessage())
        {
            if (SLMgr.CloseMessage())
            {
                StartCoroutine("LoadBundle");
            }
        }
    }   

    /// <summary>
    /// Maps index 12, 13 or 14 to a dish bundle path, downloads it, and waits until neither the
    /// dish bundle nor the background bundle is InProgress before starting cooking.
    /// </summary>
    IEnumerator LoadBundle() 
    {
        string assetBundleName = string.Empty;
        switch (lastScheduleItemIndex)
        {
            case 12:
                assetBundleName = "Work/KitchenScene/01_Egg";
                break;
            case 13:
                assetBundleName = "Work/KitchenScene/02_Curry";
                break;
            case 14:
                assetBundleName = "Work/KitchenScene/03_Beef";
                break;
        }
        assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
        _bundleHandleAni = BundleLoader.Instance.Download(assetBundleName);
        while (_bundleHandleAni.state == BundleDownloadState.InProgress || 
               _bundleHandleBG.state == BundleDownloadState.InProgress)
        {            
            yield return new WaitForEndOfFrame();
        }
        firstTimeCallback2();
    }

    /// <summary>
    /// Re-enters the matching do method with firstTime false, so the cooking branch runs now that
    /// the clips are available.
    /// </summary>
    void firstTimeCallback2()
    {
        switch (lastScheduleItemIndex)
        {
            case 12:
                doFriedEgg(false);
                break;
            case 13:
                doCurry(false);
                break;
            case 14:
                doBeef(false);
                break;
        }        
    }

    /// <summary>
    /// Removes the previous clips from both animators; the fields are not cleared, so a later call
    /// passes the same clips again.
    /// </summary>
    void clearAnimation()
    {
        if (currentActorClip) 
        {
            aniActor.RemoveAnimation(currentActorClip);
        }
        if (currentObjectClip) 
        {
            aniObject.RemoveAnimation(currentObjectClip);
        }
        PPUtil.TryMemoryClear();
    }

    /// <summary>
    /// Loads the named actor clip from the dish bundle, applies game.aniSpeed and adds it to
    /// aniActor; an empty name only clears the old clips. The curry and beef versions below do the
    /// same.
    /// </summary>
    void loadEggResource(string actorAniName) 
    {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();

        if (actorAniName != string.Empty) 
        {
            currentActorClip = _bundleHandleAni.asset.Load(actorAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }        
    }

    void loadCurryResource(string actorAniName) 
    {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();

        if (actorAniName != string.Empty) 
        {
            currentActorClip = _bundleHandleAni.asset.Load(actorAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }        
    }

    void loadBeefResource(string actorAniName) 
    {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();
        
        if (actorAniName != string.Empty) 
        {
            currentActorClip = _bundleHandleAni.asset.Load(actorAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;        
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }        
    }

    /// <summary>
    /// Like the dish loaders, but it also loads an optional object clip into aniObject; cookSucc
    /// and cookFail pass an empty object name for the egg, which has no object animation.
    /// </summary>
    void loadCommonResource(string actorAniName, string objectAniName) 
    {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();
        
        if (actorAniName != string.Empty) 
        {
            currentActorClip = _bundleHandleAni.asset.Load(actorAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;        
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }

        if (objectAniName != string.Empty) 
        {
            currentObjectClip = _bundleHandleAni.asset.Load(objectAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentObjectClip.speed = game.aniSpeed;
            aniObject.AddAnimation(currentObjectClip);
        }
    }

	// 계란후라이
	public void doFriedEgg(bool firstTime)
	{
		// Set first so that every shared callback later in the chain knows which dish is running.
		lastScheduleItemIndex = 12;		
        game.UpdateDateUIWithScene(gameObject);

		if(firstTime)
		{
            // The skip flag is one-shot: it is cleared and the talk is bypassed, going straight to
            // firstTimeCallback.
            if (MainGameData.Instance.isSkipScheduleFirstTalk)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback();
                return;
            }

			// Shows schedule info and a talk; closing the talk calls firstTimeCallback.
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("음식점주", string.Empty), PPUtil.NSLocalizedString("계란후라이는 간단하지만, 완벽하게 만들기는 어렵지. 오늘도 열심히 만들어보시게나.", "음식점주"), 33, "firstTimeCallback");
		}
		else if(game.CheckScheduleCondition(gameObject, SLMgr, "cookSuccCallback", gameObject) == false)
		{
            // 계란
            loadEggResource("actor_kitchen_02");
            posActor.Set(58f, -13f, 0f);
            aniActor.transform.localPosition = posActor;
            aniActor.Play("actor_kitchen_02");
            aniActor.GetCurrentAnimation().speed = game.aniSpeed;
            // Timer length is clip length divided by speed: a 2 s clip at aniSpeed 2 gives a 1 s
            // delay, so the next stage fires as the clip ends; an aniSpeed of 0 makes this float
            // division infinite.
            float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
            PPUtil.TimeIntervalCallback(gameObject, length, "friedEggCallback");
		}
	}

	/// <summary>
	/// Second fried egg stage; its timer leads to cookCompleteCallback.
	/// </summary>
	void friedEggCallback()
	{
        // 계란
        loadEggResource("actor_kitchen_03");
        posActor.Set(58f, -13f, 0f);
        aniActor.transform.localPosition = posActor;
        aniActor.Play("actor_kitchen_03");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        PPUtil.TimeIntervalCallback(gameObject, length, "cookCompleteCallback");
	}

	/// <summary>
	/// Common end of every dish's animation chain; the outcome comes from game.IsScheduleSucc, not
	/// from anything in this scene.
	/// </summary>
	void cookCompleteCallback()
	{
		Debug.Log("cooking Complete!!!!");

        if (game.IsScheduleSucc())
            cookSucc();
        else
            cookFail();
	}	

    /// <summary>
    /// Plays the success actor clip at (0, -20); the egg reveals the spSucc sprite, while curry and
    /// beef play an object clip at their success position.
    /// </summary>
    void cookSucc()
    {
        switch (lastScheduleItemIndex)
        {
            case 12:                
                // 계란
                loadCommonResource("actor_kitchen_00", "");
                posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_kitchen_00");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                // length is declared in case 12, but its scope is the whole switch block, so cases
                // 13 and 14 assign and reuse it.
                float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");
				spSucc.transform.localPosition = posFriedEggSucc;
                break;
            case 13:
                // 카레
                loadCommonResource("actor_kitchen_00", "obj_kitchen_02");
    			posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_kitchen_00");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");	
				aniObject.transform.localPosition = posCurrySucc;
                aniObject.Play("obj_kitchen_02");
                aniObject.GetCurrentAnimation().speed = game.aniSpeed;
                break;
            case 14:            
                // 갈비찜
                loadCommonResource("actor_kitchen_00", "obj_kitchen_04");
                posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_kitchen_00");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");
				aniObject.transform.localPosition = posBeefSucc;
                aniObject.Play("obj_kitchen_04");
                aniObject.GetCurrentAnimation().speed = game.aniSpeed;
                break;
        }

        // Reports the result and places the success marker at the actor's current position, which
        // was just set to (0, -20).
        game.UpdateScheduleResultAbility("SUCC", gameObject);
        game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
        game.UpdateScheduleResultWithScene(gameObject);        
    }

    /// <summary>
    /// Mirrors cookSucc with the failure clips and spFail; it also schedules cookSuccCallback, so
    /// both outcomes continue the same way.
    /// </summary>
    void cookFail()
    {
		switch (lastScheduleItemIndex)
		{				
			case 12:  	
                // 계란
                loadCommonResource("actor_kitchen_01", "");
                posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_kitchen_01");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");
				spFail.transform.localPosition = posFriedEggFail;
                break;
            case 13:
                // 카레
                loadCommonResource("actor_kitchen_01", "obj_kitchen_03");
                posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_kitchen_01");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");	
				aniObject.transform.localPosition = posCurryFail;
                aniObject.Play("obj_kitchen_03");
                aniObject.GetCurrentAnimation().speed = game.aniSpeed;
                break;
            case 14:
                // 갈비찜
                loadCommonResource("actor_kitchen_01", "obj_kitchen_05");
                posActor.Set(0f, -20f, 0f);
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_kitchen_01");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, length, "cookSuccCallback");
				aniObject.transform.localPosition = posBeefFail;
                aniObject.Play("obj_kitchen_05");
                aniObject.GetCurrentAnimation().speed = game.aniSpeed;
                break;
        }

        game.UpdateScheduleResultAbility("FAIL", gameObject);
        game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
        game.UpdateScheduleResultWithScene(gameObject);        
    }

    // 카레
    public void doCurry(bool firstTime)
    {
        lastScheduleItemIndex = 13;
        game.UpdateDateUIWithScene(gameObject);

        if (firstTime)
        {
            if (MainGameData.Instance.isSkipScheduleFirstTalk)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback();
                return;
            }

            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("음식점주", string.Empty), PPUtil.NSLocalizedString("카레는 인내심이 필요한 음식이지. 오늘도 열심히 만들어보시게나.", "음식점주"), 33, "firstTimeCallback");
        }
        else if (game.CheckScheduleCondition(gameObject, SLMgr, "cookSuccCallback", gameObject) == false)
        {                       
            // 카레
            loadCurryResource("actor_kitchen_04");
            posActor.Set(-8f, -22f, 0f);
            aniActor.transform.localPosition = posActor;
            aniActor.Play("actor_kitchen_04");
            aniActor.GetCurrentAnimation().speed = game.aniSpeed;
            float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
            PPUtil.TimeIntervalCallback(gameObject, length, "curryCallback");	
        }
    }
	
	/// <summary>
	/// Second curry stage, moved to (52, -14); its timer leads to cookCompleteCallback.
	/// </summary>
	void curryCallback()
    {                
        // 카레
        loadCurryResource("actor_kitchen_07");
        posActor.Set(52f, -14f, 0f);
        aniActor.transform.localPosition = posActor;
        aniActor.Play("actor_kitchen_07");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        PPUtil.TimeIntervalCallback(gameObject, length, "cookCompleteCallback");	        
    }

    // 갈비찜
    public void doBeef(bool firstTime)
    {
        lastScheduleItemIndex = 14;
        game.UpdateDateUIWithScene(gameObject);

        if (firstTime)
        {
            if (MainGameData.Instance.isSkipScheduleFirstTalk)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback();
                return;
            }
            
            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("음식점주", string.Empty), PPUtil.NSLocalizedString("갈비찜은 가장 만들기 어려운 음식이야. 오늘도 열심히 만들어보시게나.", "음식점주"), 33, "firstTimeCallback");
        }
        else if (game.CheckScheduleCondition(gameObject, SLMgr, "cookSuccCallback", gameObject) == false)
        {                     
            // 갈비찜
            loadBeefResource("actor_kitchen_08");
            posActor.Set(20f, -23f, 0f);
            aniActor.transform.localPosition = posActor;
            aniActor.Play("actor_kitchen_08");
            aniActor.GetCurrentAnimation().speed = game.aniSpeed;
            float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
            PPUtil.TimeIntervalCallback(gameObject, length, "beefCallback");	
        }        
    }
	
	/// <summary>
	/// Second beef stage at (18, -21); its timer leads to cookCompleteCallback.
	/// </summary>
	void beefCallback()
    {        
        // 갈비찜
        loadBeefResource("actor_kitchen_09");
        posActor.Set(18f, -21f, 0f);
        aniActor.transform.localPosition = posActor;
        aniActor.Play("actor_kitchen_09");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float length = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        PPUtil.TimeIntervalCallback(gameObject, length, "cookCompleteCallback");	
    }

    // 이벤트 및 레벨업 호출
    void scheduleCompleteCallback() 
    {
        if (SLMgr.CloseMessage() == false)
            return;
        
        // On a mastery upgrade it queues schedule info, a talk and a message; ShowDayReport is
        // still called right after, whether or not the upgrade applies.
        if (game.IsUpgradeMasterly())
        {
            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, true, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("음식점주", string.Empty), PPUtil.NSLocalizedString("그동안 열심히 한것 같아서 다음부터는 급료를 좀 더 올려줄게.", "음식점주"), 33, "closeCallback");
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("가사명성이 5 상승했습니다.", string.Empty), "levelupCloseCallback");
        }

        game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
    }

    /// <summary>
    /// Passes 5 for the housework stat once the level-up message closes.
    /// </summary>
    void levelupCloseCallback() 
    {
        if (SLMgr.CloseMessage() == false)
            return;

        game.SetAbilityWithType(eStat.aHouseworkAssessment, 5);
    }

    void closeCallback() 
    {
        SLMgr.CloseMessage();
    }

    /// <summary>
    /// After the day report closes, hands control back to the schedule runner.
    /// </summary>
    void scheduleComplete2Callback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

		game.RunSchedule();
	}
	
	/// <summary>
	/// Closes the condition message and hides the cooking visuals; when the schedule is complete,
	/// the closing line depends on the success record.
	/// </summary>
	void cookSuccCallback()
	{
		game.CloseScheduleConditionMessage(SLMgr);
		removeCookObject();

        if (game.IsScheduleComplete())
		{	
            string otherMsg = null;
            // All days succeeded, zero successes, or a partial count substituted into the {00}
            // placeholder through PPUtil.NS, so three successes pass 3.
            if (game.IsAllSuccSchedule(gameObject))
            {
                otherMsg = PPUtil.NSLocalizedString("정말 열심히 일했구나. 고마워서 보너스를 좀 더 넣었어.", "음식점주");
            }
            else if (game.GetSuccScheduleCount() <= 0)
            {
                otherMsg = PPUtil.NSLocalizedString("제대로 일해줘. 하나도 도움이 안됐어.", "음식점주");
            }
            else
            {
                otherMsg = PPUtil.NS(PPUtil.NSLocalizedString("수고했어 {00}일만 제대로 일했네. 다음에는 좀 더 열심히 해줘.", "음식점주"), game.GetSuccScheduleCount());
            }

            SLMgr.ShowTalk(PPUtil.NSLocalizedString("음식점주", string.Empty), otherMsg, 33, "scheduleCompleteCallback");
		}
		else 
		{
            // The schedule is not finished yet, so the next item runs without a closing talk.
            game.RunSchedule();
		}
	}    

    /// <summary>
    /// Button handler that only logs.
    /// </summary>
    void OnClickSpeed()
    {
        Debug.Log("KitchenScene OnClickSpeed()");
    }
}
