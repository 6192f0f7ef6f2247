/*
 * Turns NGUI press, click and drag events on this collider into scene actions on the DefaultScene
 * found on the owner: pinch zoom and panning of the actor panel, swipe detection, double-tap actor
 * moves with a ring marker, and menu opening or closing. InitWithOwner must run before any event,
 * since every handler reads defaultSceneScript; Awake calls it when goOwner is set in the
 * inspector. OnPress stores the press position and time that the release branch, OnDrag and
 * DoubleTap later read. The flags passed to InitWithOwner gate which actions run, and a nonzero
 * tutorial index makes gestures advance the scene's tutorial.
 */
using UnityEngine;

public class Touch_Control : MonoBehaviour {
	public GameObject goOwner;
	public Collider myCollider;
	public DefaultScene defaultSceneScript;

	/// <summary>
	/// Actor panel that pinch zoom scales and drags move, taken from the owner's DefaultScene.
	/// </summary>
	UIPanel actorLayer;
	
	Vector3 touchBeginPosition;
	float touchBeginTime;
	
	/// <summary>
	/// Finger spread at the start of a pinch; 0 means no pinch baseline is recorded yet.
	/// </summary>
	float pinchInitialDistance;
	/// <summary>
	/// Zoom factor applied to the actor panel, kept between 1 and 3 by OnDrag.
	/// </summary>
	float currentZoom;
	
	bool _isCameraMove;
	bool _isActorMove;
	bool _isMenuOpen;
	int _nextTutorialIndex;
	/// <summary>
	/// Set once the delayed tutorial step is scheduled after a double tap; nothing in this class
	/// clears it.
	/// </summary>
	bool _nextTutorialCalled;
	
	UILabel tempUILabel;
	
	/// <summary>
	/// Ring marker shown at a double-tap target.
	/// </summary>
	GameObject mTouchNoti;
	
	/// <summary>
	/// Real time of the last click counted as a first click; reset to 0 after a double click so the
	/// next click starts a new pair.
	/// </summary>
	float mLastClickTime;
	
	/// <summary>
	/// Scale the ring marker pops from each time it appears.
	/// </summary>
	Vector3 touchNotiOriginalScale = new Vector3(129, 49, 1);
	
	void Awake ()
	{
		// The marker is created once and sits at x -1000 until a double tap moves it.
		mTouchNoti = PPUtil.AddPrefabsObject(Resources.Load("Common/ui_common_red_ring_00") as GameObject, gameObject.transform, new Vector3(-1000, 0, -500), new Vector3(0, 0, 0));
		
		iTween.Init(mTouchNoti);
		
		if (goOwner != null) {
			InitWithOwner(goOwner);
		}
	}

	float DistanceBetweenPoints(Vector2 first, Vector2 second)
	{
		float dx = second.x - first.x;
		float dy = second.y - first.y;

		return Mathf.Sqrt(dx * dx + dy * dy);
	}	
	
	public void InitWithOwner(GameObject goOwner)
	{
		// Allows every gesture with tutorial index 0, which leaves the collider disabled.
		InitWithOwner(goOwner, true, true, true, 0);
	}
	
	public void InitWithOwner(GameObject goOwner, bool isCameraMove, bool isActorMove, bool isMenuOpen, int nextTutorialIndex)
	{
		this.goOwner = goOwner;

		// DefaultScene 가져오기
		if(goOwner != null) {
			defaultSceneScript = goOwner.GetComponent<DefaultScene>();
			
			actorLayer = defaultSceneScript.panelActor;
		}
		
		// The collider is enabled only while a tutorial step is active (nonzero index).
		if(myCollider != null) {
			if(nextTutorialIndex == 0) {
				myCollider.enabled = false;
			} else {
				myCollider.enabled = true;
			}
		}
		
		currentZoom = 1.0f;
		
		// Resets the swipe timer so the first release measures from initialization.
		touchBeginTime = Time.time;
		
		_nextTutorialIndex = nextTutorialIndex;
		_isCameraMove = isCameraMove;
		_isActorMove = isActorMove;
		_isMenuOpen = isMenuOpen;
	}
	
	void RunNextTutorial ()
	{
		// Index 0 means no tutorial step, so nothing is shown.
		if(_nextTutorialIndex != 0) {
			defaultSceneScript.ShowNextTutorial(_nextTutorialIndex);
		}
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed)
		{
			if (defaultSceneScript.isMagicTouchMode == true) {
				// 개편 마법 쓸때 터치.. 실행안한다
				return;
			}
			
			// Check Touch Count
			if(Input.touchCount == 2) {
				Touch touch1 = Input.touches[0];
				Touch touch2 = Input.touches[1];
				
				// A second finger down only stores the pinch baseline, leaving the single-touch
				// start position unchanged.
				pinchInitialDistance = DistanceBetweenPoints(touch1.position, touch2.position);
				return;
			}
			
			UICamera.MouseOrTouch touch = UICamera.currentTouch;
			
			Vector2  pos = touch.pos;
			
			touchBeginPosition = pos;
			touchBeginTime = Time.time;
		} else {
			// The release branch also skips everything in magic touch mode, so any pinch baseline
			// stays in place.
			if (defaultSceneScript.isMagicTouchMode == true) {
				return;
			}
			
			// Releasing ends the pinch so the next two-finger drag records a fresh baseline.
			pinchInitialDistance = 0.0f;
			
			UICamera.MouseOrTouch release = UICamera.currentTouch;
			
			Vector2  cur_pos = release.pos;
			
			Vector2 diff = new Vector2(cur_pos.x - touchBeginPosition.x, cur_pos.y - touchBeginPosition.y);
			// The horizontal offset is halved before the swipe test.
			diff = new Vector2(diff.x / 2.0f, diff.y);
			
			if(defaultSceneScript.isMenuOpened == false && _isCameraMove == true) {
				float subTime = Time.time - touchBeginTime;
				
				// Only a quick release to the right counts as a swipe: a press at x 100 released
				// at x 160 within 0.1 s gives diff.x 30, above 20, so slideDistanceX becomes 30;
				// leftward releases give a negative diff.x and are ignored.
				if(subTime <= 0.1f && diff.x > 20.0f) {
					defaultSceneScript.slideDistanceX = diff.x;
				}

				// Restarts the timer so the next release is measured from this one.
				touchBeginTime = Time.time;
			}
		}
	}
	
	void OnClick() {
		//Check MenuCloseButton area..
		if(_isMenuOpen == true) {
			// _isMenuOpen is the permission flag from InitWithOwner, not the scene's current menu
			// state.
			if (_nextTutorialIndex == (int)ePP_TUTORIAL_INDEX.MENU_TOUCH) 
			{
				UICamera.MouseOrTouch touch = UICamera.currentTouch;
				
				Vector2  pos = touch.pos;
				
				// Maps the screen position to a 640 by 960 layout centred on the screen; on a 1280
				// by 1920 screen a touch at (640, 960) becomes (0, 0), inside the accepted box of
				// x -100..100 and y -200..100.
				int mx = (int)((pos.x - (Screen.width / 2)) * (640.0f / Screen.width));
				int my = (int)((pos.y - (Screen.height / 2)) * (960.0f / Screen.height));
		
				if (mx > -100 && mx < 100 && my > -200 && my < 100)
				{
					SingleTap();
				}
			} else {
				SingleTapForClose();
			}
		}
		
		float clickTime = Time.realtimeSinceStartup;
		// Two clicks within 0.25 s of real time form a double click.
		if (mLastClickTime + 0.25f > clickTime)
		{
			// Receive a double-click.
			OnCustomDoubleClick();
			
			mLastClickTime = 0.0f;
		}
		else
		{
			// First click
			mLastClickTime = clickTime;
		}
	}

	void OnCustomDoubleClick()
	{
		if(defaultSceneScript.isMenuOpened == true) {
			return;
		}
		
		if(_isActorMove == true) {
			DoubleTap();
			
			//Next Tutorials..
			if(_nextTutorialIndex != 0 && _nextTutorialCalled == false) {
				_nextTutorialCalled = true;
				
				// A MoveTo with no target position serves as a named 3 s timer whose completion
				// calls RunNextTutorial on this object.
				iTween.MoveTo(gameObject, iTween.Hash("name", "RunNextTutorial", "time", 3.0f, "oncomplete", "RunNextTutorial"));
			}
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if (defaultSceneScript.isMagicTouchMode == true) {
			// 개편 마법 쓸때 터치.. 실행안한다
			return;
		}
		
		if (defaultSceneScript.isMenuOpened == false)
		{
			// 첫번째 요법
			if(Input.touchCount == 2) {
				
				Touch touch1 = Input.touches[0];
				Touch touch2 = Input.touches[1];
				
				float newDistance = DistanceBetweenPoints(touch1.position, touch2.position);
				
				// The first two-finger drag without a baseline only records it; changes under 10
				// pixels either way are ignored.
				if (pinchInitialDistance == 0.0f) { // 시작할때..
					pinchInitialDistance = newDistance;
				} else if (newDistance - pinchInitialDistance > 10) {
					// The baseline isn't updated here, so each drag event adds the full difference
					// again: with a baseline of 200 and a spread of 300, zoom rises by 0.1 per
					// event until capped at 3.
					currentZoom = currentZoom + (newDistance - pinchInitialDistance) / 1000;
					if(currentZoom > 3.0f) {
						currentZoom = 3.0f;
					}
					Debug.Log ("ZoomIn scale : " + string.Format("{0}", currentZoom));			
					actorLayer.transform.localScale = new Vector3(currentZoom, currentZoom, 1.0f);
				} else if (pinchInitialDistance - newDistance > 10) {
					currentZoom = currentZoom - (pinchInitialDistance - newDistance) / 1000;
					if(currentZoom < 1.0f) {
						currentZoom = 1.0f;
					}
					Debug.Log ("ZoomOut scale : " + string.Format("{0}", currentZoom));
					actorLayer.transform.localScale = new Vector3(currentZoom, currentZoom, 1.0f);
				} 
				return;
			}
			
			UICamera.MouseOrTouch touch = UICamera.currentTouch;
			
			Vector2  pos = touch.pos;
			
			Vector2 diff = delta;
			
			//Auto Slide...
			if(defaultSceneScript.isMenuOpened == false && _isCameraMove == true) {
				//Camera Slide..
				if(actorLayer.transform.localScale == new Vector3(1.0f, 1.0f, 1.0f)) {
					// At scale 1 the panel only slides horizontally; once zoomed it also follows
					// vertical drag.
					actorLayer.transform.localPosition = new Vector3(actorLayer.transform.localPosition.x + diff.x, actorLayer.transform.localPosition.y, actorLayer.transform.localPosition.z);
				} else {
					actorLayer.transform.localPosition = new Vector3(actorLayer.transform.localPosition.x + diff.x, actorLayer.transform.localPosition.y + diff.y, actorLayer.transform.localPosition.z);
				}
				
				// Every drag event after the finger has moved more than 200 pixels horizontally
				// from the press point asks for the tutorial step again.
				if (_nextTutorialIndex != 0 && Mathf.Abs(touchBeginPosition.x - pos.x) > 200) {
					defaultSceneScript.ShowNextTutorial(_nextTutorialIndex);
				}
			}
		}
	}
	
	void DoubleTap () {
		int outx = 0;
		int outy = 0;
		
		// DoubleTapMove works from the press x and hands back the marker position through outx and
		// outy.
		defaultSceneScript.DoubleTapMove(touchBeginPosition.x, ref outx, ref outy);
		
		// Only outx is converted from screen pixels to the 640-wide layout and shifted by this
		// object's local x; outy is used as returned.
		outx = (int)((outx - (Screen.width / 2)) * (640.0f / Screen.width)) - (int)transform.localPosition.x;
		mTouchNoti.transform.localPosition = new Vector3(outx, outy, -900);
		// With the scale at zero, ScaleFrom jumps the marker to touchNotiOriginalScale and shrinks
		// it back to zero over 0.5 s.
		mTouchNoti.transform.localScale = Vector3.zero;
		
		iTween.ScaleFrom(mTouchNoti, iTween.Hash("scale", touchNotiOriginalScale, "time", 0.5f));
	}

	void DoubleTapMoveCallback()
	{
	}
	
	void DoMenuOpen() {
		defaultSceneScript.DoMenuOpen();
		
		// The tutorial step follows the menu opening.
		if(_nextTutorialIndex != 0) {
			defaultSceneScript.ShowNextTutorial(_nextTutorialIndex);
		}
	}
	
	void SingleTap () 
	{
		//Actor Layer가 중앙에 있지 않으면 Actor layer를 이동시킨다.
		if(actorLayer.transform.localPosition.x == 0.0f &&
			actorLayer.transform.localPosition.y == 0.0f) {
			DoMenuOpen();
			return;
		}

		// Off-centre, the panel first glides back to the origin over 0.25 s, naming DoMenuOpen as
		// the tween's completion callback.
		iTween.MoveTo(actorLayer.gameObject, iTween.Hash("position", new Vector3(0.0f,0.0f,0.0f), "time", 0.25f, "oncomplete", "DoMenuOpen"));
	}
	
	void SingleTapForClose() {
		defaultSceneScript.DoMenuClose();
	}
}
