/*
 * Drives one equipped pet sprite (a mouse or a cat) around a room in an endless loop: it picks a
 * random action, fetches that action's animation clip from an asset bundle, plays it, and moves
 * the pet with iTween, whose completion calls DoPetAction again. Awake fills per-surface height
 * and X-range tables from equipped furniture, then Reload places the pet and starts the loop.
 * LoadPetAnimation only starts the download; Update runs RunPetAnimation once the bundle succeeds.
 * Touch calls stop the loop, drag the pet and choose the surface under it; on release, Update
 * drops the pet onto that surface and restarts the loop.
 */
using UnityEngine;

public class Pet_Control : MonoBehaviour
{
    // x,y is from logic design. no modify it.
    private const int PET_LOCATION_X_DEFAULT = 0; // 실제 coord_x 값은 PET_LOCATION_X_DEFAULT + @@@
    private const int PET_LOCATION_Y_DEFAULT = -220; // 실제 coord_y 값은 PET_LOCATION_Y_DEFAULT + @@@

    /// <summary>
    /// Drag limits in scene units: DoPetTouchMove clamps X to -430..430 and Y to no less than -350,
    /// with no upper Y limit. The X limits are also the floor's walking range.
    /// </summary>
    private const int PET_LOCATION_X_MIN = -430;
    private const int PET_LOCATION_X_MAX = 430;
    private const int PET_LOCATION_Y_MIN = -350;

    // 펫 등장과 위치 선정에 관련된 변수.
    const int PET_ON__WINDOW = 0;
    const int PET_ON__ACTOR = 1;
    const int PET_ON__BED = 2;
    const int PET_ON__SOFA = 3;
    const int PET_ON__TABLE = 4;
    const int PET_ON__FLOOR = 5;
    /// <summary>
    /// PET_ON__END is the table size. The indexes also set the scan order in DoPetTouchMove, so a
    /// lower index wins when two surfaces match.
    /// </summary>
    const int PET_ON__END = 6;
	
    /// <summary>
    /// NORMAL lets the action loop run, TOUCH_BEGIN marks a drag with tweens stopped, and TOUCH_END
    /// makes Update drop the pet until it lands.
    /// </summary>
    const int PET_STATUS__NORMAL = 0;
    const int PET_STATUS__TOUCH_BEGIN = 1;
    const int PET_STATUS__TOUCH_END = 2;

    /// <summary>
    /// These statics are shared by every Pet_Control instance. g_petLocationY and the X min/max
    /// hold the current surface's values, copied from the tables below whenever g_petOn changes.
    /// </summary>
    static int g_petStatus = PET_STATUS__NORMAL;
    static int g_petOn = PET_ON__FLOOR;
    static int g_petOnPrev = PET_ON__FLOOR;
    static int g_petLocationY = PET_LOCATION_Y_MIN;
    static int g_petLocationX_Min = PET_LOCATION_X_MIN;
    static int g_petLocationX_Max = PET_LOCATION_X_MAX;
    /// <summary>
    /// Per-surface tables indexed by PET_ON__*. Only the floor entry starts in scene units (Y -220,
    /// X -430..430); entries 0 to 4 are rewritten and converted in SetLocationInfoForPetAction.
    /// readonly fixes only the array reference, not its contents.
    /// </summary>
    static readonly int[] g_arrLocY = new int[] { -1, -1, -1, -1, -1, PET_LOCATION_Y_DEFAULT };
    static readonly int[] g_arrLocXMin = new int[] { -1, -1, -1, -1, -1, PET_LOCATION_X_MIN };
    static readonly int[] g_arrLocXMax = new int[] { -1, -1, -1, -1, -1, PET_LOCATION_X_MAX };
    // window랑 actor의 100 x (1.5-1.1)는 DefaultScene.cs에서의 animator 변수로 다룬다.
	
	static int g_petDirBackup = 0; // 펫 좌우방향 뒤집어져 있던 상태 백업


    Transform mPetTrans;

    MainGameData game;
    PPActor actor;


    public GameObject goRoot;
    private DefaultScene _defaultSceneScript;
	private exSprite mExSpriteScript;
    private exSpriteAnimation mExSpriteAnimationScript;
    private exSpriteAnimClip mExSpriteAnimClip_Current;
	private int _petItemIndex;

    public bool _enableGameAniSpeed; //게임의 AniSpeed영향을 적용시키는 옵션
    private ePET_INDEX _petIndex;
    private ePET_TYPE _petType;

    public GameObject _saoPet;
    private GameObject _petShadowSprite;

    private ePET_ACTION _petActionType;

    /// <summary>
    /// Target of the current move. DoPetAction only chooses a new action when the pet sits exactly
    /// on it in X and Y.
    /// </summary>
    private Vector3 _petNextPosition;
    /// <summary>
    /// Copied once in Awake, so later moves of the actor panel are not seen by SetPetNextPosition
    /// or by the cat's final sprint leg.
    /// </summary>
    private Vector3 _actorPosition;

    /// <summary>
    /// Remaining legs of a cat's full sprint. While it is above zero, DoPetAction forces RUN and
    /// RunPetAnimation doubles the speed.
    /// </summary>
    private int _petFullRunningCount;

    private string _bundleFileName = string.Empty;

    /// <summary>
    /// _bundleHandle belongs to _bundleFileName. The previous handle is parked in
    /// _bundleHandleForRelease and only released on the next name change, so the clip taken from it
    /// can keep playing until RunPetAnimation swaps it out.
    /// </summary>
    private BundleDownloadHandle _bundleHandle = null;
    //지역변수에서는 dispose이슈가 발생
    private BundleDownloadHandle _bundleHandleForRelease = null;
    /// <summary>
    /// Set by LoadPetAnimation and cleared by Update when the download succeeds and RunPetAnimation
    /// runs.
    /// </summary>
    private bool _isBundleLoading = false;
    /// <summary>
    /// Pending animation parameters handed from LoadPetAnimation to RunPetAnimation, which runs on
    /// a later frame from Update.
    /// </summary>
    static int g_tempPetActionIndex = 0;
    static int g_tempMaxFrame = 0;
    static int g_tempPetAniFramePerSec = 0;
    static int g_tempRepeatCount = 0;

    /// <summary>
    /// Per-frame fall distance while dropping; reset to 1 on release and grown by 1 each frame in
    /// Update.
    /// </summary>
    static float dropSpeed = 1;

    // Use this for initialization
    void Awake()
    {
        mPetTrans = _saoPet.transform;
        game = MainGameData.Instance;
        actor = game.actor;

        _defaultSceneScript = goRoot.GetComponent<DefaultScene>();
        _actorPosition = new Vector3(_defaultSceneScript.panelActor.transform.localPosition.x,
                                     _defaultSceneScript.panelActor.transform.localPosition.y,
                                     _defaultSceneScript.panelActor.transform.localPosition.z);
		
		mExSpriteScript = _saoPet.GetComponent<exSprite>();
		mExSpriteScript.renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
        mExSpriteAnimationScript = _saoPet.GetComponent<exSpriteAnimation>();
        mExSpriteAnimClip_Current = null; //유니티가 초기화를 시켜주긴 하지만.. 그래도 코딩은 깔끔하게
		
		// Fill the surface tables before Reload, which reads the floor entry and starts the action
		// loop.
		SetLocationInfoForPetAction();
		
		//애니메이션 력 설정
        iTween.Init(this.gameObject);
		
        Reload();
    }

    /// <summary>
    /// Removes the clip from the animation component before the next one is added, so only one pet
    /// clip stays registered. When no clip is loaded, only the memory clear runs.
    /// </summary>
    void ClearAnimation()
    {
        if (mExSpriteAnimClip_Current != null)
        {
            mExSpriteAnimationScript.Stop();
            mExSpriteAnimationScript.RemoveAnimation(mExSpriteAnimClip_Current);
            mExSpriteAnimClip_Current = null;
        }
        PPUtil.TryMemoryClear();
    }

    /// <summary>
    /// Rebuilds the pet from the equipped item. With none, it disables the collider and stops;
    /// otherwise it picks type and look, puts the pet on the floor, recreates the shadow and starts
    /// the action loop.
    /// </summary>
    public void Reload()
    {
        ClearAnimation();

        //아래부터는 펫이 바뀌로는 경우에만 호출되어야 한다.
        CGameItem gameItem = actor.GetEquipedPetItem();
        if (gameItem == null)
        {
            // -1 makes Update return at once, so no bundle polling or shadow access happens. A
            // shadow from an earlier Reload, if any, is left in place.
            _petItemIndex = -1;
            _saoPet.collider.enabled = false;
            return; //펫 격납상태. 
        }
        _saoPet.collider.enabled = true;

        _petItemIndex = gameItem.itemIndex;
        // A new pet always starts on the floor, whatever surface the previous one was on.
        g_petOn = PET_ON__FLOOR;
        g_petLocationY = g_arrLocY[PET_ON__FLOOR];
        g_petLocationX_Min = g_arrLocXMin[PET_ON__FLOOR];
        g_petLocationX_Max = g_arrLocXMax[PET_ON__FLOOR];
        // Item indexes map to a pet; any unlisted index, like 88, gives the gray mouse.
        switch (_petItemIndex)
        {
            case 88:
			default:
                _petType = ePET_TYPE.MOUSE;
                _petIndex = ePET_INDEX.MOUSE_GRAY;
                break;
            case 89:
                _petType = ePET_TYPE.MOUSE;
                _petIndex = ePET_INDEX.MOUSE_WHITE;
                break;
            case 90:
                _petType = ePET_TYPE.MOUSE;
                _petIndex = ePET_INDEX.MOUSE_BROWN;
                break;
            case 91:
            case 127:
            case 128:
                _petType = ePET_TYPE.CAT;
                _petIndex = ePET_INDEX.CAT_PERSIAN;
                break;
            case 92:
            case 129:
            case 130:
                _petType = ePET_TYPE.CAT;
                _petIndex = ePET_INDEX.CAT_SIAMESE;
                break;
            case 93:
            case 131:
            case 132:
                _petType = ePET_TYPE.CAT;
                _petIndex = ePET_INDEX.CAT_RUSSIAN_BLUE;
                break;
        }

        // Shadow scale: half size under a mouse, full under a cat.
        float scale = 0f;
        if (_petType == ePET_TYPE.MOUSE)
        {
            scale = 0.5f;
        }
        else
        {
            scale = 1.0f;
        }
        // Start at X 50 on the floor line, Y -220. Z -200 is the same depth DoPetTouchMove gives
        // the floor.
        mPetTrans.localPosition = new Vector3(50, g_petLocationY, -200);

        // The target equals the current spot so the guard at the top of DoPetAction lets the first
        // action through.
        _petNextPosition = new Vector3(mPetTrans.localPosition.x, mPetTrans.localPosition.y, mPetTrans.localPosition.z);
        if (_petShadowSprite != null)
        {
            Destroy(_petShadowSprite);
        }
        // The shadow sits 0.1 farther along Z than the pet; Update keeps its X in step.
        _petShadowSprite = PPUtil.AddPrefabsObject((GameObject)Resources.Load("Common/bg_actor_shadow_00"), this.gameObject.transform, new Vector3(mPetTrans.localPosition.x, mPetTrans.localPosition.y, mPetTrans.localPosition.z + 0.1f), new Vector3(scale, scale, 1f));
        _petFullRunningCount = 0;

        DoPetAction();
    }


	/// <summary>
	/// Picks a new X target at least range units from the current X, on a random side. The raw
	/// offset GetRandom(0, 2*range) - range is pushed away from zero by range: with range 80, raw
	/// 30 gives +110 and raw -5 gives -85. When a GetRandom(0,100) roll is below toActorPercentage,
	/// the target becomes 60 left or right of the actor instead. The result is clamped to the
	/// current surface's X range; Y and Z stay.
	/// </summary>
	void SetPetNextPosition(int range, int toActorPercentage)
	{
		int randomX = PPUtil.GetRandom(0,(range*2)) - range;
		if(randomX>=0)
		{
			randomX += range;
		}
		else
		{
            randomX -= range;
		}
		randomX = (int)this.mPetTrans.localPosition.x + randomX;
		
		if(PPUtil.GetRandom(0,100)<toActorPercentage)
			randomX = (int) _actorPosition.x + (PPUtil.GetRandom(0,2)==0?60:-60);
		
		if(randomX < g_petLocationX_Min)
		{
			randomX = g_petLocationX_Min;
		}
		if(randomX > g_petLocationX_Max)
		{
			randomX = g_petLocationX_Max;
		}
		                     
		_petNextPosition = new Vector3(randomX, this.mPetTrans.localPosition.y, this.mPetTrans.localPosition.z);
	}
	
    /// <summary>
    /// Stopping the tween also drops its pending DoPetAction callback.
    /// </summary>
    public void ForceStop()
    {
        iTween.Stop(_saoPet);
        mExSpriteAnimationScript.Stop();
    }

    /// <summary>
    /// Chooses the next action, sets its target and clip parameters, and asks LoadPetAnimation for
    /// the clip. It is re-entered from each tween's oncomplete and after landing.
    /// </summary>
    void DoPetAction()
    {
        // Skip while the pet is away from its target, so a call during a move does not restart the
        // cycle.
        if (mPetTrans.localPosition.x != _petNextPosition.x ||
            mPetTrans.localPosition.y != _petNextPosition.y)
        {
            //DoPetAction가 다수번 호출되는 것으로 예상되나. 걍 두면 상관 없는 것 같음. 이 아래코딩이 핵심 일듯
            return;
        }

        ForceStop();

        int maxFrame = 0;
        int petAniFramePerSec = 10;
        int repeatCount = 1;
        // One roll of GetRandom(0,16): 10-12 means MOVE, 13-15 means RUN, and any lower value is
        // cast directly to an action.
        int effectRatio = PPUtil.GetRandom(0, 16);
        if (g_petOn == PET_ON__ACTOR) //인간위에서는 걷기 제외. 왜냐하면 설정 하지않았기 때문
        {
            // On the actor, the roll is GetRandom(0,10) cast directly, without the MOVE and RUN
            // bands.
            _petActionType = (ePET_ACTION)(PPUtil.GetRandom(0, 10));
        }
        else if (effectRatio >= 10 && effectRatio <= 12)
        {
            _petActionType = ePET_ACTION.MOVE;
        }
        else if (effectRatio >= 13 && effectRatio <= 15)
        {
            _petActionType = ePET_ACTION.RUN;
        }
        else
        {
            _petActionType = (ePET_ACTION)effectRatio;
        }

        if (_petType == ePET_TYPE.MOUSE)
        {
            // Every mouse action outside the listed cases falls to IDLE0. MOVE and RUN aim at the
            // actor when the roll is below 30.
            switch (_petActionType)
            {
			default:
				_petActionType = ePET_ACTION.IDLE0;
				maxFrame = 14;
                break;
            case ePET_ACTION.IDLE6:
            case ePET_ACTION.IDLE7:
            case ePET_ACTION.IDLE8:
            case ePET_ACTION.IDLE9:
                _petActionType = ePET_ACTION.IDLE1;
				maxFrame = 26;
                break;
			case ePET_ACTION.MOVE:
				SetPetNextPosition(80, 30);

				maxFrame = 4;
				break;
			case ePET_ACTION.RUN:
				SetPetNextPosition(120, 30);

				maxFrame = 6;
				break;
            }
            
        }
        else if (_petType == ePET_TYPE.CAT)
        {
            // A sprint in progress overrides the rolled action.
            if (_petFullRunningCount > 0)
            {
                _petActionType = ePET_ACTION.RUN;
            }
            // Cat idles are folded pairwise onto five clips, each with its own repeat count. With
            // _enableGameAniSpeed, the repeat is always 1.
            switch (_petActionType)
            {
                case ePET_ACTION.IDLE0:
                case ePET_ACTION.IDLE1:
                default:
                    _petActionType = ePET_ACTION.IDLE0;

                    maxFrame = 10;
                    petAniFramePerSec = 5;
                    repeatCount = _enableGameAniSpeed ? 1 : 1 + PPUtil.GetRandom(0, 4);
                    break;
                case ePET_ACTION.IDLE2:
                case ePET_ACTION.IDLE3:
                    _petActionType = ePET_ACTION.IDLE1;

                    maxFrame = 10;
                    petAniFramePerSec = 5;
                    repeatCount = _enableGameAniSpeed ? 1 : 1 + PPUtil.GetRandom(0, 4);
                    break;
                case ePET_ACTION.IDLE4:
                case ePET_ACTION.IDLE5:
                    _petActionType = ePET_ACTION.IDLE2;

                    maxFrame = 19;
                    petAniFramePerSec = 10;
                    repeatCount = _enableGameAniSpeed ? 1 : 1 + PPUtil.GetRandom(0, 3);
                    break;
                case ePET_ACTION.IDLE6:
                case ePET_ACTION.IDLE7:
                    _petActionType = ePET_ACTION.IDLE3;

                    maxFrame = 19;
                    petAniFramePerSec = 10;
                    repeatCount = _enableGameAniSpeed ? 1 : 1;
                    break;
                case ePET_ACTION.IDLE8:
                case ePET_ACTION.IDLE9:
                    _petActionType = ePET_ACTION.IDLE4;

                    maxFrame = 10;
                    petAniFramePerSec = 5;
                    repeatCount = _enableGameAniSpeed ? 1 : 4 + PPUtil.GetRandom(0, 4);
                    break;
                case ePET_ACTION.MOVE:
					SetPetNextPosition(120, 40);
					
                    maxFrame = 12;
                    petAniFramePerSec = 10;
                    break;
                case ePET_ACTION.RUN:
                    // When no sprint runs, a GetRandom(0,100) roll below 10 draws a leg count from
                    // GetRandom(0,8); a count of 0 stays an ordinary run.
                    if (_petFullRunningCount == 0 && PPUtil.GetRandom(0, 100) < 10)
                    {
                        _petFullRunningCount = PPUtil.GetRandom(0, 8);//0에서 7회... 0일경우 완전 전력질주는 아닌 상태
                    }
                    // Each sprint leg decrements the count. Legs alternate between the surface's X
                    // min (even count) and X max (odd), and the leg that brings the count to 0
                    // heads for the actor. For example, count 3 gives min, then max, then the
                    // actor leg.
                    if (_petFullRunningCount > 0)
                    {
                        _petFullRunningCount--;
                        if (_petFullRunningCount == 0)
                        {
                            if (g_petOn == PET_ON__ACTOR)
                            {
                                // On the actor, the final leg goes straight to the actor's X.
                                // Elsewhere, SetPetNextPosition with 100 aims near the actor.
                                _petNextPosition = new Vector3(_actorPosition.x, this.mPetTrans.localPosition.y, this.mPetTrans.localPosition.z);
                            }
                            else
                            {
								SetPetNextPosition(160, 100);
                            }
                        }
                        else
						{
							_petNextPosition = new Vector3(_petFullRunningCount % 2 == 0 ? g_petLocationX_Min : g_petLocationX_Max, this.mPetTrans.localPosition.y, this.mPetTrans.localPosition.z);
						}
						
						
                    }
                    else
                    {
						// Ordinary run: range 160, heading to the actor when the roll is below 80.
						SetPetNextPosition(160, 80);
                    }
                    maxFrame = 12;
                    petAniFramePerSec = 12;
                    break;
            }
        }
        // _petActionType now holds the folded clip action, which LoadPetAnimation also uses for
        // the bundle name.
        LoadPetAnimation((int)_petActionType, maxFrame, petAniFramePerSec, repeatCount);
    }

    /// <summary>
    /// Overload that plays the clip for a single repeat.
    /// </summary>
    void LoadPetAnimation(int petActionIndex, int maxFrame, int petAniFramePerSec)
    {
        LoadPetAnimation(petActionIndex, maxFrame, petAniFramePerSec, 1); //기본은 반복을 1회로처리
    }

    /// <summary>
    /// Stores the parameters for RunPetAnimation and starts a download only when the bundle name
    /// differs from the last one; a repeated action reuses the loaded handle. Either way,
    /// _isBundleLoading makes Update call RunPetAnimation once the handle reports Success.
    /// </summary>
    void LoadPetAnimation(int petActionIndex, int maxFrame, int petAniFramePerSec, int repeatCount)
    {
        g_tempPetActionIndex = petActionIndex;
        g_tempMaxFrame = maxFrame;
        g_tempPetAniFramePerSec = petAniFramePerSec;
        g_tempRepeatCount = repeatCount;
        
        // The name comes from _petIndex and _petActionType, not from petActionIndex, with
        // two-digit fields: values 2 and 5 give pet_ani_02_05.
        string bundleFileName = string.Format("pet_ani_{0:d2}_{1:d2}", (int)_petIndex, (int)_petActionType);
        string assetPath = "Pet/" + bundleFileName;
        string path = PPUtil.GetAssetBundlePath(assetPath);

        if (_bundleFileName != bundleFileName)
        {
            // Release the older parked handle first, then park the current one. The clip now
            // playing comes from the parked handle and is only removed in RunPetAnimation.
            if (_bundleHandle != null)
            {
                if (_bundleHandleForRelease != null)
                {
                    BundleLoader.Instance.ReleaseHandle(_bundleHandleForRelease);
                    _bundleHandleForRelease = null;
                }
                _bundleHandleForRelease = _bundleHandle;
                _bundleHandle = null;
            }

            _bundleFileName = bundleFileName;
            _bundleHandle = BundleLoader.Instance.Download(path);
        }
        _isBundleLoading = true;
    }
    /// <summary>
    /// Installs the downloaded clip and starts the tween whose completion calls DoPetAction, using
    /// the pending parameters kept in the statics.
    /// </summary>
    void RunPetAnimation()
    {
        int petActionIndex = g_tempPetActionIndex;
        int maxFrame = g_tempMaxFrame;
        int petAniFramePerSec = g_tempPetAniFramePerSec;
        int repeatCount = g_tempRepeatCount;
        
        string bundleFileName = _bundleFileName;

        // Stopping first keeps an old tween's oncomplete from starting another action on top of
        // this one.
        ForceStop();

        //메모리 정리
        ClearAnimation();

        // The bundle's main asset must be an exSpriteAnimClip; otherwise the cast gives null.
        mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;

        //애니메이션 초당 프레임수
        if (_enableGameAniSpeed)
        {
            mExSpriteAnimClip_Current.speed = MainGameData.Instance.aniSpeed;
        }
        else
        {
            mExSpriteAnimClip_Current.speed = 1f;
        }

        // Looping keeps the clip playing for the whole tween, which may last several clip lengths.
        mExSpriteAnimClip_Current.wrapMode = WrapMode.Loop;
        mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);

        // 근본적인 문제가 있다. 현재 방향을 그대로 유지하면서 playDir을 바꾸지 않는다.. 이런...
        // 하면 좌우방향을 현재 ExSpriteBase scale.x에 백업함.
        if (g_petDirBackup != 0)
        {
            // Undo the facing forced by the last action 4 idle, restoring the X scale it saved.
            mExSpriteScript.scale = new Vector3(g_petDirBackup, 1);
            g_petDirBackup = 0;
        }
        // RUN할때만 좌우방향 변경, 왜냐하면 다른 애니메이션은 좌우 다르게 만들어 놨기 때문에.
        if (mPetTrans.localPosition.x != _petNextPosition.x ||
            mPetTrans.localPosition.y != _petNextPosition.y)
        {
            // Face the move: scale X is 1 when the target lies left of or at the current X, and -1
            // when it lies right. Idles keep their facing.
            mExSpriteScript.scale = new Vector3(mPetTrans.localPosition.x >= _petNextPosition.x ? 1 : -1, 1);
        }
		
        // The clip is looked up by the bundle file name.
        mExSpriteAnimationScript.Play(bundleFileName);

        
		switch((ePET_ACTION)petActionIndex)
        {
			case ePET_ACTION.IDLE0:            case ePET_ACTION.IDLE1:
            case ePET_ACTION.IDLE2:            case ePET_ACTION.IDLE3:
            case ePET_ACTION.IDLE4:            case ePET_ACTION.IDLE5:
            case ePET_ACTION.IDLE6:            case ePET_ACTION.IDLE7:
            case ePET_ACTION.IDLE8:            case ePET_ACTION.IDLE9:
            default:
				if(petActionIndex == 4)
				{
					// Action index 4 is shown at X scale 1 whatever the facing. The old scale is
					// saved so the next clip restores it.
					g_petDirBackup = (int)mExSpriteScript.scale.x;
					mExSpriteScript.scale = new Vector3(1, 1);
				}
				// No coordinates are passed, so the pet stays put and the tween only calls
				// DoPetAction after the clip length times repeatCount; for example, a 2 s clip
				// with repeat 3 waits 6 s.
				iTween.MoveTo(_saoPet, iTween.Hash("time", mExSpriteAnimClip_Current.length * repeatCount,
					"islocal", true,
					"oncompletetarget",this.gameObject,
					"oncomplete", "DoPetAction"));
                break;
			case ePET_ACTION.MOVE:
                // Walk at 40 units per second, so a 120-unit move takes 3 s, scaled by aniSpeed
                // when _enableGameAniSpeed is set.
                float speed = 40.0f * 1f;
				float petMoveTime = (Mathf.Abs(_petNextPosition.x - mPetTrans.localPosition.x))/speed;
                if (_enableGameAniSpeed)
                {
                    petMoveTime = petMoveTime * MainGameData.Instance.aniSpeed;
                }
                else
                {
                    petMoveTime = petMoveTime * 1f;
                }
				// Linear easing keeps the speed constant along the move.
				iTween.MoveTo(_saoPet, iTween.Hash("x", _petNextPosition.x,
					"islocal", true,
					"time", petMoveTime,
					"easetype", iTween.EaseType.linear,
					"oncompletetarget",this.gameObject,
					"oncomplete", "DoPetAction"));
                break;
			case ePET_ACTION.RUN:
				// Run at 100 units per second, or 140 for a cat. Both the run speed and the clip
				// speed double during a sprint leg, so a sprinting cat covers 280 units in 1 s.
				// The last leg has a count of 0 and runs at normal speed.
				float runSpeed = 100.0f * 1f;
				if(_petType == ePET_TYPE.CAT)
				{
				   runSpeed += 40f;
				}
				if(_petFullRunningCount>0) //전력질주는 2배로 빨라짐.
				{
					runSpeed *= 2f;
                    mExSpriteAnimClip_Current.speed *= 2;
				}
				float petRunTime = (Mathf.Abs(_petNextPosition.x - mPetTrans.localPosition.x))/runSpeed;
                if (_enableGameAniSpeed)
                {
                    petRunTime = petRunTime * MainGameData.Instance.aniSpeed;
                }
                else
                {
                    petRunTime = petRunTime * 1f;
                }

				iTween.MoveTo(_saoPet, iTween.Hash("x", _petNextPosition.x,
					"islocal", true,
					"time", petRunTime,
					"easetype", iTween.EaseType.linear,
					"oncompletetarget",this.gameObject,
					"oncomplete", "DoPetAction"));
				break;
        }

    }
	
	// Update is called once per frame
	void Update ()
    {
        if (_petItemIndex == -1) //펫 없음
        {
            return;
        }

        if (_isBundleLoading && _bundleHandle != null)
        {
            if (_bundleHandle.state == BundleDownloadState.Success)
            {
                _isBundleLoading = false;
                RunPetAnimation();
            }
        }

        // The shadow follows X but stays at the surface height, even while the pet is held above
        // it.
        _petShadowSprite.transform.localPosition = new Vector3(mPetTrans.localPosition.x, g_petLocationY, _petShadowSprite.transform.localPosition.z);

        //드랍중이면..
        if (g_petStatus == PET_STATUS__TOUCH_END)
        {
            // Landing: the pet is snapped onto the surface, and a cat then does a full sprint of 3
            // plus a random number of legs. The target is reset to the current spot so DoPetAction's
            // guard lets it run.
            if (mPetTrans.localPosition.y <= g_petLocationY) //드랍이 종료됨..
            {
                g_petStatus = PET_STATUS__NORMAL;
                mPetTrans.localPosition = new Vector3(mPetTrans.localPosition.x, g_petLocationY, mPetTrans.localPosition.z);
                _petFullRunningCount = _petType == ePET_TYPE.CAT ? 3 + PPUtil.GetRandom(0, 3) : 0;
                _petNextPosition = new Vector3(this.mPetTrans.localPosition.x, this.mPetTrans.localPosition.y, this.mPetTrans.localPosition.z);
                DoPetAction();
            }
            else if (mPetTrans.localPosition.y > g_petLocationY) //점프중.. 이건 착지일 가능성이 높다. 왜냐하면 g_petOn가 변경된것이니까 착지지점을 변경해야 한다. 
            {
                // If this frame's step would pass the surface, place the pet just below it
                // (dropSpeed/100) so the next frame takes the landing branch; otherwise fall
                // dropSpeed units. Steps grow 1, 2, 3..., so a 100-unit drop reaches the surface
                // on about the 14th frame.
                if ((mPetTrans.localPosition.y - (dropSpeed)) < g_petLocationY)
                {
                    // 디버깅시 이게 나타나면.. 점프시에 낙하가 바르지 않았다 이건 보안 필요. 즉 dropSpeed is small.
                    mPetTrans.localPosition = new Vector3(mPetTrans.localPosition.x, g_petLocationY - (dropSpeed / 100f), mPetTrans.localPosition.z); 
                }
                else
                {
                    mPetTrans.localPosition = new Vector3(mPetTrans.localPosition.x, mPetTrans.localPosition.y - (dropSpeed), mPetTrans.localPosition.z);
                }
                dropSpeed += 1;
            }
        }
    }
    
    /// <summary>
    /// Maps a design X to scene units by doubling it and subtracting 750, so 330 becomes -90 and
    /// 425 becomes 100.
    /// </summary>
    void ConvertUnityPositionX(ref int x)
	{
		x = x * 2;
		x = x - (2 * 375);
	}
	
    /// <summary>
    /// Same for Y with 324 subtracted: 248 becomes 172 and 155 becomes -14.
    /// </summary>
    void ConvertUnityPositionY(ref int y)
	{
        y = y * 2;
        y = y - (2 * 162);
	}
	/// <summary>
	/// Fills the window, bed, sofa and table entries from equipped items, then converts entries 0
	/// to 4 to scene units. In each group, the first equipped item in the chain wins. The window
	/// always gets a value, while bed, sofa and table fall back to -1 when nothing matches.
	/// </summary>
	private void SetLocationInfoForPetAction()
	{
		
		// 펫 이동제한을 정한다.
		if(actor.IsEquipedItem(67))//windowLeft_01가 세트효과로 포함되어 있다.
		{
			g_arrLocY[PET_ON__WINDOW] = 248; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
		}
        else if (actor.IsEquipedItem(51)) //room_window_01
        {
			g_arrLocY[PET_ON__WINDOW] = 248; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }
        else if (actor.IsEquipedItem(52)) //room_window_02
        {
			g_arrLocY[PET_ON__WINDOW] = 248; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }
        else if (actor.IsEquipedItem(53)) //room_window_03
        {
			g_arrLocY[PET_ON__WINDOW] = 248; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }
        else if (actor.IsEquipedItem(76)) //room_window_08
        {
			g_arrLocY[PET_ON__WINDOW] = 250; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }
        else if (actor.IsEquipedItem(97)) //room_window_21
        {
			g_arrLocY[PET_ON__WINDOW] = 245; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }
        else
        {
			g_arrLocY[PET_ON__WINDOW] = 248; 
			g_arrLocXMin[PET_ON__WINDOW] = 330;
			g_arrLocXMax[PET_ON__WINDOW] = 425;
        }

		if(actor.IsEquipedItem(11))//Bed_01가 세트효과로 포함되어 있다.
		{
			g_arrLocY[PET_ON__BED] = 155;
			g_arrLocXMin[PET_ON__BED] = 170;
			g_arrLocXMax[PET_ON__BED] = 290;
        }
        else if(actor.IsEquipedItem(42)) //bedroom_01_a_bed
        {
			g_arrLocY[PET_ON__BED] = 155;
			g_arrLocXMin[PET_ON__BED] = 180;
			g_arrLocXMax[PET_ON__BED] = 280;
        }
        else if (actor.IsEquipedItem(69)) //living_room_bed
        {
			g_arrLocY[PET_ON__BED] = 145;
			g_arrLocXMin[PET_ON__BED] = 170;
			g_arrLocXMax[PET_ON__BED] = 290;
        }
        else if (actor.IsEquipedItem(79)) //livingroom_bed_01
        {
			g_arrLocY[PET_ON__BED] = 155;
			g_arrLocXMin[PET_ON__BED] = 160;
			g_arrLocXMax[PET_ON__BED] = 300;
        }
        else if (actor.IsEquipedItem(100)) //peit_bed_01
        {
			g_arrLocY[PET_ON__BED] = 132;
			g_arrLocXMin[PET_ON__BED] = 170;
			g_arrLocXMax[PET_ON__BED] = 300;
        }
        else
        {
			g_arrLocY[PET_ON__BED] = -1;
			g_arrLocXMin[PET_ON__BED] = -1;
			g_arrLocXMax[PET_ON__BED] = -1;
        }
        
        if (actor.IsEquipedItem(10))//Sofa_01가 세트효과로 포함되어 있다.
		{
			g_arrLocY[PET_ON__SOFA] = 130;
			g_arrLocXMin[PET_ON__SOFA] = 390;
			g_arrLocXMax[PET_ON__SOFA] = 460;
        }
        else if (actor.IsEquipedItem(41))//bedroom_01_a_sofa
        {
			g_arrLocY[PET_ON__SOFA] = 136;
			g_arrLocXMin[PET_ON__SOFA] = 390;
			g_arrLocXMax[PET_ON__SOFA] = 460;
        }
        else if (actor.IsEquipedItem(70))//living_room_sofa_ani
        {
			g_arrLocY[PET_ON__SOFA] = 130;
			g_arrLocXMin[PET_ON__SOFA] = 390;
			g_arrLocXMax[PET_ON__SOFA] = 450;
        } 
        else if (actor.IsEquipedItem(101))//pet_livingroom_sofa_01
        {
			g_arrLocY[PET_ON__SOFA] = 96;
			g_arrLocXMin[PET_ON__SOFA] = 390;
			g_arrLocXMax[PET_ON__SOFA] = 450;
        }
        else
        {
			g_arrLocY[PET_ON__SOFA] = -1;
			g_arrLocXMin[PET_ON__SOFA] = -1;
			g_arrLocXMax[PET_ON__SOFA] = -1;
        }
        
        if(actor.IsEquipedItem(24))//Table_01가 세트효과로 포함되어 있다.
		{
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else if(actor.IsEquipedItem(49)) //bedroom_01_b_desk
        {
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else if(actor.IsEquipedItem(50)) //bedroom_01_c_desk
        {
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else if(actor.IsEquipedItem(68)) //living_room_desk
        {
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else if(actor.IsEquipedItem(78)) //livingroom_chair_01
        {
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else if(actor.IsEquipedItem(106)) //pet_livingroom_table03
        {
			g_arrLocY[PET_ON__TABLE] = 38;
			g_arrLocXMin[PET_ON__TABLE] = 260;
			g_arrLocXMax[PET_ON__TABLE] = 340;
        }
        else
        {
			g_arrLocY[PET_ON__TABLE] = -1;
			g_arrLocXMin[PET_ON__TABLE] = -1;
			g_arrLocXMax[PET_ON__TABLE] = -1;
        }
        
        // PET_ON__END-1 stops before the floor, whose entry is already in scene units. A converted
        // -1 becomes Y -326 and X -752, an X range that a drag clamped to -430 never reaches.
        for(int n=0;n<PET_ON__END-1;n++)
        {
            ConvertUnityPositionY(ref g_arrLocY[n]);
            ConvertUnityPositionX(ref g_arrLocXMin[n]);
            ConvertUnityPositionX(ref g_arrLocXMax[n]);
		}
	}

    /// <summary>
    /// Stops the tween and animation so no action runs while the pet is held.
    /// </summary>
    public void DoPetTouchBegin()
    {
        ForceStop();
        g_petStatus = PET_STATUS__TOUCH_BEGIN;
    }
    /// <summary>
    /// Starts the drop handled in Update, at a step of 1 unit.
    /// </summary>
    public void DoPetTouchEnd()
    {
        g_petStatus = PET_STATUS__TOUCH_END;
        dropSpeed = 1; //햐강으로 당기는 힘
    }
    /// <summary>
    /// Moves the held pet by a screen-space drag delta, then sets the current surface to the first
    /// table entry whose height is at or below the pet and whose X range contains it. It also
    /// updates the Z depth when the surface changes.
    /// </summary>
    public void DoPetTouchMove(Vector2 delta)
    {
		
        // Converts pixels to the 640x960 design space: on a 1280-pixel-wide screen, a 10-pixel
        // drag moves 5 units.
        float changedX = mPetTrans.localPosition.x + (delta.x * ((float)640/(float)Screen.width));
        float changedY = mPetTrans.localPosition.y + (delta.y * ((float)960 / (float)Screen.height));
        
		if (changedX < PET_LOCATION_X_MIN)
        {
            changedX = PET_LOCATION_X_MIN;
        }
		else if (changedX > PET_LOCATION_X_MAX)
        {
            changedX = PET_LOCATION_X_MAX;
        }
        if (changedY < PET_LOCATION_Y_MIN)
        {
            changedY = PET_LOCATION_Y_MIN;
        }
        mPetTrans.localPosition = new Vector3(changedX, changedY, mPetTrans.localPosition.z);
        
        int newPetOn = -1;
        // The floor entry (Y -220, X -430..430) matches any pet at or above -220, so the scan
        // stops there at the latest. Lower positions use the fallback below.
        for (int n = PET_ON__WINDOW; n < PET_ON__END; n++)
        {
            if (g_arrLocY[n] <= PET_LOCATION_Y_MIN) //-1 or PET_LOCATION_Y_MIN 배제
            {
                continue;
            }
            if (mPetTrans.localPosition.y >= g_arrLocY[n])
            {
                if (mPetTrans.localPosition.x >= g_arrLocXMin[n])
                {
                    if (mPetTrans.localPosition.x <= g_arrLocXMax[n])
                    {
                        newPetOn = n;
						g_petOnPrev = g_petOn;
						g_petOn = n;                      
						g_petLocationY = g_arrLocY[n];
						g_petLocationX_Min = g_arrLocXMin[n];
						g_petLocationX_Max = g_arrLocXMax[n];

						//shadowPos를 수정한다.
                        _petShadowSprite.transform.localPosition = new Vector3(_petShadowSprite.transform.localPosition.x,
                                                                               g_petLocationY,
                                                                               _petShadowSprite.transform.localPosition.z);

                        break;
                    }
                }
            }
        }

        // No match means the pet is below the floor line; it still counts as being on the floor.
        if (newPetOn < PET_ON__WINDOW || newPetOn >= PET_ON__END)
        {
            g_petOnPrev = g_petOn;
            g_petOn = PET_ON__FLOOR;
            g_petLocationY = g_arrLocY[PET_ON__FLOOR];
            g_petLocationX_Min = g_arrLocXMin[PET_ON__FLOOR];
            g_petLocationX_Max = g_arrLocXMax[PET_ON__FLOOR];
            
			_petShadowSprite.transform.localPosition = new Vector3(_petShadowSprite.transform.localPosition.x,
				                                                   g_petLocationY,
				                                                   _petShadowSprite.transform.localPosition.z);
        }

        //z-depth를 수정한다.
        if (g_petOn != g_petOnPrev)
        {
            // Each surface has a fixed Z, such as -10 for the window and -310 for the table,
            // applied only when the surface changes. The shadow moves to the new surface height,
            // 0.1 farther along Z.
            float z = mPetTrans.localPosition.z;
            if (g_petOnPrev != PET_ON__WINDOW && g_petOn == PET_ON__WINDOW)
            {
				z = -10f;
            }
            else if (g_petOnPrev != PET_ON__ACTOR && g_petOn == PET_ON__ACTOR)
            {
				z = -200f;
            }
            else if (g_petOnPrev != PET_ON__BED && g_petOn == PET_ON__BED)
            {
                z = -85;
            }
            else if (g_petOnPrev != PET_ON__SOFA && g_petOn == PET_ON__SOFA)
            {
                z = -95;
            }
            else if (g_petOnPrev != PET_ON__TABLE && g_petOn == PET_ON__TABLE)
            {
				z = -310f;
            }
            else if (g_petOnPrev != PET_ON__FLOOR && g_petOn == PET_ON__FLOOR)
            {
				z = -200f;
            }
            mPetTrans.localPosition = new Vector3(mPetTrans.localPosition.x, mPetTrans.localPosition.y, z);
            _petShadowSprite.transform.localPosition = new Vector3(_petShadowSprite.transform.localPosition.x,
				                                                   g_petLocationY,
				                                                   z + 0.1f);
        }
    }
}
