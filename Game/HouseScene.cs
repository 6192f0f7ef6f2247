/*
 * Runs a household schedule scene with three tasks (index 9, 10 and 11) that share one flow. On
 * the first run, a talk is shown, an asset bundle is downloaded and the task is restarted; on
 * later runs, sprite clips are loaded from that bundle and played, and each step waits for the
 * clip length divided by the game speed. Control goes do* → houseCompleteCallback →
 * houseSuccCallback, which either runs the next schedule round or shows a closing talk, a day
 * report and then the next schedule. Callbacks are passed as method-name strings, so renaming any
 * of them breaks the chain. lastScheduleItemIndex, _bundleHandleAni, posActor, _doingLeft and the
 * current clips carry state between these callbacks.
 */
using UnityEngine;
using System.Collections;

public class HouseScene : MonoBehaviour {
	
	/// <summary>
	/// Filled in by reference from Init. Every talk, message and schedule dialog in the scene goes
	/// through it.
	/// </summary>
	SystemLayerMgr SLMgr;
	
	/// <summary>
	/// Assigned only in LoadBundle and read by the three load*Resource methods. It is null until a
	/// bundle download has started, so do*(false) depends on LoadBundle having run first.
	/// </summary>
	BundleDownloadHandle _bundleHandleAni;
	
	/// <summary>
	/// Test() maps 10, 20 and 30 to the watering, cleaning and knitting tasks, passing isFirstTime
	/// through.
	/// </summary>
	public int test;
	public bool isFirstTime;
	
	/// <summary>
	/// 9 is watering, 10 is cleaning and 11 is knitting. Each do* method sets it, and it selects
	/// the branch in LoadBundle, firstTimeCallback2 and houseCompleteCallback and is passed to the
	/// schedule info and day report dialogs.
	/// </summary>
	public int lastScheduleItemIndex;
	/// <summary>
	/// Flipped at the end of every houseCompleteCallback, so successive cleaning rounds alternate
	/// the walking direction.
	/// </summary>
	public bool _doingLeft;
	
	private string bgSpriteName = string.Empty;
	
	MainGameData game;
	
	/// <summary>
	/// Speed button instance created in Reload. Each load*Resource call re-initialises its
	/// SpeedControl before loading clips.
	/// </summary>
	GameObject mSpeed;

	void Awake()
	{
		// Releases bundle handles left from earlier scenes before Start loads anything for this
		// one.
		BundleLoader.Instance.ReleaseAllHandles();
	}
	
	void Start()
	{
		// `game` is assigned only after Init and Reload, so neither of them may use it; the do*
		// methods need it set.
		Init ();
		Reload ();
		
		game = MainGameData.Instance;
		game.SetLastSceneScript(this);
		
		
	}
	
	private void Init()
	{
		// SLMgr is returned through the ref argument; the scene cannot show messages before this
		// runs.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		PPUtil.AddPanelBottomLayer(gameObject);
		PPUtil.AddPanelTopLayer(gameObject);
		PPUtil.AddPanelLetterBoxLayer(gameObject);
		PPUtil.AddScreenshotButton();
		
		PPUtil.AddGlobalEventMgr(true);
	}
	
	
	private void Test()
	{
		
		if(test == 10)
		{
			doWatering(isFirstTime);
		}
		
		if(test == 20)
		{
			doClean(isFirstTime);
		}
		
		if(test == 30)
		{
			doKnit(isFirstTime);
		}
				
	}
	
	private void Clear()
	{	
		PPUtil.TryMemoryClear();
	}
	
	void Reload()
	{
		Clear();
		
		// posParking lies far outside the view, and removeHouseObject moves both animated objects
		// there to hide them without deactivating them.
		posParking.Set(1000, 1000, 0);
		scaleNormal.Set(1f,1f,1f);
		
		mSpeed = PPUtil.AddPrefabsObject( Resources.Load("Work/SpeedButton") as GameObject 
			                            ,gameObject.transform
			                            ,new Vector3(0f, 0f, 0f)
			                            ,new Vector3(1f, 1f, 1f)
			                            );
		// The button's SpeedControl gets this scene object as its target.
		mSpeed.GetComponent < SpeedControl >().Target = gameObject;
	}
	
	void removeHouseObject()
	{
		posParking.Set(1000, 1000, 0);
	 	aniActor.transform.localPosition 		= posParking;
		aniObject.transform.localPosition 		= posParking;
	}
	
	/// <summary>
	/// Runs as the close callback of the first-time talk, and directly when the first talk is
	/// skipped. If CloseMessage reports false, the download is not started.
	/// </summary>
	private void firstTimeCallback()
	{
		if( !SLMgr.CloseMessage() )
		{
			return;
		}
		
		// Started by name, so it can only be stopped by name as well.
		StartCoroutine("LoadBundle");		
	}
	
	IEnumerator LoadBundle()
	{
		
		string assetBundleName = string.Empty;
		// An index other than 9–11 leaves the name empty, and that empty name is still passed to
		// GetAssetBundlePath and Download.
		switch(lastScheduleItemIndex)
		{
			case 9:
				assetBundleName = "Work/HouseScene/01_HouseWater";
			break;
			
			case 10:
				assetBundleName = "Work/HouseScene/02_Clean";
			break;

			case 11:
				assetBundleName = "Work/HouseScene/03_Knit";
			break;
		}

		assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
		
		_bundleHandleAni = BundleLoader.Instance.Download( assetBundleName );
		
		// Polls once per frame end. Any state other than InProgress ends the wait, so
		// firstTimeCallback2 runs whether or not the download succeeded.
		while( _bundleHandleAni.state == BundleDownloadState.InProgress )
		{
			yield return new WaitForEndOfFrame();
		}
		
		firstTimeCallback2();
	}
						
	private void firstTimeCallback2()
	{
		
		// Re-enters the current task with firstTime false, which starts the actual work now that
		// the bundle handle exists.
		switch(lastScheduleItemIndex)
		{
			case 9:
				doWatering(false);
			break;
			
			case 10:
				doClean(false);
			break;

			case 11:
				doKnit(false);
			break;
		}
		
	}
	
	
	/// <summary>
	/// Removes the clips added by the previous load so the animators don't accumulate them. The
	/// Unity object truth test is false for null or destroyed clips, which skips removal on the
	/// first load.
	/// </summary>
	private void clearAnimation()
	{
		if(currentActorClip)
		{
			aniActor.RemoveAnimation(currentActorClip);
		}
		if(currentObjectClip)
		{
			aniObject.RemoveAnimation(currentObjectClip);
		}
		
		PPUtil.TryMemoryClear();
	}

	
	/// <summary>
	/// Loads each named clip from the downloaded bundle, applies the current game speed to it and
	/// adds it to its animator. Passing an empty name leaves that animator without a new clip.
	/// </summary>
	private void loadWaterResource(string actorAniName, string objectAniName)
	{
		clearAnimation();
		
		mSpeed.GetComponent<SpeedControl>().Init ();
		
		if(actorAniName != string.Empty)
		{
			currentActorClip = null;
			currentActorClip = _bundleHandleAni.asset.Load( actorAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentActorClip.speed = MainGameData.Instance.aniSpeed;
			aniActor.AddAnimation( currentActorClip );
		}
		
		if(objectAniName != string.Empty)
		{
			currentObjectClip = null;
			currentObjectClip = _bundleHandleAni.asset.Load( objectAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentObjectClip.speed = MainGameData.Instance.aniSpeed;
			aniObject.AddAnimation( currentObjectClip );
		}
		
	}
	
	
	/// <summary>
	/// Follows the same steps as loadWaterResource, for the cleaning clips.
	/// </summary>
	private void loadCleanResource(string actorAniName, string objectAniName)
	{
		clearAnimation();
		
		mSpeed.GetComponent<SpeedControl>().Init ();
		
		if(actorAniName != string.Empty)
		{
			currentActorClip = null;
			currentActorClip = _bundleHandleAni.asset.Load( actorAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentActorClip.speed = MainGameData.Instance.aniSpeed;
			aniActor.AddAnimation( currentActorClip );
		}
		
		if(objectAniName != string.Empty)
		{
			currentObjectClip = null;
			currentObjectClip = _bundleHandleAni.asset.Load( objectAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentObjectClip.speed = MainGameData.Instance.aniSpeed;
			aniObject.AddAnimation( currentObjectClip );
		}	
	}

	/// <summary>
	/// Follows the same steps as loadWaterResource, for the knitting clips.
	/// </summary>
	private void loadKnitResource(string actorAniName, string objectAniName)
	{
		clearAnimation();
		
		mSpeed.GetComponent<SpeedControl>().Init ();
		
		if(actorAniName != string.Empty)
		{
			currentActorClip = null;
			currentActorClip = _bundleHandleAni.asset.Load( actorAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentActorClip.speed = MainGameData.Instance.aniSpeed;
			aniActor.AddAnimation( currentActorClip );
		}
		
		if(objectAniName != string.Empty)
		{
			currentObjectClip = null;
			currentObjectClip = _bundleHandleAni.asset.Load( objectAniName, typeof( exSpriteAnimClip ) ) as exSpriteAnimClip ;
			currentObjectClip.speed = MainGameData.Instance.aniSpeed;
			aniObject.AddAnimation( currentObjectClip );
		}	
	}

	/// <summary>
	/// posActor carries the actor position from a do* method into houseCompleteCallback. Watering's
	/// failure branch also places the object animation there.
	/// </summary>
	private Vector3 posParking, scaleNormal, posSucc, posActor, posObject;
	public exSpriteAnimation aniActor = null;
	public exSpriteAnimation aniObject = null;
	
	private exSpriteAnimClip currentActorClip = null;
	private exSpriteAnimClip currentObjectClip = null;

	/// <summary>
	/// With firstTime set, either the skip flag sends it straight to firstTimeCallback (clearing
	/// the flag so it skips only once) or the info dialog and talk are shown. Otherwise, a true
	/// result from CheckScheduleCondition means no animation is started here.
	/// </summary>
	public void doWatering(bool firstTime)
	{
		lastScheduleItemIndex = 9;
		
		game.UpdateDateUIWithScene(gameObject);
		
		if(firstTime)
		{
			if( MainGameData.Instance.isSkipScheduleFirstTalk )
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString ("집사"), PPUtil.NSLocalizedString ("집안의 화초를 돌보는 일은 쉬운일이 아닙니다. 차근차근 시작해 보죠.", "집사"), 14, "firstTimeCallback");
		}
		else
		{
			if( !game.CheckScheduleCondition(gameObject, SLMgr, "houseSuccCallback", gameObject) )
			{
				loadWaterResource("actor_house_00", string.Empty);
				
				posActor.Set(0, -31, -100);
				aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_house_00");
				
				aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				// The clip plays faster at higher game speed, so the real wait shrinks: a 2 s clip
				// at aniSpeed 2 waits 1 s before houseCompleteCallback.
				float waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseCompleteCallback");
			}
			
		}

	}

	public void doClean(bool firstTime)
	{
		lastScheduleItemIndex = 10;
		
		game.UpdateDateUIWithScene(gameObject);
		
		if(firstTime)
		{
			if( MainGameData.Instance.isSkipScheduleFirstTalk )
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString ("집사"), PPUtil.NSLocalizedString ("집안 청소는 집안일의 가장 기본적인 일입니다. 아가씨 열심히 부탁 드립니다.", "집사"), 14, "firstTimeCallback");
		}
		else
		{
			// The walk lasts one second at normal speed; at aniSpeed 2 it takes 0.5 s.
			float tweenTime = 1f / MainGameData.Instance.aniSpeed;
			
			if( !game.CheckScheduleCondition(gameObject, SLMgr, "houseSuccCallback", gameObject) )
			{
				loadCleanResource("actor_house_03", string.Empty);
				
				// Both sides move 382 units. Going left, x runs from 207 to −175 at unit scale;
				// going right, x runs from −207 to 175 with x scale −1 to mirror the sprite. The
				// tween's oncomplete calls houseCompleteCallback.
				if(_doingLeft)
				{
					posActor.Set(207, -40, -100);
					aniActor.transform.localPosition = posActor;
					aniActor.transform.localScale = new Vector3(1f, 1f, 1f);
					aniActor.Play("actor_house_03");
					
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				
					iTween.MoveTo( aniActor.transform.gameObject, iTween.Hash("isLocal", true, "time", tweenTime, "x", posActor.x - 382f, "easetype", "linear", "oncompletetarget", gameObject, "oncomplete", "houseCompleteCallback") );
				}
				else
				{
					posActor.Set(-207, -40, -100);
					aniActor.transform.localPosition = posActor;
					aniActor.transform.localScale = new Vector3(-1f, 1f, 1f);
					aniActor.Play("actor_house_03");
					
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				
					iTween.MoveTo( aniActor.transform.gameObject, iTween.Hash("isLocal", true, "time", tweenTime, "x", posActor.x + 382f, "easetype", "linear", "oncompletetarget", gameObject, "oncomplete", "houseCompleteCallback") );
				}
			}
			
		}

	}
	
	public void doKnit(bool firstTime)
	{
		lastScheduleItemIndex = 11;
		
		game.UpdateDateUIWithScene(gameObject);
		
		if(firstTime)
		{
			if( MainGameData.Instance.isSkipScheduleFirstTalk )
			{
				MainGameData.Instance.isSkipScheduleFirstTalk = false;
				firstTimeCallback();
				return;
			}
			
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, false, "closeCallback");
			
			SLMgr.ShowTalk(PPUtil.NSLocalizedString ("집사"), PPUtil.NSLocalizedString ("뜨게질은 가장 가정적인 일 중의 하나입니다. 열심히 해주세요.", "집사"), 14, "firstTimeCallback");
		}
		else
		{
			// Unlike the other two tasks, clips are loaded before the condition check, so the
			// bundle is read even when CheckScheduleCondition returns true.
			loadKnitResource("actor_house_06", string.Empty);
			
			if( !game.CheckScheduleCondition(gameObject, SLMgr, "houseSuccCallback", gameObject) )
			{
				posActor.Set(0, -20, -100);
				
				// May replace the default (0, −20) position with the position for an equipped
				// item.
				GetEquipedItemPosition();
				
				aniActor.transform.localPosition = posActor;
				aniActor.Play("actor_house_06");
				
				aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				float waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
				PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseCompleteCallback");
			}
		}

	}
	
	/// <summary>
	/// Checks items 10, 41, 70 and 101 in that order, and the first one equipped wins. If none is
	/// equipped, posActor keeps whatever was set just before the call.
	/// </summary>
	private void GetEquipedItemPosition()
	{
		if(game.IsEquipedItem(10))
		{
			posActor.Set(131, 83, -100);
		}
		else if(game.IsEquipedItem(41))
		{
			posActor.Set(139, 114, -100);
		}
		else if(game.IsEquipedItem(70))
		{
			posActor.Set(111, 104, -100);
		}
		else if(game.IsEquipedItem(101))
		{
			posActor.Set(125, 10, -100);
		}
	}
	
	/// <summary>
	/// Checks the same items in the same order for the result animation. Each x is smaller than in
	/// GetEquipedItemPosition (131→87, 139→101, 111→69, 125→87), and the default is the (−39, −20)
	/// set by the caller.
	/// </summary>
	private void GetEquipedItemPositionSuccFail()
	{
		if(game.IsEquipedItem(10))
		{
			posActor.Set(87, 83, -100);
		}
		else if(game.IsEquipedItem(41))
		{
			posActor.Set(101, 114, -100);
		}
		else if(game.IsEquipedItem(70))
		{
			posActor.Set(69, 104, -100);
		}
		else if(game.IsEquipedItem(101))
		{
			posActor.Set(87, 10, -100);
		}
	}
	
	/// <summary>
	/// Plays the success or failure clip for the current task and adds a success/fail sprite near
	/// the actor. It schedules houseSuccCallback after that clip's scaled length, then reports SUCC
	/// or FAIL and updates the result display. An index outside 9–11 schedules no callback.
	/// </summary>
	void houseCompleteCallback()
	{
		Debug.Log("house Complete!!!!");
		
		if( game.IsScheduleSucc())
		{
			float waitTime = MainGameData.Instance.aniSpeed;
			
			switch(lastScheduleItemIndex)
			{
				case 9:
					loadWaterResource("actor_house_01", string.Empty);
				
					aniActor.Play("actor_house_01");
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
					
					// Watering uses posActor, which doWatering set to (0, −31). The other tasks
					// read the actor's current localPosition, which for cleaning is the tween's
					// end point.
					game.AddSuccFailSpriteWithScene(gameObject, true, posActor);
				
					waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
					PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
				break;
				
				case 10:
					loadCleanResource("actor_house_04", string.Empty);
					
					if(_doingLeft)
					{
						
						aniActor.Play("actor_house_04");
						aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
						
						posSucc.Set(0, 0, -100);
						
						game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
					
						waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
						PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
					}
					else
					{
						
						aniActor.Play("actor_house_04");
						aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
						
						posSucc.Set(0, 0, -100);
						
						game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
					
						waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
						PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
					}
				break;
				
				case 11:
					loadKnitResource("actor_house_07", string.Empty);
					
					posActor.Set(-39, -20, -100);
					
					GetEquipedItemPositionSuccFail();
					
					aniActor.transform.localPosition = posActor;
					
					aniActor.Play("actor_house_07");
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				
					posSucc.Set(0, 0, -100);
					
					game.AddSuccFailSpriteWithScene(gameObject, true, aniActor.transform.localPosition);
				
					waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
					PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
				break;
			}
			
			game.UpdateScheduleResultAbility("SUCC", gameObject);
		}
		else
		{
			float waitTime = MainGameData.Instance.aniSpeed;
			
			switch(lastScheduleItemIndex)
			{
				case 9:
					loadWaterResource("actor_house_02", "obj_house_00");
				
					aniActor.Play("actor_house_02");
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
					
					// The failure object animation is placed at the actor's position.
					aniObject.transform.localPosition = posActor;
				
					aniObject.Play("obj_house_00");
					aniObject.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
				
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
				
					waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
					PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
				break;
				
				case 10:
					loadCleanResource("actor_house_05", string.Empty);
					
					if(_doingLeft)
					{
						aniActor.Play("actor_house_05");
						aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
					
						game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
					
						waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
						PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
					}
					else
					{
						// Going right, the mirrored scale is set again before the failure clip
						// plays.
						aniActor.transform.localScale = new Vector3(-1f, 1f, 1f);
					
						aniActor.Play("actor_house_05");
						aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
					
						game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
					
						waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
						PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
					}
					
				break;
				
				case 11:
					loadKnitResource("actor_house_08", string.Empty);
					
					posActor.Set(-39, -20, -100);
					
					GetEquipedItemPositionSuccFail();
					
					aniActor.transform.localPosition = posActor;
					
					aniActor.Play("actor_house_08");
					aniActor.GetCurrentAnimation().speed = MainGameData.Instance.aniSpeed;
					
					game.AddSuccFailSpriteWithScene(gameObject, false, aniActor.transform.localPosition);
					
					waitTime = aniActor.GetCurrentAnimation().length / MainGameData.Instance.aniSpeed;
					PPUtil.TimeIntervalCallback(gameObject, waitTime, "houseSuccCallback");
				break;
			}
			
			game.UpdateScheduleResultAbility("FAIL", gameObject);
		}
		
		game.UpdateScheduleResultWithScene(gameObject);
		
		// Runs after every task, not only cleaning, so the next cleaning direction depends on how
		// many rounds of any task came before.
		_doingLeft = !_doingLeft;
	}
	/// <summary>
	/// Runs when the closing talk closes. If mastery went up, it queues the info dialog, a talk and
	/// a message whose close applies the bonus. The day report is shown in every case, and closing
	/// it leads to scheduleComplete2Callback.
	/// </summary>
	private void scheduleCompleteCallback()
	{
		if( !SLMgr.CloseMessage() )
		{
			return;
		}
		
		if( game.IsUpgradeMasterly() )
		{
			SLMgr.ShowScheduleInfoWithIndex(lastScheduleItemIndex, true, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString ("집사"), PPUtil.NSLocalizedString ("그동안 너무 고생하신듯 해서 급료를 좀 더 올려드리겠습니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowMessage( PPUtil.NSLocalizedString ("가사명성이 5 상승했습니다.",string.Empty), "levelupCloseCallback");
		}
		
		game.ShowDayReport(SLMgr, lastScheduleItemIndex, "scheduleComplete2Callback");
	}
	
	private void levelupCloseCallback()
	{
		if( !SLMgr.CloseMessage() )
		{
			return;
		}
		
		// The 5 added here matches the figure in the message shown by scheduleCompleteCallback.
		game.SetAbilityWithType(eStat.aHouseworkAssessment, 5);
	}
	
	/// <summary>
	/// Closes the message and ignores CloseMessage's result, unlike the other callbacks.
	/// </summary>
	private void closeCallback()
	{
		SLMgr.CloseMessage();
	}
	
	private void scheduleComplete2Callback()
	{
		if( !SLMgr.CloseMessage() )
		{
			return;
		}
		
		game.RunSchedule();
	}
	
	/// <summary>
	/// Called after each result clip or through CheckScheduleCondition. It hides the actors, then
	/// either runs the next round or, once the schedule is complete, shows a closing talk chosen by
	/// the success count.
	/// </summary>
	private void houseSuccCallback()
	{
		game.CloseScheduleConditionMessage(SLMgr);
		
		removeHouseObject();
		
		if( game.IsScheduleComplete() )
		{
			string talk = null;
			// When every round succeeded, watering (9) gets one line and cleaning and knitting get
			// the other.
			if(game.IsAllSuccSchedule(gameObject))
			{
				if(lastScheduleItemIndex == 9)
				{
					talk = PPUtil.NSLocalizedString ("아가씨 정말 수고 많으셨어요.", "집사");
				}
				else
				{
					talk = PPUtil.NSLocalizedString ("아가씨 정말 수고 많으셨어요. 보너스로 좀 더 넣었습니다.", "집사");
				}
			}
			else if(game.GetSuccScheduleCount() <= 0)
			{
				talk = PPUtil.NSLocalizedString ("좀 피곤하셨나보네요. 남은 일은 제가 할게요.", "집사");
			}
			else
			{
				// The success count replaces the {00} placeholder; with 3 successes, the text
				// shows 3.
				talk = PPUtil.NS(PPUtil.NSLocalizedString ("수고하셨어요. {00}일 많은 도움이 되었습니다.", "집사"), game.GetSuccScheduleCount() );
			}
				
			SLMgr.ShowTalk(PPUtil.NSLocalizedString ("집사"), talk, 14, "scheduleCompleteCallback");
		}
		else
		{
			game.RunSchedule();
		}
	}
	
	/// <summary>
	/// Only logs the click; no speed is changed here.
	/// </summary>
	void OnClickSpeed()
	{
		Debug.Log ("HouseScene OnClickSpeed()");
	}
}
