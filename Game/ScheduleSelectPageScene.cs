/*
 * Builds and runs the schedule picker: a background panel, two divider lines, a title, an info
 * popup, prev/next page buttons and a grid of schedule icons for the chosen menu. Start calls
 * Reload to create every widget at the parking position, and initSelectPage later moves them into
 * view and fills a grid. Icons come from createNewGrid, which runs on open and on each page
 * change; a page change slides a new grid in and destroys the old one after a delay. The isMoving
 * flag blocks page changes and icon clicks until that delay ends. A click on an icon looks up its
 * schedule entry and passes it to parentScene.
 */
using UnityEngine;


public class ScheduleSelectPageScene : MonoBehaviour
{
	public ScheduleScene parentScene;
	private MainGameData game;

	GameObject mSelectPage_BG;
	GameObject mSelectPage_Line_1;
	GameObject mSelectPage_Line_2;
	GameObject mSelectPage_Title;

	GameObject mIcon;
	GameObject mIcon2;
	GameObject mIconInfo;

	UISprite spSelectPage_BG;
	UISprite spSelectPage_Line_1;
	UISprite spSelectPage_Line_2;
	UISprite spSelectPage_Title;
	GameObject gridControl;

	/// <summary>
	/// Found by name in Start and not used again in this class.
	/// </summary>
	GameObject parking;
	/// <summary>
	/// Out-of-the-way position, (1000, 1000, 0) wherever it is set, that widgets are moved to when
	/// they should not show.
	/// </summary>
	Vector3 posParking;
	Vector3 posBG;
	/// <summary>
	/// Shared scratch vector, overwritten by nearly every method, so its value means nothing
	/// between calls.
	/// </summary>
	Vector3 posTemp;
	Vector3 scaleNormal;
	Vector3 scaleCalendarIcon;
	Vector3 scaleTemp;

	/// <summary>
	/// Menu 0, 1 or 2 picks the icon set; only menu 1 has two pages, so _selectedPageIndex matters
	/// only there.
	/// </summary>
	public int _selectedMenuIndex;
	public int _selectedPageIndex;
	public bool _isOpenScheduleInfo;
	public bool _canAddScheduleItems;
	/// <summary>
	/// Set on release or after a swipe has turned the page, so one press can turn at most one page.
	/// </summary>
	bool isTouchRelease = false;
	/// <summary>
	/// Pointer position at the start of the press, which the swipe distance is measured from.
	/// </summary>
	Vector2 lastTouchPos;
	/// <summary>
	/// True from a page slide until deleteOldGrid runs, and reset by initSelectPage.
	/// </summary>
	public bool isMoving = false;

	/// <summary>
	/// currentGrid holds the icons on screen; oldGrid holds the grid sliding away until
	/// deleteOldGrid destroys it.
	/// </summary>
	GameObject currentGrid = null;
	GameObject oldGrid = null;

	/// <summary>
	/// Icon prefab, which must carry a ButtonScheduleIconControl, because createNewGrid calls it on
	/// every copy.
	/// </summary>
	public GameObject card;

	GameObject mBtnNext;
	GameObject mBtnPrev;

	/// <summary>
	/// Reload must run before hideAllScheduleIcon, because hideAllScheduleIcon uses the page
	/// buttons that Reload creates.
	/// </summary>
	void Start ()
	{
		game = MainGameData.Instance;

		gridControl = GameObject.Find ("Grid");
		parking = GameObject.Find ("Parking");

		Reload ();
		hideAllScheduleIcon ();
	}

	/// <summary>
	/// Wired to the background's onPress in Reload; a press records its start point, and a release
	/// hides the info popup and ignores further drags.
	/// </summary>
	void OnPress (GameObject go, bool isPress)
	{
        if (isPress)
        {
            UICamera.MouseOrTouch touch1 = UICamera.currentTouch;
            lastTouchPos = touch1.pos;
            Debug.Log("UIEventListener OnPress true");
            isTouchRelease = false;
        }
        else
        {
            Debug.Log("UIEventListener OnPress false");

            mIconInfo.GetComponent<ScheduleIconInfoControl>().Hide();
            isTouchRelease = true;
        }
	}

	public void OnPressIcon (bool isPress)
	{
		OnPress (gameObject, isPress);
	}

	public void OnDragIcon (Vector2 delta)
	{
		Debug.Log ("@@@@@@@@@@@ " + delta.x + ", " + delta.y);
		OnDrag (gameObject, delta);
	}

	/// <summary>
	/// Turns a horizontal swipe of more than 100 units from the press point into a page change.
	/// Example: press at x=500, pointer now at x=380, so 120 to the left and NextPage runs; at
	/// x=620 PrevPage runs; at x=450 it returns without acting.
	/// </summary>
	void OnDrag (GameObject go, Vector2 delta)
	{
		if (isTouchRelease) {
			return;
		}

		UICamera.MouseOrTouch touch = UICamera.currentTouch;
        Vector2 dragTouchPos = touch.pos;

        Debug.Log("touch.pos x=" + touch.pos.x + ", y= " + touch.pos.y);
        Debug.Log("OnDrag  X=" + delta.x + "," + delta.y);


        int dir = 0;
		if (dragTouchPos.x > lastTouchPos.x && dragTouchPos.x - lastTouchPos.x > 100f) {
			dir = 2;
		} else if (dragTouchPos.x < lastTouchPos.x && lastTouchPos.x - dragTouchPos.x > 100f) {
			dir = 1;
		} else {
			return;
		}

		// After a page turn, the start point is cleared and the release flag is set, so the rest
		// of this drag does nothing until the next press.
		if (dir == 1) {
            lastTouchPos = Vector2.zero;
			NextPage ();
			isTouchRelease = true;
		} else if (dir == 2) {
            lastTouchPos = Vector2.zero;
            PrevPage ();
			isTouchRelease = true;
		}

		mIconInfo.GetComponent<ScheduleIconInfoControl> ().Hide ();
	}

	/// <summary>
	/// Only menu 1 pages, and only from page 1 back to page 0.
	/// </summary>
	void PrevPage ()
	{
		if (isMoving) {
			return;
		}

		if (_selectedMenuIndex == 0 || _selectedMenuIndex == 2) {
			return;
		}

		if (_selectedMenuIndex == 1 && _selectedPageIndex == 0) {
			return;
		}


		_selectedPageIndex = 0;

		// The new grid starts at x=-883 on the left. The old grid is reparented under it, and a
		// Unity parent change keeps world position, so both move right together as the new grid
		// tweens to the centre at x=-243.
		oldGrid = currentGrid;
		createNewGrid (eSelectScheduleSlideDir.Left);

		oldGrid.transform.parent = currentGrid.transform;
		TweenPosition.Begin (currentGrid, 0.3f, new Vector3 (-243f, 309f, -50f));
		// Called by name through Invoke, so renaming deleteOldGrid breaks it silently. The 0.6 s
		// delay is twice the 0.3 s tween.
		Invoke ("deleteOldGrid", 0.6f);

		isMoving = true;
	}

	/// <summary>
	/// Destroys the old grid, and with it nothing else, since it is a child of the current grid
	/// only in the transform sense; then clears the slide lock.
	/// </summary>
	void deleteOldGrid ()
	{
		Destroy (oldGrid.transform.gameObject);
		isMoving = false;
	}

	/// <summary>
	/// Mirror of PrevPage: only menu 1, page 0 to page 1, with the new grid starting at x=483 on
	/// the right.
	/// </summary>
	void NextPage ()
	{
		if (isMoving) {
			return;
		}

		if (_selectedMenuIndex == 0 || _selectedMenuIndex == 2) {
			return;
		}

		if (_selectedMenuIndex == 1 && _selectedPageIndex == 1) {
			return;
		}

		_selectedPageIndex = 1;

		oldGrid = currentGrid;
		createNewGrid (eSelectScheduleSlideDir.Right);

		oldGrid.transform.parent = currentGrid.transform;
		TweenPosition.Begin (currentGrid, 0.3f, new Vector3 (-243f, 309f, -50f));
		Invoke ("deleteOldGrid", 0.6f);

		isMoving = true;
	}

	/// <summary>
	/// Replaces currentGrid with a new grid of icons for the current menu and page; the caller must
	/// destroy or keep the previous grid. dir sets only the start x: Normal -243 (centred), Left
	/// -883, Right 483.
	/// </summary>
	void createNewGrid (eSelectScheduleSlideDir dir)
	{
		GameObject go = new GameObject ("newGrid");
		go.transform.parent = this.transform;
		currentGrid = go;


		Vector3 posGrid = new Vector3 (-243f, 309f, -50f);
		if (dir == eSelectScheduleSlideDir.Left) {
			posGrid.Set (-883f, 309f, -50f);
		} else if (dir == eSelectScheduleSlideDir.Right) {
			posGrid.Set (483f, 309f, -50f);
		}

		go.transform.localPosition = posGrid;
		go.transform.localScale = new Vector3 (1f, 1f, 1f);

		// Three cells per row, each 200x180; hideInactive leaves out inactive icons from the
		// layout.
		UIGrid uiGrid = go.AddComponent<UIGrid> ();
		uiGrid.cellWidth = 200f;
		uiGrid.cellHeight = 180f;
		uiGrid.maxPerLine = 3;
		uiGrid.arrangement = UIGrid.Arrangement.Horizontal;
		uiGrid.hideInactive = true;

		// Menu 0 shows icons 21 to 26: six icons in two rows.
		if (_selectedMenuIndex == 0) {
			posTemp.Set (-441f, 303f, -50f);

			// Each icon's Init gets posTemp, which moves down 160 every third icon. Example: icons
			// 21 to 23 get y=303 and icons 24 to 26 get y=143.
			int rowIndex = 0;
			int itemIndex = 0;
			for (int iIndex = 21; iIndex <= 26; iIndex++) {
				GameObject cardIcon = (GameObject)Instantiate (card);
				cardIcon.transform.parent = go.transform;
				cardIcon.transform.localPosition = new Vector3 (0f, 0f, -50f);
				cardIcon.transform.localScale = new Vector3 (1f, 1f, 1f);
				cardIcon.GetComponent<ButtonScheduleIconControl> ().Init (posTemp, iIndex);
				cardIcon.GetComponent<ButtonScheduleIconControl> ().Target = gameObject;
				rowIndex++;
				itemIndex++;
				if (rowIndex >= 3) {
					rowIndex = 0;
					posTemp.y -= 160f;
					posTemp.x = -441f;
				}
			}
		} else if (_selectedMenuIndex == 1) {
			// Page 0 shows icons 9 to 17 (three rows), shows the next button at x=303 and parks
			// the prev button.
			if (_selectedPageIndex == 0) {
				posParking.Set (1000f, 1000, 0f);
				mBtnPrev.GetComponent<ButtonSchedulePage> ().Stop (posParking);
				posTemp.Set (303f, 189f, -110f);
				mBtnNext.GetComponent<ButtonSchedulePage> ().Action (posTemp);

				posTemp.Set (-441f, 303f, -50f);

				int rowIndex = 0;
				int itemIndex = 0;
				for (int iIndex = 9; iIndex <= 17; iIndex++) {
					GameObject cardIcon = (GameObject)Instantiate (card);
					cardIcon.transform.parent = go.transform;
					cardIcon.transform.localPosition = new Vector3 (0f, 0f, -50f);
					cardIcon.transform.localScale = new Vector3 (1f, 1f, 1f);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Init (posTemp, iIndex);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Target = gameObject;
					rowIndex++;
					itemIndex++;
					if (rowIndex >= 3) {
						rowIndex = 0;
						posTemp.y -= 160f;
						posTemp.x = -441f;
					}
				}
			} else if (_selectedPageIndex == 1) {
				posTemp.Set (-303f, 189f, -110f);
				mBtnPrev.GetComponent<ButtonSchedulePage> ().Action (posTemp);
				posParking.Set (1000f, 1000, 0f);
				mBtnNext.GetComponent<ButtonSchedulePage> ().Stop (posParking);

				posTemp.Set (-441f, 303f, -50f);

				int rowIndex = 0;
				int itemIndex = 0;
				for (int iIndex = 3; iIndex <= 8; iIndex++) {
					GameObject cardIcon = (GameObject)Instantiate (card);
					cardIcon.transform.parent = go.transform;
					cardIcon.transform.localPosition = new Vector3 (0f, 0f, -50f);
					cardIcon.transform.localScale = new Vector3 (1f, 1f, 1f);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Init (posTemp, iIndex);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Target = gameObject;
					rowIndex++;
					itemIndex++;
					if (rowIndex >= 3) {
						rowIndex = 0;
						posTemp.y -= 160f;
						posTemp.x = -441f;
					}
				}

				for (int iIndex = 18; iIndex <= 20; iIndex++) {
					GameObject cardIcon = (GameObject)Instantiate (card);
					// These three icons also send drags straight to OnDrag, so a swipe that starts
					// on them can turn the page.
					UIEventListener.Get (cardIcon).onDrag = OnDrag;

					cardIcon.transform.parent = go.transform;
					cardIcon.transform.localPosition = new Vector3 (0f, 0f, -50f);
					cardIcon.transform.localScale = new Vector3 (1f, 1f, 1f);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Init (posTemp, iIndex);
					cardIcon.GetComponent<ButtonScheduleIconControl> ().Target = gameObject;
					rowIndex++;
					itemIndex++;
					if (rowIndex >= 3) {
						rowIndex = 0;
						posTemp.y -= 160f;
						posTemp.x = -441f;
					}
				}
			}
		} else if (_selectedMenuIndex == 2) {
			posTemp.Set (-441f, 303f, -50f);

			int rowIndex = 0;
			int itemIndex = 0;
			for (int iIndex = 1; iIndex <= 2; iIndex++) {
				GameObject cardIcon = (GameObject)Instantiate (card);
				cardIcon.transform.parent = go.transform;
				cardIcon.transform.localPosition = new Vector3 (0f, 0f, -50f);
				cardIcon.transform.localScale = new Vector3 (1f, 1f, 1f);
				cardIcon.GetComponent<ButtonScheduleIconControl> ().Init (posTemp, iIndex);
				cardIcon.GetComponent<ButtonScheduleIconControl> ().Target = gameObject;
				rowIndex++;
				itemIndex++;
				if (rowIndex >= 3) {
					rowIndex = 0;
					posTemp.y -= 160f;
					posTemp.x = -441f;
				}
			}
		}


		// Lays out the children once, then disables the grid so it does not lay them out again
		// later.
		uiGrid.repositionNow = true;
		uiGrid.Reposition ();
		uiGrid.enabled = false;
	}

	void Update ()
	{

	}

	public void Test (){
		Debug.Log ("Test!!!!!!");
	}


	/// <summary>
	/// Destroys the four panel widgets and drops the sprite references, so Reload can rebuild them.
	/// </summary>
	void Clear ()
	{
		Destroy (mSelectPage_BG);
		Destroy (mSelectPage_Line_1);
		Destroy (mSelectPage_Line_2);
		Destroy (mSelectPage_Title);

		spSelectPage_BG = null;
		spSelectPage_Line_1 = null;
		spSelectPage_Line_2 = null;
		spSelectPage_Title = null;

		PPUtil.TryMemoryClear ();
	}


	/// <summary>
	/// Click handler for the next button, wired in Reload; it does nothing outside menu 1.
	/// </summary>
	void OnNextPage ( GameObject go )
	{
		if (_selectedMenuIndex != 1) {
			return;
		}

		NextPage ();
		mIconInfo.GetComponent<ScheduleIconInfoControl> ().Hide ();
	}

	void OnPrevPage ( GameObject go )
	{
		if (_selectedMenuIndex != 1) {
			return;
		}

		PrevPage ();
		mIconInfo.GetComponent<ScheduleIconInfoControl> ().Hide ();
	}

	/// <summary>
	/// Creates every widget at the parking position. initSelectPage later gives them their real
	/// positions.
	/// </summary>
	void Reload ()
	{
		Clear ();

		posParking.Set (1000f, 1000f, 0f);

		scaleTemp.Set (628f, 567f, 1f);
		scaleNormal.Set (1f, 1f, 1f);


		GameObject selectPageGO = GameObject.Find ("SelectPage");


		// The background gets a BoxCollider so presses and drags on empty panel space reach
		// OnPress and OnDrag.
		mSelectPage_BG = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/ScheduleSelectPage_BG") as GameObject, selectPageGO.transform, posParking, scaleTemp);
		mSelectPage_BG.AddComponent<BoxCollider> ();
		UIEventListener.Get (mSelectPage_BG).onPress = OnPress;
		UIEventListener.Get (mSelectPage_BG).onDrag = OnDrag;

		// The two lines and the title reuse the background prefab. Their look comes from the
		// sprite names set at the end, and each line is a 7x554 sprite rotated 90 degrees.
		scaleTemp.Set (7f, 554f, 1f);
		mSelectPage_Line_1 = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/ScheduleSelectPage_BG") as GameObject, selectPageGO.transform, posParking, scaleTemp);
		mSelectPage_Line_2 = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/ScheduleSelectPage_BG") as GameObject, selectPageGO.transform, posParking, scaleTemp);

		mSelectPage_Title = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/ScheduleSelectPage_BG") as GameObject, selectPageGO.transform, posParking, scaleNormal);






		GameObject iconInfoGO = GameObject.Find ("IconInfo");
		mIconInfo = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/ScheduleIconInfo") as GameObject, iconInfoGO.transform, posParking, scaleNormal);


		GameObject GridGO = GameObject.Find ("Grid");

		mBtnNext = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/Button_Page_Indicator") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtnNext.AddComponent<BoxCollider> ();
		UIEventListener.Get (mBtnNext).onClick = OnNextPage;
		
		

		scaleTemp.Set (60f, 72f, 1f);
		mBtnNext.GetComponent<ButtonSchedulePage> ().Init (posParking, scaleTemp, true);

		// The prev button is the same indicator mirrored by a negative x scale.
		mBtnPrev = PPUtil.AddPrefabsObject (Resources.Load ("Schedule/SelectPage/Button_PAge_indicator") as GameObject, this.gameObject.transform, posParking, new Vector3(-1f, 1f, 1f));
		mBtnPrev.AddComponent<BoxCollider> ();
		UIEventListener.Get (mBtnPrev).onClick = OnPrevPage;
		scaleTemp.Set (-60f, 72f, 1f);
		mBtnPrev.GetComponent<ButtonSchedulePage> ().Init (posParking, scaleTemp, false);


		spSelectPage_BG = mSelectPage_BG.GetComponent<UISprite> ();
		spSelectPage_Line_1 = mSelectPage_Line_1.GetComponent<UISprite> ();
		spSelectPage_Line_2 = mSelectPage_Line_2.GetComponent<UISprite> ();
		spSelectPage_Title = mSelectPage_Title.GetComponent<UISprite> ();

		spSelectPage_BG.spriteName = "bg_schedule_item_select_page";
		spSelectPage_Line_1.spriteName = "bg_schedule_item_select_page_line";
		spSelectPage_Line_2.spriteName = "bg_schedule_item_select_page_line";
		spSelectPage_Line_1.transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
		spSelectPage_Line_2.transform.localRotation = Quaternion.Euler (0f, 0f, 90f);
	}

	/// <summary>
	/// Must run after Start, since it uses the sprites Reload creates. It places the panel, sets
	/// the title sprite for the menu and builds a centred icon grid.
	/// </summary>
	public void initSelectPage (int menuIndex, int pageIndex)
	{
		_selectedMenuIndex = menuIndex;
		_selectedPageIndex = pageIndex;

		posTemp.Set (0f, 89f, -40f);
		spSelectPage_BG.transform.localPosition = posTemp;
		posTemp.Set (0f, 188f, -45f);
		spSelectPage_Line_1.transform.localPosition = posTemp;
		posTemp.Set (0f, 0f, -45f);
		spSelectPage_Line_2.transform.localPosition = posTemp;
		posTemp.Set (0f, 420f, -45f);
		spSelectPage_Title.transform.localPosition = posTemp;
		// The menu index is written as two digits into the title sprite name.
		string titleFileName = PPUtil.NS ("ui_schedule_title_{0,2:D2}", _selectedMenuIndex);
		spSelectPage_Title.spriteName = titleFileName;
		spSelectPage_Title.MakePixelPerfect ();




		if (_selectedMenuIndex == 0) {
			showLearnIcon ();
		} else if (_selectedMenuIndex == 1) {
			showWorkIcon ();
		} else if (_selectedMenuIndex == 2) {
			showRestIcon ();
		}


		// The tutorial is shown with this scene as its target.
		game.tutorialMgr.showTutorialWithScene (this, ePP_TUTORIAL_INDEX.SCHEDULE2);


		// Clears the slide lock even if a deleteOldGrid call is still pending.
		isMoving = false;
	}

	/// <summary>
	/// Parks the panel and removes the icons, for when the picker closes.
	/// </summary>
	public void removeObject ()
	{
		posParking.Set (1000, 1000, 0f);
		spSelectPage_BG.transform.localPosition = posParking;
		spSelectPage_Line_1.transform.localPosition = posParking;
		spSelectPage_Line_2.transform.localPosition = posParking;
		spSelectPage_Title.transform.localPosition = posParking;

		hideAllScheduleIcon ();
	}

	/// <summary>
	/// Changes only the stored index; the grid shown stays the same until createNewGrid runs again.
	/// </summary>
	public void setSlideMenuCurrentPageIndex (int pageIndex)
	{
		_selectedPageIndex = pageIndex;
	}


	void showLearnIcon ()
	{
		hideAllScheduleIcon ();


		createNewGrid (eSelectScheduleSlideDir.Normal);
	}

	void showWorkIcon ()
	{
		hideAllScheduleIcon ();

		createNewGrid (eSelectScheduleSlideDir.Normal);
	}

	void showRestIcon ()
	{
		hideAllScheduleIcon ();


		createNewGrid (eSelectScheduleSlideDir.Normal);
	}




	/// <summary>
	/// Parks the "Grid" object, destroys the current icon grid and parks both page buttons.
	/// </summary>
	public void hideAllScheduleIcon ()
	{
		posParking.Set (1000f, 1000f, 0f);
		gridControl.transform.position = posParking;
		if (currentGrid != null) {
			Destroy (currentGrid.transform.gameObject);
		}

		mBtnPrev.GetComponent<ButtonSchedulePage> ().Stop (posParking);
		mBtnNext.GetComponent<ButtonSchedulePage> ().Stop (posParking);
	}

	/// <summary>
	/// Ignored while a page slides. Valid indices 1 to 26 match the icons createNewGrid can build.
	/// </summary>
	void OnClickScheduleIcon (int index)
	{
		if (isMoving) {
			return;
		}


		PPSoundPlayer.Instance.PlaySound (ePPSoundType.Click);

		Debug.Log ("OnClickScheduleIcon(" + index + ")");


		if ((index > 0) && (index < 27)) {
			int scheduleValue = 0;
			int objNo = 0;
			int limitAge = 0;
			int uAge = game.actor.GetAge ();

			// The lookup fills scheduleValue, objNo and limitAge. If limitAge is above the actor's
			// age, nothing is added; for example, limitAge 12 with age 10 returns here.
			PPSchedule.GetScheduleInfo (game.actor, (eSchedule)index, ref scheduleValue, ref objNo, ref limitAge, true);
			if (limitAge > uAge) {
				return;
			}

			// The third argument is always 10.
			parentScene.addScheduleIcon (index, scheduleValue, 10, objNo);
		}
	}

	/// <summary>
	/// Fills and shows the info popup for the pressed icon, with this object as its owner.
	/// </summary>
	public void OnPressScheduleIcon (int index)
	{
		Debug.Log ("OnPressScheduleIcon(" + index + ")");
		mIconInfo.GetComponent<ScheduleIconInfoControl> ().init (gameObject, index);
	}

	void OnPressRelease (int index)
	{
		Debug.Log ("OnPressRelease(" + index + ")");
		mIconInfo.GetComponent<ScheduleIconInfoControl> ().Hide ();
	}

	/// <summary>
	/// Moves the scene's "Info" object to a fixed spot; OnMouseUpScheduleIcon does the same.
	/// </summary>
	void OnReleaseScheduleIcon (int index)
	{
		posTemp.Set (-1f, -169f, -950f);
		GameObject Info = GameObject.Find ("Info");
		Info.transform.localPosition = posTemp;
	}

	void OnMouseUpScheduleIcon (int index)
	{
		posTemp.Set (-1f, -169f, -950f);
		GameObject Info = GameObject.Find ("Info");
		Info.transform.localPosition = posTemp;
	}
}
