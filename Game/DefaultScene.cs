/*
 * Runs the home room scene. Start picks exactly one entry path from one-shot flags on MainGameData
 * and clears that flag before acting; entry paths set _isEventTime so the back key cannot skip the
 * event. Update handles the Android back key, eases the actor panel back inside its bounds and
 * scrolls every background layer toward the walk target that MoveTo sets. The month-start checks
 * run as a chain through SystemLayerMgr dialogs: CheckNewWork, then CheckBirthDay, then
 * CheckFestival, then CheckMission, then CheckCurrentStatus, which saves and turns touch back on.
 * Each dialog callback first calls SLMgr.CloseMessage and stops if it returns false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public partial class DefaultScene : MonoBehaviour
{
    /// <summary>
    /// Filled through the ref argument of PPUtil.AddPanelSystemLayer in Awake. Every talk, message
    /// and CloseMessage call in this class goes through it, so none of them may run before Awake.
    /// </summary>
    private SystemLayerMgr SLMgr;
    public UIPanel panelActor;
    /// <summary>
    /// These layers are shifted together by the walking speed in Update. goBG_Wall's x is the
    /// reference position that MoveTo, ForceStop and arrivalPositionX are all measured against.
    /// </summary>
    public GameObject goBG_Window, goBG_Wall, goBG_Funiture1, goBG_Funiture2;
    public GameObject goActor, goPet, goBGF;
	public UIPanel panelEvent, panelMenu, panelTouch, panelMagicTouch;
    public GameObject buttonHelpBook;
    UIPanel panelPoster, panelReport;

    MainGameData game = null;
    PPActor actor = null;
    Actor_Control mActorControlScript = null;
    saoActor_Control mSAOActorControlScript = null;
    /// <summary>
    /// Target x for goBG_Wall. Awake sets it to the wall's current x, so no scrolling happens until
    /// MoveTo changes it.
    /// </summary>
    float arrivalPositionX = 0.0f;
    /// <summary>
    /// Set by MoveTo only when there is a distance to cover. Update clears it on arrival through
    /// ForceStop, so DoIdle runs once per walk and not every idle frame.
    /// </summary>
    bool isMoving = false;
    /// <summary>
    /// Status that CheckCurrentStatus last reacted to. A recomputed status equal to this one shows
    /// no dialog again. Awake overwrites the _End start value with the actor's current status.
    /// </summary>
    eActorStatus lastActorStatus = eActorStatus._End;
    public eActorAniType currentActorAniType = eActorAniType._End;
    public bool isMagicTouchMode = false;
    public bool isMenuOpened = false;
    /// <summary>
    /// Cached switch state, so TouchEnable and TouchDisable return at once when the state is
    /// already the requested one.
    /// </summary>
    bool _isTouchEnabled = true;
    /// <summary>
    /// One-shot horizontal push for panelActor. Update adds it and then halves it each frame, so a
    /// value of 16 moves the panel by 16, 8, 4, 2, 1 and so on, about 32 in total.
    /// </summary>
    public float slideDistanceX = 0.0f;

    bool isYearReport = false;
    bool isContinue = false;
    bool isShowReport = false;
    bool isSpendDayEnd = false;
    int gameDayToSpend = 0;
    bool isSpendSpeedDouble = false;
    int lastMeetRivalIndex = 0;
    int battleWinCount = 0;
    int lastRivalBattleType = 0;
    /// <summary>
    /// While true, Update answers the back key only with the quit box (argument true) and skips the
    /// magic-touch and help-book handling. CheckCurrentStatus clears it.
    /// </summary>
    bool _isEventTime = false;
    PPGlobalEventMgr _GlobalEventMgr = null;
    bool _todayIsBirthDay = false;
    CGameItem _gameItemPresent = null;

    /// <summary>
    /// These static fields belong to the class, not the component, so their contents outlive this
    /// scene object when the scene is loaded again.
    /// </summary>
    private static GameObject[] g_goEventImages = new GameObject[6];
    private static int s_eventImageIndex = 0;
    private static int s_eventImageIndex2 = 0;
    private static bool _fortuneFreeCharge = false;
    private static ArrayList g_MsgArray = new ArrayList();
    private static ArrayList g_FaceArray = new ArrayList();

    /// <summary>
    /// Turns on the Touch_Control collider on panelTouch, and the saoActor collider when that
    /// script was found, so both start taking input again.
    /// </summary>
    void TouchEnable()
    {
        if (_isTouchEnabled == true )
                return;

        _isTouchEnabled = true;
        panelTouch.GetComponent<Touch_Control>().myCollider.enabled = true;
        if (mSAOActorControlScript != null)
            mSAOActorControlScript.collider.enabled = true;
    }

    void TouchDisable()
    {
        if (_isTouchEnabled == false )
                return;

        _isTouchEnabled = false;
        panelTouch.GetComponent<Touch_Control>().myCollider.enabled = false;
        if (mSAOActorControlScript != null)
            mSAOActorControlScript.collider.enabled = false;
    }
    
    /// <summary>
    /// Gathers scene references and builds the layer panels before Start runs. It records the
    /// actor's status as lastActorStatus, so the first CheckCurrentStatus only reacts to a real
    /// change. Touch stays off until an entry path finishes.
    /// </summary>
    void Awake()
    {
        BundleLoader.Instance.ReleaseAllHandles();

        actor = MainGameData.Instance.actor;
		game = MainGameData.Instance;
        
        mActorControlScript = goActor.GetComponent<Actor_Control>();
        // GameObject.Find looks the object up by name. If no object is named "saoActor", Find
        // returns null and the GetComponent call throws.
        mSAOActorControlScript = GameObject.Find("saoActor").GetComponent<saoActor_Control>();
        arrivalPositionX = goBG_Wall.transform.localPosition.x;

        PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
        PPUtil.AddPanelTopLayer(gameObject);
        PPUtil.AddPanelBottomLayer(gameObject);
        PPUtil.AddPanelLetterBoxLayer(gameObject);
		PPUtil.AddScreenshotButton();

		// The manager's automatic button check is turned off. This scene's Update reads the
		// Android back key itself.
		_GlobalEventMgr = PPUtil.AddGlobalEventMgr(true).GetComponent<PPGlobalEventMgr>();
		_GlobalEventMgr.DisableAutoButtonCheck();

        lastActorStatus = actor.currentGameActorStatus;

        TouchDisable();
    }

    // Use this for initialization
    void Start()
    {
        TouchDisable();

        // The branches are exclusive, and their order sets priority: a pending schedule beats a
        // birthday, which beats Valentine's day, and so on. Each branch clears its own flag first
        // so the same event does not replay the next time this scene starts.
        if (game.isRunSchedule)
        {
            game.isRunSchedule = false;
            _isEventTime = true;

            RunSchedule();
        }
        else if (game.isScheduleBirthdayParty)
        {
            game.isScheduleBirthdayParty = false;
            _isEventTime = true;
            
            ProcBirthday();
        }
        else if (game.battleBirthdayParty)
        {
            game.battleBirthdayParty = false;
            _isEventTime = true;
            
            ProcBirthday();
        }
        else if (game.isScheduleValentineDay)
        {
            game.isScheduleValentineDay = false;
            _isEventTime = true;
            ProcValentineday();
        }
		else if (game.isReturnFromOtherSceneToDefaultScene)
		{
			// Cleared first, so whichever inner branch runs, the next load of this scene does not
			// take this path again.
			game.isReturnFromOtherSceneToDefaultScene = false;

			if (game.isMarketOpenFromMagicTouch)
			{
				game.isMarketOpenFromMagicTouch = false;
				_isEventTime = true;

				// 마켓이 열려서 나왔는데 돈백 이런 이벤트가 발동했을수 있다. 그러므로 각종 체크를 해줄 필요가 있음.
				PlayCallback();
			}
			else if (game.isItemUseTimeWarp)
			{
				game.isItemUseTimeWarp = false;
				_isEventTime = true;

				// 시간을 두배로 늘리는 아이템을 사용하고 나왔음. 역시나 이벤트가 발동해야하니 각종 체크를 해줄 필요가 있음.
				// 그리고 시간 관련 연출을 해줄 필요가 있다.
				UseTimewarp();
			}
			else if (game.isItemUseTimeBack)
			{
				game.isItemUseTimeBack = false;
				_isEventTime = true;

				// 시간을 되돌리는 아이템을 사용하고 나왔음.
				UseTimerollback();
			}
			else
			{
				//여기로 들어옴. 따라서 각종 체크를 다시 해줄 필요가 있음.
				CheckCurrentStatus();
			}

			// 해당 지점에 추가적인 코드는 절대 들어가면 안 됨.
		}
        else if (game.isReturnFromRivalBattleToDefaultScene)
        {
            game.isReturnFromRivalBattleToDefaultScene = false;

            // The result is read from game.battleWinLoseFlag and game.battleType, which are set
            // before this scene loads.
            PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Room);
            ProcRivalBattleResult(game.battleWinLoseFlag, game.battleType);
        }
        else
        {
            PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Room);
            // Plain entry. The report, first-at-home and continue flags are handed to
            // InitWithOwner, and continueFlag and isFirstAtHome are then reset so they apply to
            // this entry only.
            InitWithOwner(game.isShowReport, game.battleWinCount, game.isFirstAtHome, game.continueFlag);

            // 이번에 사용하고는 곧바로 all false 처리.
            game.continueFlag = false;
            game.isFirstAtHome = false;
        }
    }



    /// <summary>
    /// Sets a walk target in wall coordinates and reports the facing in dirOut: +1 when the target
    /// is right of the wall's x, -1 when left, and the previous direction when equal. Example: wall
    /// at 100 and target 40 give distance -60, so dir is -1, isMoving becomes true and
    /// arrivalPositionX becomes 40.
    /// </summary>
    void MoveTo(float positionX, ref int dirOut)
    {
        float distance = positionX - goBG_Wall.transform.localPosition.x;
		int dir = 0;

		if (distance > 0)
		{
			dir = 1;
		}
		else if (distance < 0)
		{
			dir = -1;
		}
		else
		{
			// 도착지와 현재 위치가 같다면 이전 방향을 유지.
			dir = g_actorDirPrev;
		}

		dirOut = dir;
		// Stored even when nothing moves, so a later call with zero distance reuses this facing.
		g_actorDirPrev = dir;

		// With zero distance, isMoving and the saoActor script are left untouched, so no walk
		// starts and DoIdle is not triggered.
		if (distance != 0)
		{
			isMoving = true;
			arrivalPositionX = positionX;

			mSAOActorControlScript.dir = dir;
			mSAOActorControlScript.isMoving = true;
		}
    }

    /// <summary>
    /// Static and starting at 1, so the facing survives scene reloads and defaults to +1 before the
    /// first move.
    /// </summary>
    private static int g_actorDirPrev = 1;
    
    /// <summary>
    /// Public stop. Moving the target onto the wall's current x makes Update's distance zero, so no
    /// layer scrolls on later frames.
    /// </summary>
    public void ForceStop()
    {
        // 강제로 도착지를 현재 위치로 옮겨버림. 그리고 좌우 이동을 중지.
        isMoving = false;

        mSAOActorControlScript.ForceStop();

        arrivalPositionX = goBG_Wall.transform.localPosition.x;
    }

    // Update is called once per frame
    void Update()
    {
        // 이벤트 시간에는 '돌아가기' 버튼으로 이벤트를 건너뛰지 못하도록 종료 확인 메시지만 띄운다.
        if (_isEventTime == true)
        {
            // The back key is read only on Android, as a KeyCode.Escape release.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyUp(KeyCode.Escape) == true)
                {
                    if (_GlobalEventMgr != null)
                        _GlobalEventMgr.ShowQuitMessageBox(true);
                }
            }
        }
        else
        {
		    // 백버튼 제한 처리.
            if (Application.platform == RuntimePlatform.Android)
            {
                if (Input.GetKeyUp(KeyCode.Escape) == true)
                {
                    // Priority order for one back press: magic-touch mode comes first, then an
                    // open help book, and only then the quit box.
                    if (isMagicTouchMode == true)
                    {
                        // 마법 도구함은 튜토리얼 일 때만 도구함을 무효화 한다. (닫히지 않는다.)
                        if (panelMagicTouch != null && panelMagicTouch.GetComponent<panelMagicTouch_Control>().isTutorial == false)
                            PlayCallback();
                    }
                    else
                    {
                        // 책 보기가 켜져 있으면 책을 닫는다.
                        GameObject helpBook = GameObject.Find("DefaultSceneHelpBook");

                        // The book is found by object name, so one back press closes it instead of
                        // asking to quit.
                        if (helpBook != null)
                            Destroy(helpBook);
                        else
                        {
                            if (_GlobalEventMgr)
                            {
                                _GlobalEventMgr.ShowQuitMessageBox(false);
                            }
                        }
                    }
                }
            }
        }
        
        
        // 여자가 걸어가는 연출 처리.
        // 도착지 위치와 배경 벽지의 위치를 비교해서 이동/정지를 처리.
        float distance = arrivalPositionX - goBG_Wall.transform.localPosition.x;
        
        // Both branches apply the same add. The halving after them makes any nonzero push decay
        // toward zero.
        if (slideDistanceX > 0.0f)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x + slideDistanceX, panelActor.transform.localPosition.y, panelActor.transform.localPosition.z);
        }
        else if (slideDistanceX < 0.0f)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x + slideDistanceX, panelActor.transform.localPosition.y, panelActor.transform.localPosition.z);
        }
        slideDistanceX = slideDistanceX / 2;
        
        // Vertical bound is ±(scale.x − 1) × 240. Outside it, y moves a fifth of the way toward 0
        // each frame. Example: scale 1.5 gives a bound of 120, so y = 200 becomes 160, 128, then
        // 102.4 and stops. At scale 1 the bound is 0, so any nonzero y keeps decaying.
        if (panelActor.transform.localPosition.y > (panelActor.transform.localScale.x - 1) * 240)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x, 
                                                             panelActor.transform.localPosition.y - (panelActor.transform.localPosition.y / 5),
                                                             panelActor.transform.localPosition.z);
        }
        
        if (panelActor.transform.localPosition.y < (panelActor.transform.localScale.x - 1)*240*-1)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x, 
                                                             panelActor.transform.localPosition.y - (panelActor.transform.localPosition.y / 5), 
                                                             panelActor.transform.localPosition.z);
        }

        // Keeps wall.x + panel.x within ±430 by removing a fifth of the overshoot per frame.
        // Example: wall at 0 and panel at 480 give an overshoot of 50, so the panel moves to 470.
        if (goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x > 430)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x - 
                                                             ((goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x - 430)/5), 
                                                             panelActor.transform.localPosition.y, 
                                                             panelActor.transform.localPosition.z);            
        }
        
        if (goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x < -430)
        {
            panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x - ((goBG_Wall.transform.localPosition.x + panelActor.transform.localPosition.x + 430)/5), 
                                                             panelActor.transform.localPosition.y, 
                                                             panelActor.transform.localPosition.z);            
        }

        // A fixed step per frame, so walking speed follows the frame rate. The walk stops once the
        // wall is within 2 of the target. Example: wall at 0 and target 5 give steps to 2 and 4,
        // then a distance of 1 stops it at 4.
        float moveWalkingSpeed = 2.0f; // 걸어가는 속도

        if (distance > moveWalkingSpeed)
        {
            goBG_Window.transform.localPosition = new Vector3(goBG_Window.transform.localPosition.x + moveWalkingSpeed,
                                                              goBG_Window.transform.localPosition.y, goBG_Window.transform.localPosition.z);
            goBG_Wall.transform.localPosition = new Vector3(goBG_Wall.transform.localPosition.x + moveWalkingSpeed, 
                                                            goBG_Wall.transform.localPosition.y, goBG_Wall.transform.localPosition.z);
            goBG_Funiture1.transform.localPosition
                = new Vector3(goBG_Funiture1.transform.localPosition.x + moveWalkingSpeed, goBG_Funiture1.transform.localPosition.y,
                              goBG_Funiture1.transform.localPosition.z);
            goBG_Funiture2.transform.localPosition
                = new Vector3(goBG_Funiture2.transform.localPosition.x + moveWalkingSpeed, goBG_Funiture2.transform.localPosition.y,
                              goBG_Funiture2.transform.localPosition.z);
            goBGF.transform.localPosition = new Vector3(goBGF.transform.localPosition.x + moveWalkingSpeed, goBGF.transform.localPosition.y,
                                                        goBGF.transform.localPosition.z);
            goPet.transform.localPosition = new Vector3(goPet.transform.localPosition.x + moveWalkingSpeed, goPet.transform.localPosition.y,
                                                        goPet.transform.localPosition.z);
            
            // Moving the panel opposite to the layers leaves wall.x + panel.x unchanged, which is
            // the same sum the ±430 clamp checks. Inside the ±60 band the panel moves with the
            // background instead.
            if (panelActor.transform.localPosition.x < -60 || panelActor.transform.localPosition.x > 60)
                panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x - moveWalkingSpeed, 
                                                                 panelActor.transform.localPosition.y, 
                                                                 panelActor.transform.localPosition.z);
        }
        else if (distance < moveWalkingSpeed * -1.0f)
        {
            goBG_Window.transform.localPosition = new Vector3(goBG_Window.transform.localPosition.x - moveWalkingSpeed,
                                                              goBG_Window.transform.localPosition.y, goBG_Window.transform.localPosition.z);
            goBG_Wall.transform.localPosition = new Vector3(goBG_Wall.transform.localPosition.x - moveWalkingSpeed, 
                                                            goBG_Wall.transform.localPosition.y, goBG_Wall.transform.localPosition.z);
            goBG_Funiture1.transform.localPosition
                = new Vector3(goBG_Funiture1.transform.localPosition.x - moveWalkingSpeed, goBG_Funiture1.transform.localPosition.y,
                              goBG_Funiture1.transform.localPosition.z);
            goBG_Funiture2.transform.localPosition
                = new Vector3(goBG_Funiture2.transform.localPosition.x - moveWalkingSpeed, goBG_Funiture2.transform.localPosition.y,
                              goBG_Funiture2.transform.localPosition.z);
            goBGF.transform.localPosition = new Vector3(goBGF.transform.localPosition.x - moveWalkingSpeed, goBGF.transform.localPosition.y,
                                                        goBGF.transform.localPosition.z);
            goPet.transform.localPosition = new Vector3(goPet.transform.localPosition.x - moveWalkingSpeed, goPet.transform.localPosition.y,
                                                        goPet.transform.localPosition.z);
            
            if (panelActor.transform.localPosition.x < -60 || panelActor.transform.localPosition.x > 60)
                panelActor.transform.localPosition = new Vector3(panelActor.transform.localPosition.x + moveWalkingSpeed, 
                                                                 panelActor.transform.localPosition.y, 
                                                                 panelActor.transform.localPosition.z);
        }
        else
        {
            // 벽의 위치가 도착지와 비교해서 어느정도 근접 했다면 멈춤 처리.
			if (isMoving == true)
			{
				// 배경이 목표 위치에 도착했기 때문에 이제는 Idle 상태로 전환.
				ForceStop();
				// Reached once per walk, because ForceStop just cleared isMoving.
				DoIdle();
			}
        }
    }

    /// <summary>
    /// Stops the walk first, then loads the ending by scene name. The scene must be in the build
    /// list.
    /// </summary>
    void EndingCallback()
    {
        ForceStop();
        Application.LoadLevel("EndingScene");
    }

    /// <summary>
    /// Reached from the Hot or Cold talk in CheckCurrentStatus. The status is read again because it
    /// may have changed: index 2 is used for Hot and 3 for Cold, and any other status, or not
    /// owning that item, returns without a prompt. The prompt names the currently worn cloth when
    /// there is one.
    /// </summary>
    void HotColdChangeClothCallback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        int selectItemIndex = -1;

        if (actor.currentGameActorStatus == eActorStatus.Hot)       // 여름옷
            selectItemIndex = 2;
        else if (actor.currentGameActorStatus == eActorStatus.Cold) // 겨울옷
            selectItemIndex = 3;
        else
        {
            // 이전 상태가 여름에서 다른 계절로 바뀌지 않고 탈의나 SICK으로 변경될 수 있다.
            return;
        }

        if (actor.IsOwnItem(selectItemIndex) == false)
        {
            return;
        }

		string messageString = string.Empty;
        CGameItem selectItem = (CGameItem)game.gameItemArray[selectItemIndex];
        CGameItem equipedItem = actor.GetEquipedItem(ePPItemType.Cloth);

        if( equipedItem != null )
            messageString 
                = string.Format(PPUtil.NSLocalizedString("{0} {1} 갈아입으시겠습니까?", "시스템 : 옷을 갈아입으시겠습니까?"), 
					PPUtil.PPJOSA(equipedItem.itemName, "을"), PPUtil.PPJOSA(selectItem.itemName, "로"));
        else
            messageString 
                = string.Format(PPUtil.NSLocalizedString("{0} 입으시겠습니까?", "시스템 : 옷을 입으시겠습니까?"), 
					PPUtil.PPJOSA(selectItem.itemName, "을"));

        // Yes goes to HotColdChangeClothOkCallback and No to HotAndColdMessageComplete; the index
        // is passed along with the prompt.
        SLMgr.ShowMessage(messageString, selectItemIndex, "HotColdChangeClothOkCallback", "HotAndColdMessageComplete");
    }

    /// <summary>
    /// Repeats the status and ownership checks because the state can change while the prompt is
    /// open.
    /// </summary>
    void HotColdChangeClothOkCallback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        int selectItemIndex = -1;

        if (actor.currentGameActorStatus == eActorStatus.Hot)       // 여름옷
            selectItemIndex = 2;
        else if (actor.currentGameActorStatus == eActorStatus.Cold) // 겨울옷
            selectItemIndex = 3;
        else
        {
            // 이전 상태가 여름에서 다른 계절로 바뀌지 않고 탈의나 SICK으로 변경될 수 있다.
            return;
        }

        if (actor.IsOwnItem(selectItemIndex) == false)
        {
            return;
        }

        CGameItem equipedItem = actor.GetEquipedItem(ePPItemType.Cloth);

        // Removes the old cloth's index before adding the new one, so the old cloth is no longer
        // listed as equipped.
        if (equipedItem != null)
            actor.equipGameItemArray.Remove(equipedItem.itemIndex);

        actor.equipGameItemArray.Add(selectItemIndex);

        // Saved before CheckCurrentStatus recomputes the status with the new cloth on.
        game.Save();

        // 옷을 갈아 입고 활동을 시작
        ForceStop();
        DoIdle();
        CheckCurrentStatus();
        CloseEventImage();
        CloseEventBGImage();
    }

    /// <summary>
    /// The No path for the clothing prompt, and the end of the weather talk when no matching cloth
    /// is owned. It only closes the dialog and the event images.
    /// </summary>
    void HotAndColdMessageComplete()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        CloseEventImage();
        CloseEventBGImage();
    }

    /// <summary>
    /// The old status is read, the status is recomputed, and the result is compared with
    /// lastActorStatus. When nothing changed, only a save, touch enable and clearing of
    /// _isEventTime happen. Recovering from Sick or Out resets the status to Normal and returns
    /// early. In that case lastActorStatus is not updated and _isEventTime is not cleared.
    /// </summary>
    void CheckCurrentStatus()
    {
        // Captured before the recompute so that leaving Sick or Out can be detected against the
        // fresh result.
        eActorStatus currentActorStatus = actor.currentGameActorStatus;

        game.SetCurrentActorStatus();

        eActorStatus resultActorStatus = actor.currentGameActorStatus;

        // 이전 상태와 결과 상태가 같을 경우 메시지 처리 없이 리턴.
        if (lastActorStatus == resultActorStatus)
        {
            game.Save();
            TouchEnable();
            _isEventTime = false;
            return;
        }

        // Example: the stored status is Sick and the recompute yields something else, so the actor
        // goes back to Normal and idle. Touch is re-enabled without a save.
        if (currentActorStatus == eActorStatus.Sick && resultActorStatus != eActorStatus.Sick)
        {
            actor.currentGameActorStatus = eActorStatus.Normal;
            ForceStop();
            mActorControlScript.Idle();
            TouchEnable();
            return;
        }

        if (currentActorStatus == eActorStatus.Out && resultActorStatus != eActorStatus.Out)
        {
            actor.currentGameActorStatus = eActorStatus.Normal;
            ForceStop();
            mActorControlScript.Idle();
            TouchEnable();
            return;
        }

        // Updated only on the path that shows a reaction, so a repeat of this status later stays
        // silent.
        lastActorStatus = actor.currentGameActorStatus;

        // The callback strings match method names in this class, so renaming one of those methods
        // means changing its string here too. Statuses with no case here, such as Normal, fall
        // through to the save.
        switch (resultActorStatus)
        {
        case eActorStatus.Hot:          // 더운 날씨
            ShowEventImage("ui_default_19");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("날씨가 너무 덥습니다.\\n아가씨가 아르바이트를 하실 때 영향이 있을 수도 있을것 같습니다.", "집사"), 14, "CloseCallback");

            // Item index 2 is the one HotColdChangeClothCallback picks for Hot, so the offer is
            // made only when that same item is owned.
            if (actor.IsOwnItem(2))
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("미리 구입해놓은 여름옷을 찾아 입어야 겠네요.", "집사"), 14, "HotColdChangeClothCallback");
            }
            else
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("상점에서 여름옷을 구입해서 착용하지 않으면 큰일 나겠네요.", "집사"), 14, "HotAndColdMessageComplete");
            }
            break;
            
        case eActorStatus.Cold:         // 추운 날씨
            ShowEventImage("ui_default_20");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""),
				PPUtil.NSLocalizedString("날씨가 너무 춥습니다.\\n아가씨가 아르바이트를 하실 때 영향이 있을 수도 있을것 같습니다.", "집사"), 14, "CloseCallback");

            if (actor.IsOwnItem(3))
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("미리 구입해놓은 겨울옷을 찾아 입어야 겠네요.", "집사"), 14, "HotColdChangeClothCallback");
            }
            else
            {
                SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("상점에서 겨울옷을 구입해서 착용하지 않으면 큰일 나겠네요.", "집사"), 14, "HotAndColdMessageComplete");
            }
            break;
            
        case eActorStatus.Fat:          // 비만
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("최근 들어 살이 많이 찌신 듯 합니다.\\n너무 육체적으로 너무 집중하신듯 합니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("대화를 진행하실때 좀 답답하실듯 합니다.", "집사"), 14, "CloseCallback");
            break;
            
        case eActorStatus.OverCharm:    // 매력과다
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("최근 아가씨가 공주병에 걸리신듯 합니다.\\n너무 매력을 집중하신듯 합니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""),
				PPUtil.NSLocalizedString("대화를 진행하실때 좀 답답하실듯 합니다.", "집사"), 14, "CloseCallback");
            break;
            
        case eActorStatus.OverIntelligent:      // 지능과다
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("최근 아가씨가 중2병에 걸리신듯 합니다.\\n너무 지능쪽으로 집중하신듯 합니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("대화를 진행하실때 좀 답답하실듯 합니다.", "집사"), 14, "CloseCallback");
            break;

        // Walking stops and the day and month schedule results are cleared before asking.
        // OutOkCallback and OutCancelCallback handle the answer.
        case eActorStatus.Out:          // 가출
            ForceStop();
            mActorControlScript.Idle();
            actor.ClearDayScheduleResultArray();
            actor.ClearMonthScheduleResultArray();
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("큰일났습니다!\\n아가씨가 가출하셨습니다!\\n감수성이 너무 높았던 것 같습니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("찾아 오시겠습니까?", ""), "OutOkCallback", "OutCancelCallback");
            break;

        case eActorStatus.Bad:          // 성격 나쁜 상태
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("최근 들어 아가씨가 나쁜 방향으로 가는듯 합니다.\\n너무 스트레스가 높으신듯 합니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("대화를 진행하실때 좀 답답하실듯 합니다.", "집사"), 14, "CloseCallback");
            break;

        case eActorStatus.Sick:         // 병 든 상태
            ForceStop();
            mActorControlScript.Idle();
            actor.ClearDayScheduleResultArray();
            actor.ClearMonthScheduleResultArray();
            SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("큰일 났습니다!\\n아가씨가 많이 아프십니다!\\n스트레스가 너무 높았던 것 같습니다.", "집사"), 14, "CloseCallback");
            SLMgr.ShowMessage(PPUtil.NSLocalizedString("치료 하시겠습니까?", ""), "SickOkCallback", "SickCancelCallback");
            break;
        }

        // Runs after every case, including those that opened a yes/no prompt, so touch is back on
        // while that prompt is shown.
        game.Save();
        TouchEnable();
		_isEventTime = false;
    }

    /// <summary>
    /// Fills the mission reward type and value. Type 100 is a special case that passes 2.0 to
    /// SetAbility for each of the four assessment stats. Any other type is cast to eStat and given
    /// missionValue.
    /// </summary>
    void CheckMissionSuccCallback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        int missionType = 0;
        int missionValue = 0;

        game.mission.GetReward(ref missionType, ref missionValue);

        if (missionType == 100)
        {
            actor.SetAbility(eStat.aMartialArtsAssessment, 2.0f);
            actor.SetAbility(eStat.aHouseworkAssessment, 2.0f);
            actor.SetAbility(eStat.aArtsAssessment, 2.0f);
            actor.SetAbility(eStat.aSocialityAssessment, 2.0f);
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성, 가사명성, 예술명성, 사교명성이 각각 2 상승했습니다.", ""), "CheckMissionCallback");
        }
        else
        {
            // For a stat outside the five listed below, the value is still applied but no message
            // appears and CheckMissionCallback is not reached. The message wording is fixed and
            // does not read missionValue.
            actor.SetAbility((eStat)missionType, missionValue);

            if ((eStat)missionType == eStat.aStress)
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("스트레스가 50 감소했습니다.", ""), "CheckMissionCallback");
            else if ((eStat)missionType == eStat.aMartialArtsAssessment)
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("무예명성이 10 상승했습니다.", ""), "CheckMissionCallback");
            else if ((eStat)missionType == eStat.aHouseworkAssessment)
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("가사명성이 10 상승했습니다.", ""), "CheckMissionCallback");
            else if ((eStat)missionType == eStat.aArtsAssessment)
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("예술명성이 10 상승했습니다.", ""), "CheckMissionCallback");
            else if ((eStat)missionType == eStat.aSocialityAssessment)
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("사교명성이 10 상승했습니다.", ""), "CheckMissionCallback");
        }
    }

    /// <summary>
    /// Shared end of the success and failure paths: it clears every mission, saves, and moves on to
    /// the status check.
    /// </summary>
    void CheckMissionCallback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        game.mission.ClearAllMission();
        game.Save();
        CheckCurrentStatus();
    }

    /// <summary>
    /// battleWinCount is handed to the completion test. Success leads through two talks to
    /// CheckMissionSuccCallback, time-over leads to CheckMissionCallback, and a mission still
    /// running or no mission at all goes straight to CheckCurrentStatus.
    /// </summary>
    void CheckMission()
    {
        // 만약 현재 미션이 걸려 있지 않다면 다음(Festival)으로 그냥 패스.
        if (game.mission.IsMissionEmpty() == false)
        {
            // 미션의 성공 여부 판단.
            if (game.mission.IsCompleteMission(battleWinCount) == true)
            {
                PPSoundPlayer.Instance.PlaySound(ePPSoundType.MissionSucc);
                SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("좋았어! 목표 달성!", "딸"), 11, "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("아가씨가 목표달성에 성공하셨습니다.", "집사"), 14, "CheckMissionSuccCallback");
            }
            // 미션 실패 판단.
            else if (game.mission.IsTimeOver() == true)
            {
                PPSoundPlayer.Instance.PlaySound(ePPSoundType.MissionFail);
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("아가씨가 목표달성에 실패하셨습니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(actor.actorName, PPUtil.NSLocalizedString("우잉... 담엔 꼭 성공할꺼야!", "딸 : 목표 달성 실패"), 10, "CheckMissionCallback");
            }
            else
            {
                // 미션이 현재 진행 중 이므로 다음(Festival)으로 그냥 패스.
                CheckCurrentStatus();
            }
        }
        else
        {
            // 미션이 걸려있지 않으므로 다음(Festival)으로 그냥 패스.
            CheckCurrentStatus();
        }
    }

    /// <summary>
    /// In month 10 the festival offer is made and its answers go to FestivalOkCallback or
    /// FestivalCancelCallback. Every other month goes on to CheckMission.
    /// </summary>
    void CheckFestival()
    {
        int year = 0;
        int month = 0;
        int day = 0;

        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        if (month == 10)
        {
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("이번 달은 축제가 있는 달입니다. 축제에 참가하시겠습니까?", ""), "FestivalOkCallback", "FestivalCancelCallback");
        }
        else
        {
            CheckMission();
        }
    }

    /// <summary>
    /// The birthday talk runs only in the actor's birth month while neither present, item 59 or
    /// item 60, is owned. Otherwise the chain moves on to CheckFestival.
    /// </summary>
    void CheckBirthDay()
    {
        int year = 0;
        int month = 0;
        int day = 0;

        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        if (month == actor.actorBirthMonth && PPItemMgr.isOwnItem(59) == false && PPItemMgr.isOwnItem(60) == false)
        {
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
				PPUtil.NSLocalizedString("오~ 주인님 이번 달에 아가씨의 생일이 있습니다. 선물을 미리 사두시면, 생일날 아가씨께 선물을 주실 수 있습니다.", "집사"), 14, "CloseCallback");

            CGameItem gameItem1 = (CGameItem)game.gameItemArray[59];
            CGameItem gameItem2 = (CGameItem)game.gameItemArray[60];

            // The choice is offered when either present is affordable. Example: 300 gold with
            // prices 200 and 500 shows the offer, but picking the dearer present then fails the
            // check in Buy2BirthDayPresentCallback.
            if (actor.gameGold >= gameItem1.itemGold || actor.gameGold >= gameItem2.itemGold)
            {
				SLMgr.ShowBuyBirthDayPresent(PPUtil.NSLocalizedString("선물을 준비하시겠습니까?", ""), "Buy1BirthDayPresentCallback", "Buy2BirthDayPresentCallback", "CancelBirthDayPresentCallback");
            }
            else
            {
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("하지만 지금의 재정상태로는 선물을 준비하실수 없습니다. 안타까운 일입니다.", "집사"), 14, "CloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
					PPUtil.NSLocalizedString("일정을 시작하기 전에는 마켓에서 선물을 준비하실수 있습니다.", "집사"), 14, "CheckBirthDayCompleteCallback");
            }
        }
        else
        {
            CheckFestival();
        }
    }

    /// <summary>
    /// The gold check comes before CloseMessage, so an unaffordable pick leaves the choice dialog
    /// open. An affordable pick closes it, deducts the price, adds item 59 to the owned list,
    /// saves, and ends at CheckBirthDayCompleteCallback.
    /// </summary>
    void Buy1BirthDayPresentCallback()
    {
        Debug.Log(string.Format("Buy1BirthDayPresentCallback"));

        CGameItem gameItem1 = (CGameItem)game.gameItemArray[59];
        if (gameItem1 != null && actor.gameGold >= gameItem1.itemGold)
        {
            if (SLMgr.CloseMessage() == false)
                return;

            if (gameItem1 != null && actor.gameGold >= gameItem1.itemGold)
            {
                PPFlurryAnalytics.LogGold("SPENDGOLD", "생일선물구입:보통", gameItem1.itemGold); // 보통
                actor.gameGold = actor.gameGold - gameItem1.itemGold;
                actor.ownGameItemArray.Add(gameItem1.itemIndex);
                game.Save();
                SLMgr.ShowMessage(PPUtil.NSLocalizedString("생일선물이 준비되었습니다.", ""), "CheckBirthDayCompleteCallback");
            
            }
            else
            {
                CheckFestival();
            }
        }
        else
        {
            // Reset followed by Play(true) restarts the label's colour tween from its start, and
            // this is the only feedback for an unaffordable pick.
            SLMgr.GetCurrentWindow().GetComponent<SystemMessageRef>().labelMessage2.GetComponent<TweenColor>().Reset();
            SLMgr.GetCurrentWindow().GetComponent<SystemMessageRef>().labelMessage2.GetComponent<TweenColor>().Play(true);
        }
    }

    /// <summary>
    /// Same flow as Buy1BirthDayPresentCallback, applied to present item 60.
    /// </summary>
    void Buy2BirthDayPresentCallback()
    {
        Debug.Log(string.Format("Buy2BirthDayPresentCallback"));

        CGameItem gameItem2 = (CGameItem)game.gameItemArray[60];
        if (gameItem2 != null && actor.gameGold >= gameItem2.itemGold)
        {
            if (SLMgr.CloseMessage() == false)
                return;

            if (gameItem2 != null && actor.gameGold >= gameItem2.itemGold)
            {
                PPFlurryAnalytics.LogGold("SPENDGOLD", "생일선물구입:고급", gameItem2.itemGold); // 고급
                actor.gameGold = actor.gameGold - gameItem2.itemGold;
                actor.ownGameItemArray.Add(gameItem2.itemIndex);
                game.Save();
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("생일선물이 준비되었습니다.", ""), "CheckBirthDayCompleteCallback");
            }
            else
            {
                CheckFestival();
            }
        }
        else
        {
            SLMgr.GetCurrentWindow().GetComponent<SystemMessageRef>().labelMessage2.GetComponent<TweenColor>().Reset();
            SLMgr.GetCurrentWindow().GetComponent<SystemMessageRef>().labelMessage2.GetComponent<TweenColor>().Play(true);
        }
    }

    /// <summary>
    /// Declining adds one talk and then ends at CheckBirthDayCompleteCallback like a purchase does.
    /// </summary>
    void CancelBirthDayPresentCallback()
    {
        Debug.Log(string.Format("CancelBirthDayPresentCallback"));
        if (SLMgr.CloseMessage() == false)
            return;

		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), 
			PPUtil.NSLocalizedString("생일에 꼭 선물이 있어야 하는건 아니지만, 아가씨께서 조금 실망하실듯 합니다.", "집사"), 14, "CheckBirthDayCompleteCallback");
    }

    /// <summary>
    /// Every birthday outcome meets here and goes on to CheckFestival.
    /// </summary>
    void CheckBirthDayCompleteCallback()
    {
        if (SLMgr.CloseMessage() == false)
            return;

        CheckFestival();
    }

    /// <summary>
    /// Head of the month-start chain. The new-year greeting, with its callback NewWorkCallback0,
    /// appears only on January 1 when isContinue is false. Otherwise the chain goes straight to
    /// CheckBirthDay.
    /// </summary>
    void CheckNewWork()
    {
        int year = 0;
        int month = 0;
        int day = 0;

        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        if (month == 1 && day == 1 && isContinue == false)
        {
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString("새해가 밝았습니다~", "집사"), 14, "NewWorkCallback0");
        }
        else
        {
            CheckBirthDay();
        }
    }

    void OldActorFadeOutCompleteCallback()
    {
    }
}
