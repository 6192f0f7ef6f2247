/*
 * Runs one farm scene that plays a watering, milking or harvest task with sprite animations, then
 * reports the result to the shared game state held by MainGameData. Start builds the UI layers,
 * places every background prefab at an off-screen parking spot and starts downloading the
 * background bundle. A doWatering, doMilking or doHarvest call with firstTime true lays out that
 * task's scenery and shows an intro talk whose callback downloads the task's animation bundle. It
 * then re-enters the same method with firstTime false, and timed callbacks chain one actor clip
 * after another, ending in farmCompleteCallback and farmSuccCallback. lastScheduleItemIndex (15,
 * 16 or 17) is the shared state that routes each step, and callbacks are passed to SLMgr, game and
 * PPUtil by method name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Scene controller that owns every background sprite and actor animation of the farm scene; most
/// callbacks are handed over as strings, so renaming a method also means changing the string
/// literals that name it.
/// </summary>
public class FarmScene : MonoBehaviour
{
    /// <summary>
    /// Filled in through the ref argument of PPUtil.AddPanelSystemLayer in Init; every talk, info
    /// panel and message of the scene goes through it, so Init must run before any do* method.
    /// </summary>
    private SystemLayerMgr SLMgr;
    /// <summary>
    /// Handle of the task animation bundle that LoadBundle downloads; the load*Resource methods
    /// pull actor clips from its asset, so they only work after LoadBundle has finished waiting on
    /// it.
    /// </summary>
    private BundleDownloadHandle _bundleHandleAni;
    /// <summary>
    /// Handle of the background bundle started by LoadBG; LoadBundle also polls it, so LoadBG must
    /// have started before a task bundle is requested.
    /// </summary>
    private BundleDownloadHandle _bundleHandleBG;
    
    /// <summary>
    /// Selector for Test: 10 runs watering, 20 milking and 30 harvest; any other value does
    /// nothing.
    /// </summary>
    public int test = 0;
    /// <summary>
    /// Current task code: 15 is watering, 16 milking and 17 harvest. Each do* method sets it first,
    /// and LoadBundle, firstTimeCallback2, farmCompleteCallback and the schedule dialogs branch on
    /// it.
    /// </summary>
    public int lastScheduleItemIndex = 0;
    /// <summary>
    /// Shared game state, assigned in Start after Reload; it supplies aniSpeed and the schedule
    /// result checks, so layout and animation methods that read it must not run before Start.
    /// </summary>
    private MainGameData game;
    
    /// <summary>
    /// Full-screen background created by LoadBG from the downloaded bundle; it is null until that
    /// download finishes.
    /// </summary>
    private GameObject mBG;
    /// <summary>
    /// Speed button instance created in Reload; the load*Resource methods call Init on its
    /// SpeedControl each time a new actor clip is loaded.
    /// </summary>
    private GameObject mSpeed;
    public GameObject mTimer;

    /// <summary>
    /// Instances of the animated background prefabs, several copies per prefab, which
    /// wateringBGAniCallback moves into view and starts.
    /// </summary>
    private GameObject mBGAni_farm_01_1;
	private GameObject mBGAni_farm_01_2;
	private GameObject mBGAni_farm_02_1;
	private GameObject mBGAni_farm_02_2;
	private GameObject mBGAni_farm_02_3;
	private GameObject mBGAni_farm_03_1;
	private GameObject mBGAni_farm_03_2;
	private GameObject mBGAni_farm_03_3;
	private GameObject mBGAni_farm_04_1;
	private GameObject mBGAni_farm_04_2;
	private GameObject mBGAni_farm_04_3;
    
    /// <summary>
    /// Instances of the static background prefabs; each task's layout method moves only the ones it
    /// needs out of the parking position.
    /// </summary>
    private GameObject mBG_farm_01_1;
    private GameObject mBG_farm_01_2;
	private GameObject mBG_farm_02;
	private GameObject mBG_farm_06_1;
	private GameObject mBG_farm_06_2;
	private GameObject mBG_farm_07;
    private GameObject mBG_farm_03_1;
	private GameObject mBG_farm_03_2;
	private GameObject mBG_farm_04;
	private GameObject mBG_farm_08_1;
	private GameObject mBG_farm_08_2;
    private GameObject mBG_farm_05_1;
	private GameObject mBG_farm_05_2;
	private GameObject mBG_farm_05_3;
	private GameObject mBG_farm_05_4;
    
    /// <summary>
    /// Actor and prop animators assigned in the inspector; Awake dereferences aniObject_1, so it
    /// must be set before the scene starts.
    /// </summary>
    public exSpriteAnimation aniActor;
    public exSpriteAnimation aniObject_1;
	public exSpriteAnimation aniObject_2;
	
	/// <summary>
	/// Clips most recently added to the animators; clearAnimation and clearBGAnimation remove them
	/// before the next clip is loaded, so each animator holds one loaded clip at a time.
	/// </summary>
	private exSpriteAnimClip currentActorClip;
    private exSpriteAnimClip currentObject_1;
	private exSpriteAnimClip currentObject_2;

	/// <summary>
	/// Cached exSpriteAnimation components of the mBGAni_* objects, filled in Reload and nulled in
	/// Clear.
	/// </summary>
	private exSpriteAnimation aniBG_farm_01_1;
	private exSpriteAnimation aniBG_farm_01_2;
	private exSpriteAnimation aniBG_farm_02_1;
	private exSpriteAnimation aniBG_farm_02_2;
	private exSpriteAnimation aniBG_farm_02_3;
	private exSpriteAnimation aniBG_farm_03_1;
	private exSpriteAnimation aniBG_farm_03_2;
	private exSpriteAnimation aniBG_farm_03_3;
    private exSpriteAnimation aniBG_farm_04_1;
    private exSpriteAnimation aniBG_farm_04_2;
    private exSpriteAnimation aniBG_farm_04_3;
    
    private UISprite
	spBG;
    
    /// <summary>
    /// Cached exSprite components of the mBG_farm_* objects; the layout methods move these rather
    /// than the GameObjects, which share the same transform.
    /// </summary>
    private exSprite
    spBG_farm_01_1,
    spBG_farm_01_2,
    spBG_farm_02,
    spBG_farm_06_1,
    spBG_farm_06_2,
    spBG_farm_07,
    spBG_farm_03_1,
    spBG_farm_03_2,
    spBG_farm_04,
    spBG_farm_08_1,
    spBG_farm_08_2,
    spBG_farm_05_1,
	spBG_farm_05_2,
	spBG_farm_05_3,
	spBG_farm_05_4;

    /// <summary>
    /// Off-screen position (1000, 1000, 0) used to hide objects without destroying them; Reload and
    /// removeFarmObject set it again before use.
    /// </summary>
    private Vector3 posParking;
    private Vector3 scaleNormal;
    private Vector3 posSucc;
    private Vector3 posActor;
    private Vector3 posObject;
    /// <summary>
    /// Scratch position reused for every placement; Vector3 is a struct, so assigning it to
    /// localPosition copies the value and the next Set call cannot move an object already placed.
    /// </summary>
    private Vector3 posTemp;
    
    /// <summary>
    /// Passed as the firstTime argument when Test starts a task.
    /// </summary>
    public bool isFirstTime = true;
    /// <summary>
    /// When not empty, this sprite name is applied to spBG once the background is loaded, both in
    /// LoadBG and again in LoadBundle after both downloads finish.
    /// </summary>
    private string bgSpriteName = string.Empty;
    
    /// <summary>
    /// Runs before Start, so all bundle handles are released before LoadBG starts a new download.
    /// </summary>
    void Awake() {
		iTween.Init(aniObject_1.transform.gameObject);
        BundleLoader.Instance.ReleaseAllHandles();
	}
	
	/// <summary>
	/// Init must precede Reload because the speed button and later dialogs rely on the layers and
	/// SLMgr it creates.
	/// </summary>
	void Start() {
        Init();
        Reload();
		
		// Registers this component as the last scene script in the shared game state.
		game = MainGameData.Instance;
		game.SetLastSceneScript(this);
	}
	
	/// <summary>
	/// Adds the system, bottom, top and letterbox panels plus the screenshot button and global
	/// event manager; the system layer manager comes back through the ref parameter into SLMgr.
	/// </summary>
	void Init() {
        PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
        PPUtil.AddPanelBottomLayer(gameObject);
        PPUtil.AddPanelTopLayer(gameObject);
        PPUtil.AddPanelLetterBoxLayer(gameObject);
        PPUtil.AddScreenshotButton();
        PPUtil.AddGlobalEventMgr(true);
	}
	
	/// <summary>
	/// Destroys every background GameObject and drops all cached references to them and their
	/// components. mSpeed, spBG and the inspector animators are left as they are.
	/// </summary>
	private void Clear(){
        Object.Destroy(mBG);
        Object.Destroy(mBGAni_farm_01_1);
		Object.Destroy(mBGAni_farm_01_2);
		Object.Destroy(mBGAni_farm_02_1);
		Object.Destroy(mBGAni_farm_02_2);
		Object.Destroy(mBGAni_farm_02_3);
		Object.Destroy(mBGAni_farm_03_1);
		Object.Destroy(mBGAni_farm_03_2);
		Object.Destroy(mBGAni_farm_03_3);
		Object.Destroy(mBGAni_farm_04_1);
		Object.Destroy(mBGAni_farm_04_2);
		Object.Destroy(mBGAni_farm_04_3);
        Object.Destroy(mBG_farm_01_1);
		Object.Destroy(mBG_farm_01_2);
		Object.Destroy(mBG_farm_02);
		Object.Destroy(mBG_farm_03_1);
		Object.Destroy(mBG_farm_03_2);
		Object.Destroy(mBG_farm_04);
		Object.Destroy(mBG_farm_05_1);
		Object.Destroy(mBG_farm_05_2);
		Object.Destroy(mBG_farm_05_3);
		Object.Destroy(mBG_farm_05_4);
		Object.Destroy(mBG_farm_06_1);
		Object.Destroy(mBG_farm_06_2);
		Object.Destroy(mBG_farm_07);
		Object.Destroy(mBG_farm_08_1);
		Object.Destroy(mBG_farm_08_2);
        
        // Unity's Destroy takes effect at the end of the frame, so the fields are nulled here to
        // stop later code in the same frame from reaching objects about to be removed.
        mBG = null;
        mBGAni_farm_01_1 = null;
		mBGAni_farm_01_2 = null;
		mBGAni_farm_02_1 = null;
		mBGAni_farm_02_2 = null;
		mBGAni_farm_02_3 = null;
		mBGAni_farm_03_1 = null;
		mBGAni_farm_03_2 = null;
		mBGAni_farm_03_3 = null;
		mBGAni_farm_04_1 = null;
		mBGAni_farm_04_2 = null;
		mBGAni_farm_04_3 = null;
        mBG_farm_01_1 = null;
		mBG_farm_01_2 = null;
		mBG_farm_02 = null;
		mBG_farm_03_1 = null;
		mBG_farm_03_2 = null;
		mBG_farm_04 = null;
		mBG_farm_05_1 = null;
		mBG_farm_05_2 = null;
		mBG_farm_05_3 = null;
		mBG_farm_05_4 = null;
		mBG_farm_06_1 = null;
		mBG_farm_06_2 = null;
		mBG_farm_07 = null;
		mBG_farm_08_1 = null;
		mBG_farm_08_2 = null;
        aniBG_farm_01_1 = null;
		aniBG_farm_01_2 = null;
		aniBG_farm_02_1 = null;
		aniBG_farm_02_2 = null;
		aniBG_farm_02_3 = null;
		aniBG_farm_03_1 = null;
		aniBG_farm_03_2 = null;
		aniBG_farm_03_3 = null;
		aniBG_farm_04_1 = null;
		aniBG_farm_04_2 = null;
		aniBG_farm_04_3 = null;
        spBG_farm_01_1 = null;
		spBG_farm_01_2 = null;
		spBG_farm_02 = null;
        spBG_farm_03_1 = null;
		spBG_farm_03_2 = null;
		spBG_farm_04 = null;
		spBG_farm_05_1 = null;
		spBG_farm_05_2 = null;
		spBG_farm_05_3 = null;
		spBG_farm_05_4 = null;
		spBG_farm_06_1 = null;
		spBG_farm_06_2 = null;
		spBG_farm_07 = null;
		spBG_farm_08_1 = null;
		spBG_farm_08_2 = null;
        
        // Called after the references are dropped so the released objects can be collected.
        PPUtil.TryMemoryClear();
	}
    
    /// <summary>
    /// Rebuilds the scene: clears old objects, spawns every background prefab hidden at the parking
    /// position, caches their components, adds the speed button and starts the background download.
    /// </summary>
    private void Reload(){
        Clear();
        posParking.Set(1000.0f, 1000.0f, 0.0f);
        scaleNormal.Set(1.0f, 1.0f, 1.0f);
        
        // Each prefab is loaded from Resources and instantiated as a child of this object at
        // posParking with unit scale; the same prefab is spawned several times where a task shows
        // several copies, for example three of Farm_BGAni_02.
        mBGAni_farm_01_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_01") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_01_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_01") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_02_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_02") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_02_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_02") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_02_3 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_02") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_03_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_03") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_03_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_03") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_03_3 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_03") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_04_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_04") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_04_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_04") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBGAni_farm_04_3 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BGAni_04") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_01_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_01") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_01_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_01") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_02 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_02") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_03_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_03") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_03_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_03") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_04 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_04") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_05_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_05") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_05_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_05") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_05_3 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_05") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_05_4 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_05") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_06_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_06") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_06_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_06") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_07 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_07") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_08_1 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_08") as GameObject, gameObject.transform, posParking, scaleNormal);
        mBG_farm_08_2 = PPUtil.AddPrefabsObject(Resources.Load("Work/FarmScene/Farm_BG_08") as GameObject, gameObject.transform, posParking, scaleNormal);
        
        // Only the animated background sprites get the scene camera as render camera. If no object
        // named Camera exists, Find returns null and the GetComponent call throws.
        Camera camera = GameObject.Find("Camera").GetComponent<Camera>();
        mBGAni_farm_01_1.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_01_2.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_02_1.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_02_2.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_02_3.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_03_1.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_03_2.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_03_3.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_04_1.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_04_2.GetComponent<exSprite>().renderCamera = camera;
        mBGAni_farm_04_3.GetComponent<exSprite>().renderCamera = camera;
        
        // Caching the animation and sprite components here lets the layout methods position and
        // play them without a GetComponent call each time.
        aniBG_farm_01_1 = mBGAni_farm_01_1.GetComponent<exSpriteAnimation>();
        aniBG_farm_01_2 = mBGAni_farm_01_2.GetComponent<exSpriteAnimation>();
        aniBG_farm_02_1 = mBGAni_farm_02_1.GetComponent<exSpriteAnimation>();
        aniBG_farm_02_2 = mBGAni_farm_02_2.GetComponent<exSpriteAnimation>();
        aniBG_farm_02_3 = mBGAni_farm_02_3.GetComponent<exSpriteAnimation>();
        aniBG_farm_03_1 = mBGAni_farm_03_1.GetComponent<exSpriteAnimation>();
        aniBG_farm_03_2 = mBGAni_farm_03_2.GetComponent<exSpriteAnimation>();
        aniBG_farm_03_3 = mBGAni_farm_03_3.GetComponent<exSpriteAnimation>();
        aniBG_farm_04_1 = mBGAni_farm_04_1.GetComponent<exSpriteAnimation>();
        aniBG_farm_04_2 = mBGAni_farm_04_2.GetComponent<exSpriteAnimation>();
        aniBG_farm_04_3 = mBGAni_farm_04_3.GetComponent<exSpriteAnimation>();
        
        spBG_farm_01_1 = mBG_farm_01_1.GetComponent<exSprite>();
        spBG_farm_01_2 = mBG_farm_01_2.GetComponent<exSprite>();
        spBG_farm_02 = mBG_farm_02.GetComponent<exSprite>();
        spBG_farm_03_1 = mBG_farm_03_1.GetComponent<exSprite>();
        spBG_farm_03_2 = mBG_farm_03_2.GetComponent<exSprite>();
        spBG_farm_04 = mBG_farm_04.GetComponent<exSprite>();
        spBG_farm_05_1 = mBG_farm_05_1.GetComponent<exSprite>();
        spBG_farm_05_2 = mBG_farm_05_2.GetComponent<exSprite>();
        spBG_farm_05_3 = mBG_farm_05_3.GetComponent<exSprite>();
        spBG_farm_05_4 = mBG_farm_05_4.GetComponent<exSprite>();
        spBG_farm_06_1 = mBG_farm_06_1.GetComponent<exSprite>();
        spBG_farm_06_2 = mBG_farm_06_2.GetComponent<exSprite>();
        spBG_farm_07 = mBG_farm_07.GetComponent<exSprite>();
        spBG_farm_08_1 = mBG_farm_08_1.GetComponent<exSprite>();
        spBG_farm_08_2 = mBG_farm_08_2.GetComponent<exSprite>();
        
        // The button's SpeedControl gets this scene object as its Target.
        mSpeed = PPUtil.AddPrefabsObject(Resources.Load("Work/SpeedButton") as GameObject, gameObject.transform, new Vector3(0.0f, 0.0f, 0.0f), new Vector3(1.0f, 1.0f, 1.0f));
        mSpeed.GetComponent<SpeedControl>().Target = gameObject;
        
        // Started by name, so the coroutine can also be stopped by the name LoadBG.
        StartCoroutine("LoadBG");
    }

    /// <summary>
    /// Downloads the background bundle, waits for it, then instantiates its main asset as the
    /// full-screen UISprite background.
    /// </summary>
    IEnumerator LoadBG(){
        string path = PPUtil.GetAssetBundlePath("Work/FarmScene/Farm_BG");
        _bundleHandleBG = BundleLoader.Instance.Download(path);
		
		// Polls once per frame until the handle leaves the InProgress state; the code after the
		// loop runs for any end state.
		while(_bundleHandleBG.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		
		// Placed at (0, 160, 0) and scaled to 640 by 960, so one unit of the prefab covers the
		// whole background area.
		mBG = PPUtil.AddPrefabsObject(_bundleHandleBG.asset.mainAsset as GameObject, gameObject.transform, new Vector3(0.0f, 160.0f, 0.0f), new Vector3(640.0f, 960.0f, 1.0f));
        spBG = mBG.GetComponent<UISprite>();
        // An empty name keeps the sprite set in the prefab.
        if (bgSpriteName != string.Empty) {
			spBG.spriteName = bgSpriteName;
		}
    }

	/// <summary>
	/// Starts a task by hand from the test selector, passing isFirstTime so either the intro path
	/// or the direct animation path can be exercised.
	/// </summary>
	private void Test(){
		if(test == 10) {
			doWatering(isFirstTime);
		}
		
		if(test == 20) {
			doMilking(isFirstTime);
		}
		
		if(test == 30) {
			doHarvest(isFirstTime);
		}
	}

    void initWithOwner(){
        
    }
    
    /// <summary>
    /// Hides the actor by moving it to the parking position; its loaded clip stays on the animator.
    /// </summary>
    private void removeFarmObject() {
        posParking.Set(1000.0f, 1000.0f, 0.0f);
        aniActor.transform.localPosition = posParking;
    }
    
    /// <summary>
    /// Talk callback for the intro: if SLMgr.CloseMessage returns false, nothing happens and the
    /// task does not start. Otherwise the task bundle is loaded. The do* methods also call this
    /// directly when the first talk is skipped.
    /// </summary>
    void firstTimeCallback() {
        if(SLMgr.CloseMessage() == false) {
            return;
        }
        
        StartCoroutine("LoadBundle");
    }
    
    /// <summary>
    /// Maps the task code to its bundle, downloads it, waits for both this download and the
    /// background download, then continues the task through firstTimeCallback2.
    /// </summary>
    IEnumerator LoadBundle(){
		string assetBundleName = string.Empty;
		
		// 15 loads the watering bundle, 16 the milking bundle and 17 the harvest bundle. Any other
		// code leaves the name empty before the path lookup.
		switch (lastScheduleItemIndex) {
			case 15 : 
				assetBundleName = "Work/FarmScene/01_Water";
				break;
			case 16 : 
				assetBundleName = "Work/FarmScene/02_Milk";
				break;
			case 17 : 
				assetBundleName = "Work/FarmScene/03_Harvest";
				break;
		}
		assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
		_bundleHandleAni = BundleLoader.Instance.Download(assetBundleName);
		
		// Also waits on the background handle, so the actor never starts before the background is
		// ready; this needs LoadBG to have assigned _bundleHandleBG first.
		while(_bundleHandleAni.state == BundleDownloadState.InProgress || _bundleHandleBG.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		
		// Applied again here because the background may have finished after LoadBG's own check.
		if (bgSpriteName != string.Empty) {
			spBG.spriteName = bgSpriteName;
		}
		
		// Continues the same task with firstTime false, which plays the actor animations.
		firstTimeCallback2();
	}
    
    /// <summary>
    /// Re-enters the task method matching lastScheduleItemIndex with firstTime false; for codes
    /// other than 15, 16 and 17 nothing runs.
    /// </summary>
    void firstTimeCallback2() {
        switch (lastScheduleItemIndex) {
            case 15 :
                doWatering(false);
                break;
                
            case 16 :
                doMilking(false);
                break;
                
            case 17 :
                doHarvest(false);
                break;
        }
    }
    
    /// <summary>
    /// Lays out the watering scenery: three static sprites at fixed positions, then eleven animated
    /// sprites in rows that start their default clip. The z values from -60 to -92 set which sprite
    /// draws over another.
    /// </summary>
    void wateringBGAniCallback() {
        posTemp.Set(0.0f, -235.0f, -80.0f);
		spBG_farm_01_1.transform.localPosition = posTemp;
		posTemp.Set(0.0f, -142.0f, -60.0f);
		spBG_farm_01_2.transform.localPosition = posTemp;
		posTemp.Set(0.0f, -267.0f, -92.0f);
		spBG_farm_02.transform.localPosition = posTemp;

		// The animated copies are spaced along rows, for example the 02 copies at x -321, -221 and
		// -121 and the 03 copies at x 240, 127 and 4.
		posTemp.Set(251.0f, -191.0f, -90.0f);
		aniBG_farm_01_1.transform.localPosition = posTemp;
        // The speed is set after PlayDefault because GetCurrentAnimation returns the state of the
        // clip that has just started.
        aniBG_farm_01_1.PlayDefault();
        aniBG_farm_01_1.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(110.0f, -191.0f, -90.0f);
		aniBG_farm_01_2.transform.localPosition = posTemp;
        aniBG_farm_01_2.PlayDefault();
        aniBG_farm_01_2.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(-321.0f, -81.0f, -70.0f);
		aniBG_farm_02_1.transform.localPosition = posTemp;
        aniBG_farm_02_1.PlayDefault();
        aniBG_farm_02_1.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(-221.0f, -81.0f, -70.0f);
		aniBG_farm_02_2.transform.localPosition = posTemp;
        aniBG_farm_02_2.PlayDefault();
        aniBG_farm_02_2.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(-121, -81.0f, -70.0f);
        aniBG_farm_02_3.transform.localPosition = posTemp;
        aniBG_farm_02_3.PlayDefault();
        aniBG_farm_02_3.GetCurrentAnimation().speed = game.aniSpeed;

        posTemp.Set(240.0f, -16.0f, -70.0f);
		aniBG_farm_03_1.transform.localPosition = posTemp;
        aniBG_farm_03_1.PlayDefault();
        aniBG_farm_03_1.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(127.0f, -16.0f, -70.0f);
		aniBG_farm_03_2.transform.localPosition = posTemp;
        aniBG_farm_03_2.PlayDefault();
        aniBG_farm_03_2.GetCurrentAnimation().speed = game.aniSpeed;
        posTemp.Set(4.0f, -16.0f, -70.0f);
		aniBG_farm_03_3.transform.localPosition = posTemp;
        aniBG_farm_03_3.PlayDefault();
        aniBG_farm_03_3.GetCurrentAnimation().speed = game.aniSpeed;

		posTemp.Set(-280.0f, -200.0f, -90.0f);
		aniBG_farm_04_1.transform.localPosition = posTemp;
		aniBG_farm_04_1.PlayDefault();
		aniBG_farm_04_1.GetCurrentAnimation().speed = game.aniSpeed;
		posTemp.Set(-165.0f, -200.0f, -90.0f);
		aniBG_farm_04_2.transform.localPosition = posTemp;
		aniBG_farm_04_2.PlayDefault();
		aniBG_farm_04_2.GetCurrentAnimation().speed = game.aniSpeed;
		posTemp.Set(-50.0f, -200.0f, -90.0f);
		aniBG_farm_04_3.transform.localPosition = posTemp;
		aniBG_farm_04_3.PlayDefault();
		aniBG_farm_04_3.GetCurrentAnimation().speed = game.aniSpeed;
    }

    /// <summary>
    /// Removes the previous actor clip from aniActor so only the next loaded clip remains, then
    /// asks for a memory cleanup.
    /// </summary>
    void clearAnimation() {
		// The Unity object truth test is false both for null and for a destroyed clip, so a first
		// call with nothing loaded is skipped.
		if (currentActorClip) {
            aniActor.RemoveAnimation(currentActorClip);
		}
        
		PPUtil.TryMemoryClear();
	}
    
    /// <summary>
    /// Same cleanup as clearAnimation, for the two prop animators.
    /// </summary>
    void clearBGAnimation() {
		if (currentObject_1) {
            aniObject_1.RemoveAnimation(currentObject_1);
		}
        
        if (currentObject_2) {
            aniObject_2.RemoveAnimation(currentObject_2);
		}
        
		PPUtil.TryMemoryClear();
	}
	
    /// <summary>
    /// Swaps the actor clip for one loaded by name from the task bundle, sets its speed to
    /// game.aniSpeed and resets the speed button; it needs LoadBundle to have completed.
    /// </summary>
    void loadWaterResource(string actorSpriteName) {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();
        
        // An empty name only clears the old clip and loads nothing.
        if (actorSpriteName != string.Empty) {
            currentActorClip = _bundleHandleAni.asset.Load(actorSpriteName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }
    }
    
    /// <summary>
    /// Same steps as loadWaterResource, used by the milking steps.
    /// </summary>
    void loadMilkResource(string actorSpriteName) {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();
        
        if (actorSpriteName != string.Empty) {
            currentActorClip = _bundleHandleAni.asset.Load(actorSpriteName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }
    }
    
    /// <summary>
    /// Loads one prop clip from Resources under Work/FarmScene/BG, adds it to both prop animators
    /// and starts obj_farm_05 on each, with the second copy mirrored.
    /// </summary>
    void loadMilkBGResource(string objectSpriteName) {
        clearBGAnimation();
        
        if (objectSpriteName != string.Empty) {
            // With objectSpriteName obj_farm_05 the path becomes Work/FarmScene/BG/obj_farm_05,
            // assuming PPUtil.NS fills {0} with the argument.
            string name = PPUtil.NS("Work/FarmScene/BG/{0}", objectSpriteName);
            currentObject_1 = Resources.Load(name) as exSpriteAnimClip;
            currentObject_1.speed = game.aniSpeed;
            aniObject_1.AddAnimation(currentObject_1);
            
            // Both animators load from the same path, and the speed set on the clip asset is
            // game.aniSpeed in both cases.
            currentObject_2 = Resources.Load(name) as exSpriteAnimClip;
            currentObject_2.speed = game.aniSpeed;
            aniObject_2.AddAnimation(currentObject_2);
            
            // These two positions match the ones milkingBGAniCallback sets, so calling that method
            // afterwards keeps the props where they are.
            posObject.Set(-108.0f, 110.0f, -20.0f);
            aniObject_1.transform.localPosition = posObject;
            aniObject_1.Play("obj_farm_05");
            aniObject_1.GetCurrentAnimation().speed = game.aniSpeed;
            posObject.Set(-312.0f, -146.0f, -100.0f);
            aniObject_2.transform.localPosition = posObject;
            aniObject_2.transform.localScale = new Vector3(-1, 1, 1);
            aniObject_2.Play("obj_farm_05");
            aniObject_2.GetCurrentAnimation().speed = game.aniSpeed;
        }
    }

    /// <summary>
    /// Same steps as loadWaterResource, used by the harvest steps.
    /// </summary>
    void loadHarvestResource(string actorSpriteName) {
        clearAnimation();
        mSpeed.GetComponent<SpeedControl>().Init();

        if (actorSpriteName != string.Empty) {
            currentActorClip = _bundleHandleAni.asset.Load(actorSpriteName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
            currentActorClip.speed = game.aniSpeed;
            aniActor.AddAnimation(currentActorClip);
        }
    }
    
    /// <summary>
    /// Starts or continues the watering task. With firstTime true it lays out the scenery and shows
    /// the intro; otherwise it places the actor at random and plays the first watering clip unless
    /// the schedule check takes over.
    /// </summary>
    public void doWatering(bool firstTime){
        // Set before anything else because the dialogs, LoadBundle and the later callbacks read it
        // to know which task is running.
        lastScheduleItemIndex = 15;
        game.UpdateDateUIWithScene(gameObject);
        
        if (firstTime) {
            wateringBGAniCallback();
            // When the shared skip flag is set, it is cleared and the intro talk is skipped;
            // firstTimeCallback still needs CloseMessage to return true to go on.
            if (MainGameData.Instance.isSkipScheduleFirstTalk) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
            
            // The info panel closes through closeCallback, while the talk's callback
            // firstTimeCallback loads the bundle and starts the task.
            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("농장주", string.Empty), PPUtil.NSLocalizedString("물주기는 혼을 실어야해! 그래야 작물들이 그 혼의 힘으로 잘 자란다고~", "농장주"), 23, "firstTimeCallback");
        } else {
            // Three random picks choose x (115 or -115), the y and z pair (-16, -75 or -104, -95)
            // and the mirroring. Only results 0 and 1 are handled, and any other result keeps the
            // previous value.
            switch (PPUtil.GetRandom(0, 2)) {
				case 0 : 
				    posActor.x = 115.0f;
				    break;
				case 1 : 
				    posActor.x = -115.0f;
				    break;
			}
			
            switch (PPUtil.GetRandom(0, 2)) {
				case 0 : 
				    posActor.y = -16.0f;
                    posActor.z = -75.0f;
                    break;
                case 1 : 
				    posActor.y = -104.0f;
                    posActor.z = -95.0f;
				    break;
			}
            
            switch (PPUtil.GetRandom(0, 2)) {
				case 0 : 
                    break;
                case 1 : 
                    // Mirrors the actor horizontally; result 0 leaves whatever scale the actor
                    // already has.
                    aniActor.transform.localScale = new Vector3(-1, 1, 1);
				    break;
			}
            
            // The animation runs only when CheckScheduleCondition returns false. It receives
            // farmSuccCallback by name, and when it returns true this method plays nothing.
            if (game.CheckScheduleCondition(gameObject, SLMgr, "farmSuccCallback", gameObject) == false) {
                loadWaterResource("actor_farm_00");
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_farm_00");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                Debug.Log("1 pos(" + posActor.x + "," + posActor.y + "," + posActor.z + ")");
                Debug.Log("2 pos(" + aniActor.transform.localPosition.x + "," + aniActor.transform.localPosition.y + "," + aniActor.transform.localPosition.z + ")");
                // The delay is the clip length divided by the speed factor, so a 2.0-second clip
                // at aniSpeed 2 calls wateringCallback after 1.0 second; an aniSpeed of zero would
                // make the delay infinite.
                float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, waitTime, "wateringCallback");
            }
        }
    }
    
    /// <summary>
    /// Second watering step: plays actor_farm_01 at the current actor position and then moves on to
    /// farmCompleteCallback after one clip length.
    /// </summary>
    void wateringCallback() {
        loadWaterResource("actor_farm_01");
        aniActor.Play("actor_farm_01");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmCompleteCallback");
    }
    
    /// <summary>
    /// Lays out the milking scenery: two 06 sprites, the second mirrored, the shared 02 ground
    /// sprite and both prop animators, the second also mirrored.
    /// </summary>
    void milkingBGAniCallback() {
        posTemp.Set(45.0f, 3.0f, -10.0f);
        spBG_farm_06_1.transform.localPosition = posTemp;
        posTemp.Set(-454.0f, -262.0f, -85.0f);
        spBG_farm_06_2.transform.localPosition = posTemp;
        spBG_farm_06_2.transform.localScale = new Vector3(-1, 1, 1);

        posTemp.Set(0.0f, -262.0f, -90.0f);
		spBG_farm_02.transform.localPosition = posTemp;
		
        posObject.Set(-108.0f, 110.0f, -20.0f);
        aniObject_1.transform.localPosition = posObject;
        posObject.Set(-312.0f, -146.0f, -100.0f);
        aniObject_2.transform.localPosition = posObject;
        aniObject_2.transform.localScale = new Vector3(-1, 1, 1);
    }
    
    /// <summary>
    /// Starts or continues the milking task with the same intro and skip rules as doWatering, but
    /// it places the actor at a fixed spot.
    /// </summary>
    public void doMilking(bool firstTime){
        lastScheduleItemIndex = 16;
        game.UpdateDateUIWithScene(gameObject);
        
        if (firstTime) {
            // The prop clips are loaded only on the intro path; the later call with firstTime
            // false reuses the props already playing.
            loadMilkBGResource("obj_farm_05");
            milkingBGAniCallback();
            posTemp.Set(54.0f, -80.0f, -15.0f);
            spBG_farm_07.transform.localPosition = posTemp;
            if (MainGameData.Instance.isSkipScheduleFirstTalk) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
            
            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("농장주", string.Empty), PPUtil.NSLocalizedString("착유는 쉬운 작업이야. 하지만 옮기는 작업은 섬세한 움직임이 필요하지. 잘 부탁해.", "농장주"), 23, "firstTimeCallback");
        } else {
            milkingBGAniCallback();

            if (game.CheckScheduleCondition(gameObject, SLMgr, "farmSuccCallback", gameObject) == false) {
                loadMilkResource("actor_farm_09");
                // Hides the 07 sprite while the first milking clip plays; milkingCallback puts it
                // back at (54, -80, -15), the same spot the intro uses.
                posParking.Set(1000.0f, 1000.0f, 0.0f);
                spBG_farm_07.transform.localPosition = posParking;
                posActor.Set(102.0f, -13.0f, -30.0f);
                aniActor.transform.localPosition = posActor;
                aniActor.Play("actor_farm_09");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, waitTime, "milkingCallback");
            }
        }
    }

    /// <summary>
    /// Second milking step: brings back the 07 sprite, plays actor_farm_10 and then calls
    /// farmCompleteCallback after one clip length.
    /// </summary>
    void milkingCallback() {
        loadMilkResource("actor_farm_10");
        posTemp.Set(54.0f, -80.0f, -15.0f);
        spBG_farm_07.transform.localPosition = posTemp;
        aniActor.Play("actor_farm_10");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmCompleteCallback");
    }
    
    /// <summary>
    /// Starts or continues the harvest task, with the same intro and skip rules as doWatering; the
    /// first harvest clip plays unmirrored at (-161, 152, -30).
    /// </summary>
    public void doHarvest(bool firstTime){
        lastScheduleItemIndex = 17;
        game.UpdateDateUIWithScene(gameObject);
        
        if (firstTime) {
            harvestBG();
			if (MainGameData.Instance.isSkipScheduleFirstTalk) {
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("농장주", string.Empty), PPUtil.NSLocalizedString("수확은 농장일의 꽃이야! 벌레먹은것 구분을 잘 해서 담으라고!", "농장주"), 23, "firstTimeCallback");
        } else {
			harvestBG();

            if (game.CheckScheduleCondition(gameObject, SLMgr, "farmSuccCallback", gameObject) == false) {
                loadHarvestResource("actor_farm_04");
                posActor.Set(-161.0f, 152.0f, -30.0f);
                aniActor.transform.localPosition = posActor;
                // The scale is reset to 1 because harvestCallback and the watering path can leave
                // the actor mirrored.
                aniActor.transform.localScale = new Vector3(1, 1, 1);
                aniActor.Play("actor_farm_04");
                aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                PPUtil.TimeIntervalCallback(gameObject, waitTime, "harvestCallback");
            }
        }
    }
    
    /// <summary>
    /// Moves the harvest scenery into view; it is called on both the intro path and the animation
    /// path, so repeating it has no further effect.
    /// </summary>
    void harvestBG() {
        posTemp.Set(0.0f, -267.0f, -90.0f);
		spBG_farm_02.transform.localPosition = posTemp;
		
		posTemp.Set(200.0f, 117.0f, -10.0f);
		spBG_farm_03_1.transform.localPosition = posTemp;
		posTemp.Set(-200.0f, 250.0f, -10.0f);
		spBG_farm_03_2.transform.localPosition = posTemp;
		
		posTemp.Set(-14.0f, -143.0f, -25.0f);
		spBG_farm_04.transform.localPosition = posTemp;
		
		posTemp.Set(134.0f, -167.0f, -20.0f);
		spBG_farm_08_1.transform.localPosition = posTemp;
		posTemp.Set(-160.0f, -57.0f, -20.0f);
		spBG_farm_08_2.transform.localPosition = posTemp;
		
		posTemp.Set(-75.0f, 303.0f, -30.0f);
		spBG_farm_05_1.transform.localPosition = posTemp;
		posTemp.Set(60.0f, 303.0f, -30.0f);
		spBG_farm_05_2.transform.localPosition = posTemp;
		posTemp.Set(312.0f, 288.0f, -30.0f);
		spBG_farm_05_3.transform.localPosition = posTemp;
		posTemp.Set(220.0f, 81.0f, -30.0f);
		spBG_farm_05_4.transform.localPosition = posTemp;
	}
    
    /// <summary>
    /// Replays actor_farm_04 mirrored at a second spot (133, 42, -30) and then calls
    /// farmCompleteCallback after one clip length.
    /// </summary>
    void harvestCallback() {
		loadHarvestResource("actor_farm_04");
		posActor.Set(133.0f, 42.0f, -30.0f);
        aniActor.transform.localPosition = posActor;
        aniActor.transform.localScale = new Vector3(-1, 1, 1);
        aniActor.Play("actor_farm_04");
        aniActor.GetCurrentAnimation().speed = game.aniSpeed;
        float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmCompleteCallback");
	}

    /// <summary>
    /// Ends the current day's task. game.IsScheduleSucc picks a success or failure clip for the
    /// task code and marks the result on the scene; then the ability and schedule results are
    /// recorded.
    /// </summary>
    void farmCompleteCallback() {
		Debug.Log("farming Complete!!!!");
		if (game.IsScheduleSucc()) {
            // The starting value is replaced in every handled case; for a task code other than 15,
            // 16 or 17 no clip plays and no timer is set, but the results below are still
            // recorded.
            float waitTime = game.aniSpeed;
			
			// Watering and milking show the success mark at once and go straight to
			// farmSuccCallback; harvest first plays actor_farm_05 and shows its mark in
			// harvestSuccCallback.
			switch (lastScheduleItemIndex) {
				case 15 : 
                    loadWaterResource("actor_farm_02");
					aniActor.Play("actor_farm_02");
					aniActor.GetCurrentAnimation().speed = game.aniSpeed;
					game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        			PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
					break;
				case 17 : 
                    loadHarvestResource("actor_farm_05");
                    posActor.Set(103.0f, -79.0f, -30.0f);
                    aniActor.transform.localPosition = posActor;
                    aniActor.transform.localScale = new Vector3(1, 1, 1);
                    aniActor.Play("actor_farm_05");
                    aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                    PPUtil.TimeIntervalCallback(gameObject, waitTime, "harvestSuccCallback");
					break;
				case 16 : 
                    loadMilkResource("actor_farm_11");
					aniActor.Play("actor_farm_11");
					aniActor.GetCurrentAnimation().speed = game.aniSpeed;
					game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        			PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
					break;
			}
			
			// Recorded at once, while the result animation and timer scheduled above are still
			// running.
			game.UpdateScheduleResultAbility("SUCC", gameObject);
		} else {
            float waitTime = game.aniSpeed;
			
			switch (lastScheduleItemIndex) {
				case 15 : 
                    loadWaterResource("actor_farm_03");
					aniActor.Play("actor_farm_03");
					aniActor.GetCurrentAnimation().speed = game.aniSpeed;
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        			PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
					break;
				case 17 : 
                    loadHarvestResource("actor_farm_07");
                    posActor.Set(103.0f, -79.0f, -30.0f);
                    aniActor.transform.localPosition = posActor;
                    aniActor.transform.localScale = new Vector3(1, 1, 1);
                    aniActor.Play("actor_farm_07");
                    aniActor.GetCurrentAnimation().speed = game.aniSpeed;
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
                    PPUtil.TimeIntervalCallback(gameObject, waitTime, "harvestFailCallback");
					break;
				case 16 : 
                    loadMilkResource("actor_farm_12");
                    posActor.Set(0.0f, -13.0f, -30.0f);
                    aniActor.transform.localPosition = posActor;
					aniActor.Play("actor_farm_12");
					aniActor.GetCurrentAnimation().speed = game.aniSpeed;
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
                    waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
        			PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
					break;
			}
			
			game.UpdateScheduleResultAbility("FAIL", gameObject);
		}
		
		// Runs on both branches after the ability update.
		game.UpdateScheduleResultWithScene(gameObject);
    }
    
    /// <summary>
    /// Plays the looping harvest success clip, shows the success mark and then calls
    /// farmSuccCallback after one loop length.
    /// </summary>
    void harvestSuccCallback(){
		loadHarvestResource("actor_farm_06");
		aniActor.Play("actor_farm_06");
		// Loop mode keeps the actor moving until farmSuccCallback hides it, since the timer fires
		// after just one clip length.
		aniActor.GetCurrentAnimation().wrapMode = WrapMode.Loop;
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;
		game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
        float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
	}

    /// <summary>
    /// Harvest counterpart of the failure result: plays actor_farm_08, shows the failure mark and
    /// then calls farmSuccCallback.
    /// </summary>
    void harvestFailCallback() {
		loadHarvestResource("actor_farm_08");
		aniActor.Play("actor_farm_08");
		aniActor.GetCurrentAnimation().speed = game.aniSpeed;
		game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
        float waitTime = aniActor.GetCurrentAnimation().length / game.aniSpeed;
		PPUtil.TimeIntervalCallback(gameObject, waitTime, "farmSuccCallback");
	}
	
	/// <summary>
	/// Talk callback after the final result message. If CloseMessage returns false nothing happens;
	/// otherwise the mastery dialogs may be queued and then the day report is shown.
	/// </summary>
	void scheduleCompleteCallback() {
        if (SLMgr.CloseMessage() == false) {
            return;
        }
        
        // When the mastery upgrades, an info panel, a talk and a message are shown; the message's
        // callback levelupCloseCallback applies the stat increase that the message text announces.
        if (game.IsUpgradeMasterly()) {
            SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, true, "closeCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("농장주", string.Empty), PPUtil.NSLocalizedString("그동안 열심히 한것 같아서 다음부터는 급료를 좀 더 올려줄게.", "농장주"), 23, "closeCallback");
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성이 5 상승했습니다.", string.Empty), "levelupCloseCallback");
        }
        
        // Called whether or not the mastery branch ran; the report's callback
        // scheduleComplete2Callback advances the schedule.
        game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
    }
    
    /// <summary>
    /// Adds 5 to eStat.aMartialArtsAssessment only after CloseMessage returns true, so the increase
    /// takes effect when the player closes the level-up message.
    /// </summary>
    void levelupCloseCallback() {
		if (SLMgr.CloseMessage() == false) {
            return;
        }
        
		game.SetAbilityWithType(eStat.aMartialArtsAssessment, 5);
	}
	
	/// <summary>
	/// Closes the current message and ignores the result, unlike the other callbacks, which stop
	/// when CloseMessage returns false.
	/// </summary>
	void closeCallback() {
        SLMgr.CloseMessage();
    }
    
    /// <summary>
    /// Moves the schedule on to its next entry once the day report is closed.
    /// </summary>
    void scheduleComplete2Callback() {
        if (SLMgr.CloseMessage() == false) {
            return;
        }
        
        game.RunSchedule();
    }

    /// <summary>
    /// Common end of each day's task, reached from the result timers and named as the callback
    /// passed to CheckScheduleCondition. It closes the condition message, hides the actor, and
    /// either ends the schedule with a talk or runs the next day.
    /// </summary>
    void farmSuccCallback() {
		game.CloseScheduleConditionMessage(SLMgr);
		removeFarmObject();
		
		// When the schedule is complete, the farm owner's closing line depends on the count of
		// successful days; otherwise game.RunSchedule starts the next day.
		if (game.IsScheduleComplete()) {
			string str = null;
            // Three cases: every day succeeded, no day succeeded, or some did, where the count,
            // for example 3, is passed into the localized template through PPUtil.NS.
            if (game.IsAllSuccSchedule(gameObject)) {
                str = PPUtil.NSLocalizedString("정말 열심히 일했구나. 고마워서 보너스를 좀 더 넣었어.", "농장주");
            } else if (game.GetSuccScheduleCount() <= 0) {
                str = PPUtil.NSLocalizedString("제대로 일해줘. 하나도 도움이 안됐어.", "농장주");
            } else {
                str = PPUtil.NS(PPUtil.NSLocalizedString("수고했어 {00}일만 제대로 일했네. 다음에는 좀 더 열심히 해줘.", "농장주"), game.GetSuccScheduleCount());
            }
            
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("농장주", string.Empty), str, 23, "scheduleCompleteCallback");
		} else {
			game.RunSchedule();
		}
	}

	/// <summary>
	/// Only writes a log line for the speed click; the speed change itself is not handled in this
	/// method.
	/// </summary>
	void OnClickSpeed() {
		Debug.Log("FarmScene OnClickSpeed()");
	}
}
