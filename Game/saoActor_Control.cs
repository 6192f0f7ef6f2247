/*
 * Drives a character's sprite animation by building a clip name from the actor's body type,
 * equipped cloth and requested action, then loading that clip from an asset bundle and playing it
 * on the exSpriteAnimation component. DoIdle, DoHappyAction and DoAngryAction go through
 * DoAnimation, which may queue follow-up clip names and then starts a bundle load. Update polls
 * each frame until the handle has succeeded with the expected asset name, then installs the clip,
 * applies dir and moves the shadow. Non-looping clips without events get an end event that calls
 * DoAnimationComplete, which returns to idle and plays any queued names first. The DoSimple*
 * methods skip the queue and use coroutines that wait on the handle directly.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class saoActor_Control : MonoBehaviour
{
	/// <summary>
	/// Root object that holds DefaultScene and receives the DoMenuOpen message when the actor is
	/// clicked.
	/// </summary>
	public GameObject goRoot;
	public GameObject	panelActor;
	
	// EX2D 관련
	private DefaultScene defaultSceneScript;
	private exSprite mExSpriteScript;
	private exSpriteAnimation mExSpriteAnimationScript;
	private exSpriteAnimClip mExSpriteAnimClip_Current;
	private GameObject mShadow;
	/// <summary>
	/// Indexed by (int)mLastActorAniType, so only types 0 to 2 have a height; the value is the
	/// actor's local y.
	/// </summary>
	private int[]	mActorHeight =	// 캐릭터 종류에 따른 높이 설정
	{-40, -80, -20};
	private PPActor mActor;
	public eActorAniType mLastActorAniType = eActorAniType._End;
	/// <summary>
	/// Names queued here are consumed by DoAnimation ahead of any newly requested action.
	/// </summary>
	private ArrayList lstNextAnimationfileName = new ArrayList(); // 캐릭터 다음 모션 - 다음 모션 재생 시 이 변수를 참조한다.
	/// <summary>
	/// Used as the sprite's x scale, so 1 keeps the drawn facing and -1 mirrors it; it also picks
	/// the shadow's x offset.
	/// </summary>
	public int dir = 1;
	/// <summary>
	/// While true, every DoAnimation request becomes action 1 and the clip loops.
	/// </summary>
	public bool	isMoving = false;
	private BundleDownloadHandle	_bundleHandle;				// 참조하고 있는 asset bundle
	private BundleDownloadHandle	_bundleHandleForRelease;	// 동시에 2개의 에셋이 참조되는 경우 이전의 에셋 참조는 release 해야 한다.
	private string					_bundleFileName = string.Empty;	// 참조하고 있는 asset bundle 의 파일명
	/// <summary>
	/// Set by DoAnimation and cleared by Update once the loaded clip has been installed.
	/// </summary>
	private bool					_isBundleLoading;

	static	private	int	shadowPositionY = -200;

//---------------------------------------------------------------------------
/// Init
//---------------------------------------------------------------------------

	void Awake() {
		iTween.Init(gameObject);
		
		mActor = MainGameData.Instance.actor;
		mExSpriteScript = gameObject.GetComponent<exSprite>();
		// Awake needs a scene object named "Camera" that has a Camera component.
		mExSpriteScript.renderCamera = GameObject.Find("Camera").GetComponent<Camera>();
		
		mExSpriteAnimationScript = gameObject.GetComponent<exSpriteAnimation>();
		mExSpriteAnimClip_Current = null;
		
		defaultSceneScript = goRoot.GetComponent<DefaultScene>();
		
		// Shadow 붙일 위치를 찾아서 붙인다.
		mShadow = PPUtil.AddPrefabsObject(Resources.Load("Common/bg_actor_shadow_00") as GameObject, transform.parent, 
			new Vector3(0, shadowPositionY, 1), new Vector3(1, 1, 1));
				
		UpdateActorPosition();
	}

	/// <summary>
	/// Snaps only the local y to the height for the current actor type, e.g. type 1 gives y = -80;
	/// x and z are kept.
	/// </summary>
	public void UpdateActorPosition() {
		// 다른 처리 중 캐릭터 상태가 바뀌었을 경우 대비해서 높이값도 확인 및 변경해줄 수 있도록 해둔다.
		mLastActorAniType = mActor.GetCurrentActorAniType();
		if( gameObject.transform.localPosition.y != mActorHeight[(int)mLastActorAniType] ) { // 기존값과 다를 때에만 한다.
			gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, 
				mActorHeight[(int)mLastActorAniType], gameObject.transform.localPosition.z);
		}
	}
	
	public void UpdateActorShadow() {
	}

//---------------------------------------------------------------------------
/// Animation
//---------------------------------------------------------------------------

	private void ClearAnimation() {
		if( mExSpriteAnimClip_Current != null ) {
			mExSpriteAnimationScript.Stop();
			mExSpriteAnimationScript.RemoveAnimation(mExSpriteAnimClip_Current);
	
			mExSpriteAnimClip_Current = null;
		}
		
		PPUtil.TryMemoryClear();
	}

	/// <summary>
	/// Example: type 1, an allowed cloth with index 121, not moving, action 3 gives head 95 and
	/// "actor_default_01_95_03"; d2 pads to at least two digits.
	/// </summary>
	private string GetAnimationFileName(int actorActionType) {
		int	actorType					= (int)mLastActorAniType;

		int	actorHeadAniType			= 0;
		CGameItem	cloth = mActor.GetEquipedItem(ePPItemType.Cloth);
		// A missing cloth, or one whose age limit is above the actor's age, falls back to head 0.
		if( cloth != null && cloth.itemAgeLimit <= mActor.GetAge() ) { // [2013/01/30] 제한 나이 미만의 옷은 변경하지 않도록 한다.
			actorHeadAniType = cloth.itemIndex;
		}
		else {
			actorHeadAniType = 0;
		}
		
		string fileName = string.Empty;
		if( isMoving == true ) { 
			actorActionType = 1; // [2013/02/15] 움직일 때와 안 움직일 때를 확실히 구분지어 준다.
		}
		else if( actorActionType == 0 ) { // 0 (Idle) 의 경우 5, 2, 0 (졸기, 회전, Idle) 중 하나의 모션을 임의로 출력
			// Any result other than 0 or 1 falls through to plain idle.
			switch( PPUtil.GetRandom(0, 3) ) {
			case 0: actorActionType = 5; break; // 졸기
			case 1: actorActionType = 2; break; // 회전
			default: actorActionType = 0; break; // Idle
			}
		}

		// Listed cloth indices are grouped so they share one animation set; any other index is
		// used as it is.
		if( actorHeadAniType != 0 ) {
			switch( actorHeadAniType ) {
			case 119:
			case 120:
				actorHeadAniType = 94;
			break;
			case 121:
			case 122:
			case 123:
				actorHeadAniType = 95;
			break;
			case 124:
			case 125:
			case 126:
				actorHeadAniType = 96;
			break;
			case 134:
			case 135:
			case 136:
			case 137:
			case 138:
			case 139:
				actorHeadAniType = 133;
			break;

			}
		}
		
		fileName = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", actorType, actorHeadAniType, actorActionType);
		return fileName;
	}

	private void DoAnimation(int actorActionType) {
		string fileName = string.Empty;
		
		// 재생해야 할 모션이 남있다면 남은 모션을 참조하도록 한다.
		if( lstNextAnimationfileName.Count == 0 ) {
			fileName = GetAnimationFileName(actorActionType);
			
			// [2013/02/27]특별 처리
			if( actorActionType == 3 ) { // Happy 에 대해서는 특별 처리를 한다.
				// Happy plays the "a" clip now; the two queued "b" clips play on the next two
				// DoAnimation calls, such as the ones made through DoAnimationComplete.
				lstNextAnimationfileName.Add(fileName + "b");
				lstNextAnimationfileName.Add(fileName + "b");
				fileName = fileName + "a";
			}
		}
		else {
			fileName = (string)lstNextAnimationfileName[0];
			lstNextAnimationfileName.RemoveAt(0);
		}
		
		LoadActorAniAssetBundle(fileName);

		// Loading is asynchronous; Update finishes the job once the handle is ready.
		_isBundleLoading = true;
	}

	private void LoadActorAniAssetBundle(string actionFileName) {
		// 캐릭터 액션 에니메이션 로딩
		string actorAniFileName = "Default/" + string.Format("Actor{0:d2}/", (int)mLastActorAniType) + actionFileName;
		actorAniFileName = PPUtil.GetAssetBundlePath(actorAniFileName);

		// A request for the name already held does nothing, so the existing handle is reused.
		if (_bundleFileName != actionFileName) {
			// If the held-back handle already holds the wanted clip, the two handles swap and no
			// download starts.
			if (_bundleHandleForRelease != null
			 && _bundleHandleForRelease.state == BundleDownloadState.Success
			 && _bundleHandleForRelease.asset.mainAsset.name == actionFileName) {
				BundleDownloadHandle temp = _bundleHandle;
				_bundleHandle = _bundleHandleForRelease;
				_bundleHandleForRelease = temp;
				_bundleFileName = actionFileName;
				
				_bundleHandle.isUsed = false;
				return;
			}

			// 기존의 에셋을 릴리즈/
			if (_bundleHandle != null) {
				// A handle whose clip has been installed is kept as the release handle rather than
				// freed, and the one it replaces there is released.
				if (_bundleHandle.isUsed) {
					if (_bundleHandleForRelease != null) {
						BundleLoader.Instance.ReleaseHandle(_bundleHandleForRelease);
						_bundleHandleForRelease = null;
					}
					_bundleHandleForRelease = _bundleHandle;
					_bundleHandle = null;
				} else {
					BundleLoader.Instance.ReleaseHandle(_bundleHandle);
					_bundleHandle = null;	
				}
			}

			_bundleFileName = actionFileName;
			_bundleHandle = BundleLoader.Instance.Download(actorAniFileName);
		}
	}
	
	private void Update() {
		// The name check stops a handle from an earlier request from being installed in place of
		// the latest one.
		if (_isBundleLoading
		 && _bundleHandle != null
		 && _bundleHandle.state == BundleDownloadState.Success
		 && _bundleHandle.asset.mainAsset.name == _bundleFileName) {
			_isBundleLoading = false;

			string actionFileName = _bundleFileName;
			_bundleHandle.isUsed = true;
			
			// The old clip is cleared only now, so it keeps playing until the new one is ready.
			ClearAnimation();
			
			mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;
			
			mExSpriteAnimClip_Current.speed = 1.0f;
			
			// 움직이는 중에는 모션이 계속 반복되도록 처리한다.
			if( isMoving ) {
				mExSpriteAnimClip_Current.wrapMode = WrapMode.Loop;
			}
			else if( mExSpriteAnimClip_Current.eventInfos.Count == 0 ) { // 이벤트가 붙어 있는 것은 건드리지 않는다.
				exSpriteAnimClip.EventInfo eventInfo = new exSpriteAnimClip.EventInfo();
				eventInfo.time = mExSpriteAnimClip_Current.length;
				eventInfo.paramType = exSpriteAnimClip.EventInfo.ParamType.None;
				eventInfo.methodName = "DoAnimationComplete";
				// RequireReceiver means DoAnimationComplete must exist on this object.
				eventInfo.msgOptions = SendMessageOptions.RequireReceiver;
				mExSpriteAnimClip_Current.AddEvent(eventInfo);
			}
			
			mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);
			
			// 방향 처리
			mExSpriteScript.scale = new Vector3(dir, 1.0f, 1.0f);
			
			// Played by the file name, which the check above has confirmed equals the clip asset's
			// name.
			mExSpriteAnimationScript.Play(actionFileName);
		
			// 그림자도 조정해준다.
			mShadow.transform.localPosition = new Vector3(dir == 1 ? -10 : 10, shadowPositionY, 1);
		}
	}

	/// <summary>
	/// Called by the end event added in Update; DoIdle plays a queued name first if one exists.
	/// </summary>
	private void DoAnimationComplete() {
		DoIdle();
	}
	
	// Idle 동작 - 완전 별도의 형식으로 처리
	public void DoSimpleIdle() {
		// Uses head 0 and action 0 whatever cloth is worn.
		string fileName = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", (int)mLastActorAniType, 0, 0);
		LoadActorAniAssetBundle(fileName);
		StartCoroutine("DoSimpleIdle2" , fileName);
	}
	private IEnumerator DoSimpleIdle2(string actionFileName) {
		// Waits only while InProgress; any other state goes on to read the asset.
		while (_bundleHandle.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		ClearAnimation();
		_bundleHandle.isUsed = true;
		mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;
		// Without events, the looping idle never calls DoAnimationComplete.
		mExSpriteAnimClip_Current.eventInfos.Clear();
		mExSpriteAnimClip_Current.speed = 1.0f;
		mExSpriteAnimClip_Current.wrapMode = WrapMode.Loop;
		if( mExSpriteAnimClip_Current.eventInfos.Count >= 0 ) {
			mExSpriteAnimClip_Current.eventInfos.Clear();
		}
		mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);
		
		// 방향 처리
		mExSpriteScript.scale = new Vector3(dir, 1.0f, 1.0f);
		
		mExSpriteAnimationScript.Play(actionFileName);
	}

	// Happy 동작 - 완전 별도의 형식으로 처리
	public void DoSimpleHappy_a() {
		string fileName = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", (int)mLastActorAniType, 0, 3);
		fileName += "a";
		LoadActorAniAssetBundle(fileName);
		StartCoroutine("DoSimpleHappy_a2" , fileName);
	}
	/// <summary>
	/// Ends with an event that calls DoSimpleHappy_b, chaining into the looping "b" clip.
	/// </summary>
	private IEnumerator DoSimpleHappy_a2(string actionFileName) {
		while (_bundleHandle.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		_bundleHandle.isUsed = true;
		mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;
		mExSpriteAnimClip_Current.eventInfos.Clear();
		mExSpriteAnimClip_Current.speed = 1.0f;
		if( mExSpriteAnimClip_Current.eventInfos.Count == 0 ) {
			mExSpriteAnimClip_Current.eventInfos.Clear();
		}
		exSpriteAnimClip.EventInfo eventInfo = new exSpriteAnimClip.EventInfo();
		eventInfo.time = mExSpriteAnimClip_Current.length;
		eventInfo.paramType = exSpriteAnimClip.EventInfo.ParamType.None;
		eventInfo.methodName = "DoSimpleHappy_b";
		eventInfo.msgOptions = SendMessageOptions.RequireReceiver;
		mExSpriteAnimClip_Current.AddEvent(eventInfo);
				
		mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);
		
		// 방향 처리
		mExSpriteScript.scale = new Vector3(dir, 1.0f, 1.0f);
		
		mExSpriteAnimationScript.Play(actionFileName);
	}
	public void DoSimpleHappy_b() {
		string fileName = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", (int)mLastActorAniType, 0, 3);
		fileName += "b";
		LoadActorAniAssetBundle(fileName);
		StartCoroutine("DoSimpleHappy_b2" , fileName);
	}
	/// <summary>
	/// Loops with no events, so it keeps playing until another animation replaces it.
	/// </summary>
	private IEnumerator DoSimpleHappy_b2(string actionFileName) {
		while (_bundleHandle.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		_bundleHandle.isUsed = true;
		mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;
		mExSpriteAnimClip_Current.eventInfos.Clear();
		mExSpriteAnimClip_Current.speed = 1.0f;
		mExSpriteAnimClip_Current.wrapMode = WrapMode.Loop;
		
		mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);
		
		// 방향 처리
		mExSpriteScript.scale = new Vector3(dir, 1.0f, 1.0f);
		
		mExSpriteAnimationScript.Play(actionFileName);
	}

	// Walk 동작 - 완전 별도의 형식으로 처리
	public void DoSimpleWalk() {
		// Action 1 with head 0, matching the action used while moving.
		string fileName = string.Format("actor_default_{0:d2}_{1:d2}_{2:d2}", (int)mLastActorAniType, 0, 1);
		LoadActorAniAssetBundle(fileName);
		StartCoroutine("DoSimpleWalk2" , fileName);
	}
	private IEnumerator DoSimpleWalk2(string actionFileName) {
		while (_bundleHandle.state == BundleDownloadState.InProgress) {
			yield return new WaitForEndOfFrame();
		}
		_bundleHandle.isUsed = true;
		mExSpriteAnimClip_Current = _bundleHandle.asset.mainAsset as exSpriteAnimClip;
		mExSpriteAnimClip_Current.eventInfos.Clear();
		mExSpriteAnimClip_Current.speed = 1.0f;
		mExSpriteAnimClip_Current.wrapMode = WrapMode.Loop;
		
		mExSpriteAnimationScript.AddAnimation(mExSpriteAnimClip_Current);
		
		// 방향 처리
		mExSpriteScript.scale = new Vector3(dir, 1.0f, 1.0f);
		
		mExSpriteAnimationScript.Play(actionFileName);
	}

	public void DoIdle() {
		// Height is refreshed first because the actor type may have changed since the last clip.
		UpdateActorPosition();
		DoAnimation(0);
	}

	public void DoHappyAction() {
		// Action 3 starts the happy sequence of one "a" clip followed by two "b" clips.
		DoAnimation(3);
	}

	public void DoAngryAction() {
		DoAnimation(6);
	}

	private void OnClick() {
		// Disabled so repeated taps are ignored until ActorTouchComplete re-enables it after the
		// 0.05 second iTween finishes.
		collider.enabled = false;
		//onClick 호출 시 메뉴창 오픈
		if(!defaultSceneScript.isMenuOpened){
		// The panel is moved to the origin only when the menu is not already open.
		panelActor.transform.localPosition = new Vector3 (0,0,0);
		}
		goRoot.SendMessage("DoMenuOpen", SendMessageOptions.RequireReceiver);
		
		iTween.MoveTo(gameObject, iTween.Hash("time", 0.05f, "oncomplete", "ActorTouchComplete"));
	}
	
	private void ActorTouchComplete() {
		collider.enabled = true;
	}

	// [2013/03/11] 메인 게임 터치 진행 시 이전 터치에서 애니메이션이 아직 끝나지 않아 에러를 내고 멈추는 경우가 있어 추가
	public void ForceStop() {
		// Clearing the flag and the queue makes the next request start from a fresh action instead
		// of leftover queued names.
		isMoving = false;
		lstNextAnimationfileName.Clear();
		
		mExSpriteAnimationScript.Stop();
	}
} // public class saoActor_Control
