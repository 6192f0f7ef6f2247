/*
 * Runs a care-schedule scene in which one of three animal routines (indices 3, 4 and 5) plays as
 * sprite animations over a background sprite loaded from an asset bundle. Start builds the UI
 * layers and speed button, then starts the background download. A routine entered with firstTime
 * true shows an intro talk, or skips it when MainGameData's skip flag is set; either way
 * firstTimeCallback downloads the matching animation bundle and calls the routine again with
 * firstTime false. That second pass plays the care animation and uses timed callbacks for the
 * success or failure animation, result reporting and the next schedule. Callbacks are passed by
 * method name as strings to SLMgr, MainGameData and PPUtil.TimeIntervalCallback, so renaming any
 * of them breaks the flow.
 */
using UnityEngine;
using System.Collections;

public class CareScene : MonoBehaviour
{
    /// <summary>
    /// Filled by PPUtil.AddPanelSystemLayer through ref in Init; every talk, schedule info and
    /// message close in this scene goes through it, so it must be set before any do-method runs.
    /// </summary>
    private SystemLayerMgr	SLMgr = null;

    /// <summary>
    /// Handle for the animal animation bundle; LoadBundle assigns it, and the load*Resource methods
    /// pull clips from it by name.
    /// </summary>
    private BundleDownloadHandle	_bundleHandleAni = null;

    /// <summary>
    /// Set by each do-method before any bundle wait. LoadBG and LoadBundle apply it to spBG only
    /// when it is non-empty, so the background shows the routine's sprite whichever load finishes
    /// last.
    /// </summary>
    private string		bgSpriteName = string.Empty;
    /// <summary>
    /// LoadBundle also waits on this handle, so LoadBG must have started before a routine reaches
    /// firstTimeCallback.
    /// </summary>
    private BundleDownloadHandle	_bundleHandleBG = null;

    /// <summary>
    /// Releases handles left by earlier scenes before this scene requests its own bundles.
    /// </summary>
    void	Awake ()
    {
        BundleLoader.Instance.ReleaseAllHandles();
    }

    /// <summary>
    /// Reload starts LoadBG before game is assigned. So game must not be used by anything that runs
    /// synchronously inside that coroutine before its first yield.
    /// </summary>
    void	Start ()
    {
        Init ();
        Reload ();

        game = MainGameData.Instance;
        game.SetLastSceneScript (this);
    }

    /// <summary>
    /// Adds the system, bottom, top and letterbox panel layers, the screenshot button and the
    /// global event manager to the scene.
    /// </summary>
    void	Init ()
    {
        //-- panel
        PPUtil.AddPanelSystemLayer (this.gameObject, ref SLMgr);
        PPUtil.AddPanelBottomLayer (this.gameObject);
        PPUtil.AddPanelTopLayer (this.gameObject);
        PPUtil.AddPanelLetterBoxLayer (this.gameObject);
        //-- screenshot button
        PPUtil.AddScreenshotButton ();
        //-- event manager
        PPUtil.AddGlobalEventMgr (true);
    }

    /// <summary>
    /// Starts a routine from the inspector-set test value: 10 runs frog, 20 dog, 30 tiger, each
    /// with isFirstTime. Any other value does nothing.
    /// </summary>
    void	Test ()
    {
        if (this.test == 10)
        {
            doFrog (isFirstTime);
            return;
        }

        if (this.test == 20)
        {
            doDog (isFirstTime);
            return;
        }

        if (this.test == 30)
        {
            doTiger (isFirstTime);
            return;
        }
    }

    /// <summary>
    /// Destroys the background object and drops both references so LoadBG can create a fresh one,
    /// then asks PPUtil to free memory.
    /// </summary>
    void		Clear ()
    {
        GameObject.Destroy (mBG);
        mBG = null;
        spBG = null;

        PPUtil.TryMemoryClear ();
    }

    /// <summary>
    /// Selector read only by Test; 10, 20 and 30 map to the three routines.
    /// </summary>
    public int		test;
    public  bool	isFirstTime = false;

    /// <summary>
    /// Clears the old background and creates the speed button as a child, pointing its SpeedControl
    /// at this object. It then resets the parking position and unit scale and starts the background
    /// load.
    /// </summary>
    void	Reload ()
    {
        Clear ();

        //-- 배경
        mSpeed = PPUtil.AddPrefabsObject (Resources.Load ("Work/SpeedButton") as GameObject
                                                      , this.gameObject.transform
                                                      , new Vector3 (0f, 0f, 0f)
                                                      , new Vector3 (1f, 1f, 1f));
        mSpeed.GetComponent<SpeedControl> ().Target = this.gameObject;

        // The parking spot is far off-screen at (1000, 1000); removeCareObject moves the animators
        // there to hide them without deactivating them.
        posParking.Set (1000f, 1000f, 0f);
        scaleNormal.Set (1f, 1f, 1f);
        // Started by string name, so StopCoroutine("LoadBG") could stop it.
        StartCoroutine ("LoadBG");

    }

    private GameObject		mBG = null;
    private GameObject		mSpeed = null;
    private UISprite		spBG = null;
    /// <summary>
    /// Polls the bundle handle once per frame until it leaves InProgress. It then instantiates the
    /// main asset at (0, 160) with a scale of 640×960 and keeps its UISprite in spBG.
    /// </summary>
    private IEnumerator LoadBG ()
    {
        //-- assetbundle name
        string	assetBundleName = PPUtil.GetAssetBundlePath ("Work/CareScene/Care_BG");

        //-- download
        _bundleHandleBG = BundleLoader.Instance.Download (assetBundleName);
        while (_bundleHandleBG.state == BundleDownloadState.InProgress)
        {
            yield return new WaitForEndOfFrame ();
        }

        //-- load
        mBG = PPUtil.AddPrefabsObject (_bundleHandleBG.asset.mainAsset as GameObject
                , this.gameObject.transform
                , new Vector3 (0f, 160f, 0f)
                , new Vector3 (640f, 960f, 1f));

        // spBG is null until this line runs; LoadBundle also waits on _bundleHandleBG before
        // touching it.
        spBG = mBG.GetComponent<UISprite> ();
        if (this.bgSpriteName != string.Empty)
        {
            spBG.spriteName = this.bgSpriteName;
        }
    }

    void	initWithOwner ()
    {
    }

    #region Care Object

    /// <summary>
    /// Animator for the character; its clips are swapped per step by the load*Resource methods.
    /// </summary>
    public exSpriteAnimation	aniActor = null;
    /// <summary>
    /// Animator for the second prop; only the frog routine, and the dog routine on failure, load
    /// clips into it.
    /// </summary>
    public exSpriteAnimation	aniObject = null;

    /// <summary>
    /// Clips currently added to the animators, kept so clearAnimation can remove them before new
    /// ones are added.
    /// </summary>
    private exSpriteAnimClip	currentActorClip = null;
    private exSpriteAnimClip	currentObjectClip = null;

    private Vector3		scaleNormal;
    private Vector3		posSucc;
    /// <summary>
    /// Off-screen position used to hide both animators between steps.
    /// </summary>
    private Vector3		posParking;

    /// <summary>
    /// Hides both animators by moving them to the parking spot; their clips stay loaded until the
    /// next clearAnimation.
    /// </summary>
    private void	removeCareObject ()
    {
        posParking.Set (1000f, 1000f, 0f);
        aniActor.transform.localPosition = posParking;
        aniObject.transform.localPosition = posParking;
    }

    /// <summary>
    /// Continues only when CloseMessage returns true. A click that does not close the message
    /// leaves the flow waiting, so the bundle load cannot start twice from one talk.
    /// </summary>
    private void	firstTimeCallback ()
    {
        if (!SLMgr.CloseMessage ())
        {
            return;
        }

        StartCoroutine ("LoadBundle");
    }

    /// <summary>
    /// Current routine: 3 frog, 4 dog, 5 tiger. It picks the bundle, the replay target and the
    /// result animations, and it is passed to the schedule info and day report.
    /// </summary>
    private int    lastScheduleItemIndex = 0;

    /// <summary>
    /// Maps the routine index to its animation bundle path; for example index 4 resolves
    /// Work/CareScene/02_Dog. The path is left empty for any other index.
    /// </summary>
    private IEnumerator LoadBundle ()
    {
        //-- assetbundle name
        string	assetBundleName = string.Empty;
        switch (lastScheduleItemIndex)
        {
        case 3:
            assetBundleName = "Work/CareScene/01_Frog";
            break;
        case 4:
            assetBundleName = "Work/CareScene/02_Dog";
            break;
        case 5:
            assetBundleName = "Work/CareScene/03_Tiger";
            break;
        }
        assetBundleName = PPUtil.GetAssetBundlePath (assetBundleName);

        //-- download
        _bundleHandleAni = BundleLoader.Instance.Download (assetBundleName);
        // Waits on both downloads, so the background sprite and the animation clips are ready
        // before the routine replays.
        while (_bundleHandleAni.state == BundleDownloadState.InProgress
                || _bundleHandleBG.state == BundleDownloadState.InProgress)
        {
            yield return new WaitForEndOfFrame ();
        }

        // Applied again here because LoadBG may have finished before the do-method set
        // bgSpriteName.
        if (this.bgSpriteName != string.Empty)
        {
            spBG.spriteName = this.bgSpriteName;
        }

        // Replays the same routine with firstTime false, which now runs the condition check and
        // the animation.
        firstTimeCallback2 ();
    }

    /// <summary>
    /// Re-enters the routine that lastScheduleItemIndex points to; any other index does nothing.
    /// </summary>
    private void	firstTimeCallback2 ()
    {
        switch (lastScheduleItemIndex)
        {
        case 3:
            doFrog (false);
            return;
        case 4:
            doDog (false);
            return;
        case 5:
            doTiger (false);
            return;
        }
    }

    /// <summary>
    /// Removes the previous clips from both animators before new ones are added. The references are
    /// left in place and are overwritten by the next load.
    /// </summary>
    private void	clearAnimation ()
    {
        // A Unity Object used as a bool, so a destroyed clip counts as absent.
        if (currentActorClip)
        {
            aniActor.RemoveAnimation (currentActorClip);
        }
        if (currentObjectClip)
        {
            aniObject.RemoveAnimation (currentObjectClip);
        }

        PPUtil.TryMemoryClear ();
    }

    /// <summary>
    /// Resets the speed control, then loads each named clip from the animation bundle, sets its
    /// speed from game.aniSpeed and adds it. An empty name leaves that animator with no new clip.
    /// </summary>
    private void	loadFrogResource (string actorAni, string objAni)
    {
        clearAnimation ();

        mSpeed.GetComponent<SpeedControl> ().Init ();

        if (actorAni != string.Empty)
        {
            currentActorClip = _bundleHandleAni.asset.Load (actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation (currentActorClip);
        }

        if (objAni != string.Empty)
        {
            currentObjectClip = _bundleHandleAni.asset.Load (objAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentObjectClip.speed = game.aniSpeed;
            aniObject.AddAnimation (currentObjectClip);
        }
    }

    private void	loadDogResource (string actorAni, string objAni)
    {
        clearAnimation ();

        mSpeed.GetComponent<SpeedControl> ().Init ();

        if (actorAni != string.Empty)
        {
            currentActorClip = _bundleHandleAni.asset.Load (actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation (currentActorClip);
        }

        if (objAni != string.Empty)
        {
            currentObjectClip = _bundleHandleAni.asset.Load (objAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentObjectClip.speed = game.aniSpeed;
            aniObject.AddAnimation (currentObjectClip);
        }
    }

    /// <summary>
    /// Same as the frog and dog loaders, but for the character clip only.
    /// </summary>
    private void	loadTigerResource (string actorAni)
    {
        clearAnimation ();

        mSpeed.GetComponent<SpeedControl> ().Init ();

        if (actorAni != string.Empty)
        {
            currentActorClip = _bundleHandleAni.asset.Load (actorAni, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation (currentActorClip);
        }
    }

    /// <summary>
    /// Frog routine (index 3): the first-time path shows the intro and defers to firstTimeCallback.
    /// The later path plays the care animation and schedules careCompleteCallback.
    /// </summary>
    public void		doFrog (bool firstTime)
    {
        lastScheduleItemIndex = 3;

        game.UpdateDateUIWithScene (this.gameObject);
        bgSpriteName = "bg_care_00";

        if (firstTime == true)
        {
            // The skip flag is used once: it is cleared and the talk is bypassed, going straight
            // to the bundle load.
            if (MainGameData.Instance.isSkipScheduleFirstTalk == true)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback ();
                return;
            }

            //-- set first message
            //-- all message
            SLMgr.ShowScheduleInfoWithIndex (lastScheduleItemIndex, false, "closeCallback");
            //-- talk message
            SLMgr.ShowTalk (PPUtil.NSLocalizedString ("조련사", string.Empty)
                            , PPUtil.NSLocalizedString ("개구리 돌보기는 조련의 기초라고 할 수 있지. 잘 부탁해.", "조련사")
                            , 35
                            , "firstTimeCallback");

            // Returns so the animation waits for the bundle that firstTimeCallback loads.
            return;
        }

        //-- 조건체크
        if (game.CheckScheduleCondition (this.gameObject, SLMgr, "careSuccCallback", this.gameObject) == true)
        {
            // When the condition check returns true, the care animation is skipped;
            // careSuccCallback is the callback name handed to it.
            return;
        }

        //-- 입장
        loadFrogResource ("actor_care_00", "obj_care_00");

        // The character sits at x 159 and the prop at (-87, -21) in the scene's local space.
        posActor.Set (159f, 0f, 0f);
        this.aniActor.transform.localPosition = posActor;

        aniActor.Play ("actor_care_00");
        aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

        posObject.Set (-87f, -21f, 0f);
        this.aniObject.transform.localPosition = posObject;

        aniObject.Play ("obj_care_00");
        aniObject.GetCurrentAnimation ().speed = game.aniSpeed;

        // Converts clip length to real time at the current speed: a 3 s clip at aniSpeed 1.5 fires
        // careCompleteCallback after 2 s.
        float	delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
        PPUtil.TimeIntervalCallback (this.gameObject, delay, "careCompleteCallback");
    }

    /// <summary>
    /// Dog routine (index 4): same flow as doFrog, but the care step uses only the character clip,
    /// centred.
    /// </summary>
    public void		doDog (bool firstTime)
    {
        lastScheduleItemIndex = 4;

        game.UpdateDateUIWithScene (this.gameObject);
        bgSpriteName = "bg_care_01";

        if (firstTime == true)
        {
            if (MainGameData.Instance.isSkipScheduleFirstTalk == true)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback ();
                return;
            }

            //-- set first message
            //-- all message
            SLMgr.ShowScheduleInfoWithIndex (lastScheduleItemIndex, false, "closeCallback");
            //-- talk message
            SLMgr.ShowTalk (PPUtil.NSLocalizedString ("조련사", string.Empty)
                            , PPUtil.NSLocalizedString ("강아지와 노는건지 일 하는건지 잘 모르겠지만...잘 부탁해.", "조련사")
                            , 35
                            , "firstTimeCallback");

            return;
        }

        //-- 조건체크
        if (game.CheckScheduleCondition (this.gameObject, SLMgr, "careSuccCallback", this.gameObject) == true)
        {
            return;
        }

        //-- 입장
        loadDogResource ("actor_care_03", string.Empty);

        posActor.Set (0f, 0f, 0f);
        this.aniActor.transform.localPosition = posActor;

        aniActor.Play ("actor_care_03");
        aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

        float	delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
        PPUtil.TimeIntervalCallback (this.gameObject, delay, "careCompleteCallback");
    }

    /// <summary>
    /// Tiger routine (index 5): same flow as doDog, using only character clips.
    /// </summary>
    public void		doTiger (bool firstTime)
    {
        lastScheduleItemIndex = 5;

        game.UpdateDateUIWithScene (this.gameObject);
        bgSpriteName = "bg_care_02";

        if (firstTime == true)
        {
            if (MainGameData.Instance.isSkipScheduleFirstTalk == true)
            {
                MainGameData.Instance.isSkipScheduleFirstTalk = false;
                firstTimeCallback ();
                return;
            }

            //-- set first message
            //-- all message
            SLMgr.ShowScheduleInfoWithIndex (lastScheduleItemIndex, false, "closeCallback");
            //-- talk message
            SLMgr.ShowTalk (PPUtil.NSLocalizedString ("조련사", string.Empty)
                            , PPUtil.NSLocalizedString ("호랑이 조련은 조련의 최고레벨이야! 잡아먹히지 않도록 조심해.", "조련사")
                            , 35
                            , "firstTimeCallback");

            return;
        }

        //-- 조건체크
        if (game.CheckScheduleCondition (this.gameObject, SLMgr, "careSuccCallback", this.gameObject) == true)
        {
            return;
        }

        //-- 입장
        loadTigerResource ("actor_care_06");

        posActor.Set (0f, 0f, 0f);
        this.aniActor.transform.localPosition = posActor;

        aniActor.Play ("actor_care_06");
        aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

        float	delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
        PPUtil.TimeIntervalCallback (this.gameObject, delay, "careCompleteCallback");
    }

    /// <summary>
    /// Called by timer when the care animation ends. It picks the success or failure animation for
    /// the current routine and adds the result sprite at the character's position. It schedules
    /// careSuccCallback for both outcomes, then reports SUCC or FAIL and updates the scene's result
    /// display.
    /// </summary>
    private void	careCompleteCallback ()
    {
        Debug.Log ("care Complete!!!!");

        //　成功したのかを確認する。
        if (game.IsScheduleSucc () == true)
        {
            // Overwritten in each case below; for an index outside 3–5, no timer is set.
            float	delay = game.aniSpeed;
            switch (lastScheduleItemIndex)
            {
            case 3:
                loadFrogResource ("actor_care_01", "obj_care_01");

                aniActor.Play ("actor_care_01");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                posObject.Set (-150f, -46f, 0f);
                this.aniObject.transform.localPosition = posObject;

                aniObject.Play ("obj_care_01");
                aniObject.GetCurrentAnimation ().speed = game.aniSpeed;

                //-- 成功
                game.AddSuccFailSpriteWithScene (this.gameObject, true, aniActor.transform.localPosition);

                // The frog timer follows the prop clip's length; the dog and tiger timers follow
                // the character clip.
                delay = (aniObject.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            case 4:
                loadDogResource ("actor_care_04", string.Empty);

                aniActor.Play ("actor_care_04");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                //-- 成功
                game.AddSuccFailSpriteWithScene (this.gameObject, true, aniActor.transform.localPosition);

                delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            case 5:
                loadTigerResource ("actor_care_07");

                aniActor.Play ("actor_care_07");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                //-- 成功
                game.AddSuccFailSpriteWithScene (this.gameObject, true, aniActor.transform.localPosition);

                delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            }

            // Reported after the animation and timer are set, so the result sprite and the report
            // run in the same frame.
            game.UpdateScheduleResultAbility ("SUCC", this.gameObject);
        }
        else
        {
            float	delay = game.aniSpeed;
            switch (lastScheduleItemIndex)
            {
            case 3:
                loadFrogResource ("actor_care_02", "obj_care_02");

                aniActor.Play ("actor_care_02");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                posObject.Set (-136f, -32f, 0f);
                this.aniObject.transform.localPosition = posObject;

                aniObject.Play ("obj_care_02");
                aniObject.GetCurrentAnimation ().speed = game.aniSpeed;

                //-- 失敗
                game.AddSuccFailSpriteWithScene (this.gameObject, false, aniActor.transform.localPosition);

                delay = (aniObject.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            case 4:
                loadDogResource ("actor_care_05", "obj_care_03");

                posActor.Set (112f, 3f, 0f);
                this.aniActor.transform.localPosition = posActor;

                aniActor.Play ("actor_care_05");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                posObject.Set (-192f, 0f, 0);
                this.aniObject.transform.localPosition = posObject;

                aniObject.Play ("obj_care_03");
                aniObject.GetCurrentAnimation ().speed = game.aniSpeed;

                posSucc.Set (0f, 0f, 0f);

                //-- 失敗
                game.AddSuccFailSpriteWithScene (this.gameObject, false, aniActor.transform.localPosition);

                delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            case 5:
                loadTigerResource ("actor_care_08");

                aniActor.Play ("actor_care_08");
                aniActor.GetCurrentAnimation ().speed = game.aniSpeed;

                //-- 失敗
                game.AddSuccFailSpriteWithScene (this.gameObject, false, aniActor.transform.localPosition);

                delay = (aniActor.GetCurrentAnimation ().length) / game.aniSpeed;
                PPUtil.TimeIntervalCallback (this.gameObject, delay, "careSuccCallback");
                break;
            }

            game.UpdateScheduleResultAbility ("FAIL", this.gameObject);
        }

        // Runs for both outcomes after the ability update.
        game.UpdateScheduleResultWithScene (this.gameObject);
    }

    /// <summary>
    /// Gated on CloseMessage. When the skill level goes up, it shows the schedule info and a raise
    /// talk. It then always shows the day report, which continues to scheduleComplete2Callback.
    /// </summary>
    private void	scheduleCompleteCallback ()
    {
        if (!SLMgr.CloseMessage ())
        {
            return;
        }

        //-- special
        if (game.IsUpgradeMasterly () == true)
        {
            SLMgr.ShowScheduleInfoWithIndex (lastScheduleItemIndex, true, "closeCallback");
            SLMgr.ShowTalk (PPUtil.NSLocalizedString ("조련사", string.Empty)
                            , PPUtil.NSLocalizedString ("그동안 열심히 한것 같아서 다음부터는 급료를 더 올려줄게.", "조련사")
                            , 35
                            , "closeCallback");
        }

        // Called even when the raise talk was just shown.
        game.ShowDayReport (SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
    }

    /// <summary>
    /// Closes the current message and ignores whether it closed.
    /// </summary>
    private void	closeCallback ()
    {
        SLMgr.CloseMessage ();
    }

    /// <summary>
    /// Starts the next schedule only once the day report message has closed.
    /// </summary>
    private void	scheduleComplete2Callback ()
    {
        if (!SLMgr.CloseMessage ())
        {
            return;
        }

        game.RunSchedule ();
    }

    /// <summary>
    /// Runs after each care step ends, or after the condition check. It closes the condition
    /// message and hides both animators. If the schedule is finished it shows a closing talk;
    /// otherwise it runs the next schedule entry.
    /// </summary>
    private void	careSuccCallback ()
    {
        game.CloseScheduleConditionMessage (SLMgr);

        removeCareObject ();

        // The closing line depends on the result: all steps succeeded, none succeeded (count ≤ 0),
        // or some.
        if (game.IsScheduleComplete ())
        {
            string	msg = null;

            //-- 전부성공
            if (game.IsAllSuccSchedule (this.gameObject) == true)
            {
                msg = PPUtil.NSLocalizedString ("정말 열심히 일했구나. 고마워서 보너스를 좀 더 넣었어.", "조련사");
            }
            //-- 전부 실패
            else if (game.GetSuccScheduleCount () <= 0)
            {
                msg = PPUtil.NSLocalizedString ("제대로 일해줘. 하나도 도움이 안됐어.", "조련사");
            }
            //-- 일부 성공
            else
            {
                // Inserts the success count into the {00} placeholder; for example, 2 successes
                // fill in 2.
                msg = PPUtil.NS (PPUtil.NSLocalizedString ("수고했어 {00}일만 제대로 일했네. 다음에는 좀 더 열심히 해줘.", "조련사")
                                 , game.GetSuccScheduleCount ());
            }

            SLMgr.ShowTalk (PPUtil.NSLocalizedString ("조련사", string.Empty)
                            , msg
                            , 35
                            , "scheduleCompleteCallback");
        }
        else
        {
            // Schedule not finished, so the next day's item runs without a closing talk.
            game.RunSchedule ();
        }
    }

    /// <summary>
    /// Assigned in Start after Reload; holds the shared game state that supplies speed, schedule
    /// checks and results.
    /// </summary>
    private MainGameData	game = null;

    /// <summary>
    /// Reused position vectors, changed with Set before each assignment to a transform.
    /// </summary>
    private Vector3		posActor = new Vector3 ();
    private Vector3		posObject = new Vector3 ();

    #endregion

    // speed control
    private void	OnClickSpeed ()
    {
        // Only logs; the speed change itself is handled by the SpeedControl on mSpeed.
        Debug.Log ("CareScene OnClickSpeed()");
    }
}
