/*
 * Builds and runs a monthly schedule screen. Start creates the overlay layers and instantiates the
 * season backgrounds, a grid, 42 date cells, 31 schedule icons and nine buttons, all parked
 * offscreen at (1000,1000,0); initWithOwner then moves the needed ones into view for the current
 * month. Showing and hiding is done only by moving objects between that parking spot and on-screen
 * positions. Each button's script gets this object as its Target so clicks reach the OnClick
 * methods. The public addScheduleIcon fills consecutive days, records each in MainGameData and
 * starts an iTween chain whose completion callback sets the next UI state. currentIndex and
 * calendarPosition track how far the month is filled; execution needs every day filled, and cancel
 * or icon taps roll them back.
 */
using UnityEngine;
using System.Collections;

public class ScheduleScene : MonoBehaviour {
	private SystemLayerMgr SLMgr;
	public ScheduleSelectPageScene selectScene;
	bool _isShowSelectScene;
	/// <summary>
	/// Showing the select page hides the year on the top panel and hiding it shows the year again,
	/// so panelTopLayer must already be set by Init before this is assigned.
	/// </summary>
	bool isShowSelectScene {
		get {
			return _isShowSelectScene;
		}
		set {
			_isShowSelectScene = value;
			if(value) {
				panelTopLayer.GetComponent<PanelTopControl>().SetIsShowYear(false);
			} else {
				panelTopLayer.GetComponent<PanelTopControl>().SetIsShowYear(true);
			}
		}
	}
	/// <summary>
	/// When test is positive, the current date is replaced by test_year, test_month and test_day
	/// wherever the date is read; the value 10 also makes Start run Test().
	/// </summary>
	public int test;
	public int test_year = 2012;
	public int test_month = 3;
	public int test_day = 1;

	MainGameData game;

	GameObject mBG_spring;
	GameObject mBG_summer;
	GameObject mBG_fall;
	GameObject mBG_winter;
	
	GameObject mHideBG_spring;
	GameObject mHideBG_summer;
	GameObject mHideBG_fall;
	GameObject mHideBG_winter;

	GameObject mGrid;

	GameObject mBtn_Festival;
	GameObject mBtn_Arena;
	GameObject mBtn_MakeSchedule;
	GameObject mBtn_ScheduleExec;
	GameObject mBtn_ScheduleCancel;
	GameObject mBtn_Close;
	GameObject mBtn_Learn;
	GameObject mBtn_PartTime;
	GameObject mBtn_Rest;
	
	exSprite spBG_spring;
	exSprite spBG_summer;
	exSprite spBG_fall;
	exSprite spBG_winter;
	exSprite spBG;
	
	exSprite spHideBG_spring;
	exSprite spHideBG_summer;
	exSprite spHideBG_fall;
	exSprite spHideBG_winter;
	exSprite spHideBG;

	exSprite spGrid;

	UIImageButton btnFestival;
	UIImageButton btnArena;
	UIImageButton btnMakeSchedule;
	UIImageButton btnScheduleExec;
	UIImageButton btnScheduleCancel;
	UIImageButton btnClose;
	UIImageButton btnLearn;
	UIImageButton btnPartTime;
	UIImageButton btnRest;
	
	/// <summary>
	/// posParking is the offscreen spot used to hide objects. posTemp is a scratch vector reused
	/// for every placement, which works because Vector3 is a struct and assigning it to
	/// localPosition copies it.
	/// </summary>
	Vector3 posParking;
	Vector3 posBG;
	Vector3 posTemp;
	Vector3 scaleNormal;
	Vector3 scaleCalendarIcon;
	Vector3 scaleTemp;

	/// <summary>
	/// 42 date cells cover six rows of seven days; 31 icons is the most days a month can hold.
	/// </summary>
	ArrayList aCal = new ArrayList(42);
	ArrayList aIcon = new ArrayList(31);
	/// <summary>
	/// currentIndex is the number of days already scheduled, and so the day offset of the next
	/// icon. calendarPosition is the next free slot in aIcon. Both start at 0 and move together, so
	/// an icon's slot equals its day index.
	/// </summary>
	int currentIndex;
	int currentMonth;
	int _selectedScheduleIconStartIndex;
	int _selectedScheduleIconEndIndex;
	int _scheduleInfoIndex;
	int calendarPosition;
	/// <summary>
	/// Raised once per icon placed and lowered when that icon's bounce scale starts;
	/// OnClickCalendarIcon does nothing while it is above zero.
	/// </summary>
	int AddScheduleIconEventCount;
	bool _canAddScheduleItems;
	bool _isOpenedScheduleInfo;
	bool _canSelectScheduleIcon;

	private GameObject panelTopLayer;

	// Use this for initialization
	void Start () {
		// Order matters: Init creates the objects and caches the sprites that initWithOwner
		// positions.
		Init();
		initWithOwner();
		Test();
	}
	
	// Update is called once per frame
	void Update () {
		// The Android Back key acts like the close button.
		if( Application.platform == RuntimePlatform.Android
		&& Input.GetKeyUp( KeyCode.Escape ) ) {
			OnClickClose();
		}
	}

	void Test() {
		if(test == 10) {
			initWithOwner();
			selectScene.Test();
		}
	}

	void Init() {
		// AddPanelSystemLayer fills SLMgr through ref; SLMgr is later used for the arena
		// confirmation.
		PPUtil.AddPanelSystemLayer(this.gameObject, ref SLMgr);
		PPUtil.AddPanelBottomLayer(this.gameObject);
		panelTopLayer = PPUtil.AddPanelTopLayer(this.gameObject);
		panelTopLayer.GetComponent<PanelTopControl>().isShowActorStatusIcon = false;
		PPUtil.AddPanelLetterBoxLayer(this.gameObject);
		PPUtil.AddScreenshotButton();
		
		game = MainGameData.Instance;

		Reload();
	}

	/// <summary>
	/// Destroys the backgrounds, grid and buttons and drops the cached components. The aCal and
	/// aIcon lists are left as they are.
	/// </summary>
	void Clear() {
		GameObject.Destroy(mBG_spring);
		GameObject.Destroy(mBG_summer);
		GameObject.Destroy(mBG_fall);
		GameObject.Destroy(mBG_winter);
		
		GameObject.Destroy(mHideBG_spring);
		GameObject.Destroy(mHideBG_summer);
		GameObject.Destroy(mHideBG_fall);
		GameObject.Destroy(mHideBG_winter);

		GameObject.Destroy(mGrid);

		spBG_spring = null;
		spBG_summer = null;
		spBG_fall = null;
		spBG_winter = null;
		
		spHideBG_spring = null;
		spHideBG_summer = null;
		spHideBG_fall = null;
		spHideBG_winter = null;

		spGrid = null;

		GameObject.Destroy(mBtn_Festival);
		GameObject.Destroy(mBtn_Arena);
		GameObject.Destroy(mBtn_MakeSchedule);
		GameObject.Destroy(mBtn_ScheduleExec);
		GameObject.Destroy(mBtn_ScheduleCancel);
		GameObject.Destroy(mBtn_Close);
		GameObject.Destroy(mBtn_Learn);
		GameObject.Destroy(mBtn_PartTime);
		GameObject.Destroy(mBtn_Rest);
		
		btnFestival = null;
		btnArena = null;
		btnMakeSchedule = null;
		btnScheduleExec = null;
		btnScheduleCancel = null;
		btnClose = null;
		btnLearn = null;
		btnPartTime = null;
		btnRest = null;
		
		PPUtil.TryMemoryClear();
	}

	void Reload() {
		Clear();

		// Every object is created at the parking position so nothing shows until initWithOwner or
		// a show method moves it.
		posParking.Set(1000, 1000, 0);
		scaleNormal.Set(1, 1, 1);
		
		/*
		 * local backgraud
		 */
		mBG_spring = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Spring") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBG_summer = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Summer") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBG_fall = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Fall") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBG_winter = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Winter") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		
		// A second copy of each season background is made. choiceSeasonBG picks one copy as spBG
		// and the other as spHideBG, an overlay that showHideBG places in front at z -20.
		mHideBG_spring = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Spring") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mHideBG_summer = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Summer") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mHideBG_fall = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Fall") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mHideBG_winter = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_BG_Winter") as GameObject, this.gameObject.transform, posParking, scaleNormal);

		mGrid = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Grid") as GameObject, this.gameObject.transform, posParking, scaleNormal);

		/*
		 * calendar icon
		 */
		ReloadCalendarIcon();

		// Icons are parented to the scene object named CalendarIcon, which must exist or the Find
		// result is null.
		GameObject goCalendarIcon = GameObject.Find("CalendarIcon");
		for(int i=0; i<31; i++) {
			aIcon.Add(PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Icon") as GameObject, goCalendarIcon.transform, posParking, scaleNormal));
		}
		
		/*
		 * menu button
		 */
		mBtn_Festival = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_Festival") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_Arena = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_Arena") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_MakeSchedule = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_MakeSchedule") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_ScheduleExec = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_ScheduleExec") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_ScheduleCancel = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_ScheduleCancel") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_Close = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_Close") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_Learn = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_Learn") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_PartTime = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_PartTime") as GameObject, this.gameObject.transform, posParking, scaleNormal);
		mBtn_Rest = PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Button_Rest") as GameObject, this.gameObject.transform, posParking, scaleNormal);

		btnFestival = mBtn_Festival.GetComponent<UIImageButton>();
		btnArena = mBtn_Arena.GetComponent<UIImageButton>();
		btnMakeSchedule = mBtn_MakeSchedule.GetComponent<UIImageButton>();
		btnScheduleExec = mBtn_ScheduleExec.GetComponent<UIImageButton>();
		btnScheduleCancel = mBtn_ScheduleCancel.GetComponent<UIImageButton>();
		btnClose = mBtn_Close.GetComponent<UIImageButton>();
		btnLearn = mBtn_Learn.GetComponent<UIImageButton>();
		btnPartTime = mBtn_PartTime.GetComponent<UIImageButton>();
		btnRest = mBtn_Rest.GetComponent<UIImageButton>();
		
		// Each button's own script receives this object as Target so its click is routed back
		// here.
		btnFestival.GetComponent<ButtonFestival>().Target = this.gameObject;
		btnArena.GetComponent<ButtonArena>().Target = this.gameObject;
		btnMakeSchedule.GetComponent<ButtonMakeSchedule>().Target = this.gameObject;
		btnScheduleExec.GetComponent<ButtonScheduleExec>().Target = this.gameObject;
		btnScheduleCancel.GetComponent<ButtonScheduleCancel>().Target = this.gameObject;
		btnClose.GetComponent<ButtonClose>().Target = this.gameObject;
		btnLearn.GetComponent<ButtonScheduleLearn>().Target = this.gameObject;
		btnPartTime.GetComponent<ButtonSchedulePartTime>().Target = this.gameObject;
		btnRest.GetComponent<ButtonScheduleRest>().Target = this.gameObject;

		/*
		 * local backgraud
		 */
		spBG_spring = mBG_spring.GetComponent<exSprite>();
		spBG_summer = mBG_summer.GetComponent<exSprite>();
		spBG_fall = mBG_fall.GetComponent<exSprite>();
		spBG_winter = mBG_winter.GetComponent<exSprite>();
		
		spHideBG_spring = mHideBG_spring.GetComponent<exSprite>();
		spHideBG_summer = mHideBG_summer.GetComponent<exSprite>();
		spHideBG_fall = mHideBG_fall.GetComponent<exSprite>();
		spHideBG_winter = mHideBG_winter.GetComponent<exSprite>();

		spGrid = mGrid.GetComponent<exSprite>();
	}

	void ReloadCalendarIcon() {
		GameObject goCalendarBG = GameObject.Find("Calendar");
		// Date cells use a fixed 26-unit scale instead of scaleNormal.
		scaleCalendarIcon.Set(26, 26, -1);
		
		for(int i=0; i<42; i++) {
			aCal.Add(PPUtil.AddPrefabsObject(Resources.Load("Schedule/Schedule_Calendar_Icon") as GameObject, goCalendarBG.transform, posParking, scaleCalendarIcon));
		}
	}

	void initWithOwner() {
        // Resets the fill counters and selection flags; selectScene must be assigned in the
        // inspector because its fields are written directly.
        currentIndex = 0;
        selectScene._selectedPageIndex = -1;
        selectScene._selectedMenuIndex = 3;//_SELECTED_SCHEDULE_SCENE_MENU_NONE;
		_canSelectScheduleIcon = false;
        _canAddScheduleItems = true;
		_isOpenedScheduleInfo = false;

		_selectedScheduleIconStartIndex = -1;
		_selectedScheduleIconEndIndex = -1;
		_scheduleInfoIndex = -1;

		int month = 0;
		
		int year = 0;
		int day = 0;
		game.GetCurrentDate(ref year, ref month, ref day);

		// Clears the game's schedule list so it matches currentIndex = 0.
		game.removeAllSchedule();

		if(test > 0) {
			month = test_month;
		}
		
		/*
		 * local backgraud
		 */
		choiceSeasonBG(month);
		currentMonth = month;
		
		posBG.Set(0, 77, 0);
		spBG.transform.localPosition = posBG;
		
		/*
		 * calendar
		 */
		makeCalendar();
		
		/*
		 * menu
		 */
		showHideBG(true);
		// The festival button appears only in month 10; arena and make-schedule always appear
		// here.
		showMakeMenu(true, month);
		showSystemMenu(false);
		showTaskMenu(false);
		
		/*
		 * close button
		 */
		posTemp.Set(260, 417, -50);
		btnClose.transform.localPosition = posTemp;
		
		game.AddComunityLayerWithNode(this.gameObject);
		game.UpdateDateUIWithScene(this.gameObject);

		game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.SCHEDULE1);
	}

	/// <summary>
	/// The overlay covers the background while the make menu is shown and is parked while days are
	/// being chosen.
	/// </summary>
	void showHideBG(bool isShow) {
		if(isShow) {
			posBG.Set(0, 77, -20);
			spHideBG.transform.localPosition = posBG;
		} else {
			posParking.Set(1000, 1000, 0);
			spHideBG.transform.localPosition = posParking;
		}
	}

	void showMakeMenu(bool isShow, int month) {
		showFestivalButton(isShow, month);
		if(isShow) {
			posTemp.Set(-146, -155, -30);
			btnArena.transform.localPosition = posTemp;
			
			posTemp.Set(150, -155, -30);
			btnMakeSchedule.transform.localPosition = posTemp;
		} else {
			posParking.Set(1000, 1000, 0);
			btnArena.transform.localPosition = posParking;
			btnMakeSchedule.transform.localPosition = posParking;
		}
	}
	
	void showTaskMenu(bool isShow) {
		if(isShow) {
			posTemp.Set(-197, -233, -100);
			btnLearn.transform.localPosition = posTemp;
			
			posTemp.Set(8, -233, -100);
			btnPartTime.transform.localPosition = posTemp;
			
			posTemp.Set(205, -233, -100);
			btnRest.transform.localPosition = posTemp;
		} else {
			posParking.Set(1000, 1000, 0);
			btnLearn.transform.localPosition = posParking;
			btnPartTime.transform.localPosition = posParking;
			btnRest.transform.localPosition = posParking;
		}
	}

	void showSystemMenu(bool isShow) {
		if(isShow) {
			posTemp.Set(145, -208, -100);
			btnScheduleExec.transform.localPosition = posTemp;
			
			posTemp.Set(-142, -208, -1100);
			btnScheduleCancel.transform.localPosition = posTemp;
		} else {
			posParking.Set(1000, 1000, 0);
			btnScheduleExec.transform.localPosition = posParking;
			btnScheduleCancel.transform.localPosition = posParking;
		}
	}
	
	/// <summary>
	/// Maps months to seasons in groups of three: 3–5 spring, 6–8 summer, 9–11 fall, and 12, 1, 2
	/// winter. For example, month 12 selects the winter pair.
	/// </summary>
	void choiceSeasonBG(int month) {
		switch(month) {
		case 3:
		case 4:
		case 5:
			spBG = spBG_spring;
			spHideBG = spHideBG_spring;
			break;
		case 6:
		case 7:
		case 8:
			spBG = spBG_summer;
			spHideBG = spHideBG_summer;
			break;
		case 9:
		case 10:
		case 11:
			spBG = spBG_fall;
			spHideBG = spHideBG_fall;
			break;
		case 12:
		case 1:
		case 2:
			spBG = spBG_winter;
			spHideBG = spHideBG_winter;
			break;
		}
	}
	
	void showFestivalButton(bool isShow, int month) {
		if(month == 10 && isShow) {
			posTemp.Set(0, 153, -30);
			btnFestival.transform.localPosition = posTemp;
		} else {
			posParking.Set(1000, 1000, 0);
			btnFestival.transform.localPosition = posParking;
		}
	}
	
	/// <summary>
	/// Lays out the 42 date cells. The weekday of day 1 comes from counting days since year 1, with
	/// 365 days per year and no leap days, plus the lengths of the earlier months, plus 1, taken
	/// mod 7. For example, in year 1, month 3 with endOfMonth starting 31, 28, totalDays is 60, and
	/// 60 % 7 = 4 leading cells.
	/// </summary>
	void makeCalendar() {
		int year = 0;
		int month = 0;
		int day = 0;
		game.GetCurrentDate(ref year, ref month, ref day);

		if(test > 0) {
			year = test_year;
			month = test_month;
			day = test_day;
		}

		/*
		 * frame
		 */
		posTemp.Set(0, 75, -1);
		spGrid.transform.localPosition = posTemp;
		
		/*
		 * dates
		 */
		month -= 1;
		
		// The top-left cell is at (-234, 258) and each cell is 86 units apart.
		int x = -234;
		int y = 258;

		int totalDays = ((year-1) * 365);
		for(int i=0; i<month; i++) {
			totalDays += game.endOfMonth[i];
		}
		totalDays += 1;

		// modDays is both the number of leading previous-month cells and the column of day 1.
		int modDays = totalDays % 7;
		int currentDay = 0;
		int p = 0;

		// off day
		for(int i=modDays; i>0; i--) {
			int m = month-1;
			if(m < 0) {
				m = 11;
			}

			getOffDay(p, game.endOfMonth[m]-i, new Vector3(x, y, -10));

			x += 86;

			currentDay++;
			p++;
		}
		
		// on day
		for(int i=0; i<game.endOfMonth[month]; i++) {
			getOnDay(p, i, new Vector3(x, y, -10));

			x += 86;
			if( ((i+1+modDays) % 7) == 0) {
				x = -234;
				y -= 86;
			}

			currentDay++;
			p++;
		}
		
		// off day
		for(int i=0; i<(42 - currentDay); i++) {
			getOffDay(p, i, new Vector3(x, y, -10));

			x += 86;
			if( ((i+1+currentDay) % 7) == 0) {
				x = -234;
				y -= 86;
			}
			p++;
		}
	}
		
	/// <summary>
	/// Off days use the b-prefixed sprite names and on days use the d-prefixed names, both keyed by
	/// indexDay+1 in two digits.
	/// </summary>
	void getOffDay(int arrayPos, int indexDay, Vector3 pos) {
		UISprite sp = (aCal[arrayPos] as GameObject).GetComponent<UISprite>();
		sp.spriteName = PPUtil.NS("b{0,2:D2}", indexDay+1);
		sp.transform.localPosition = pos;
	}
	
	void getOnDay(int arrayPos, int indexDay, Vector3 pos) {
		UISprite sp = (aCal[arrayPos] as GameObject).GetComponent<UISprite>();
		sp.spriteName = PPUtil.NS("d{0,2:D2}", indexDay+1);
		sp.transform.localPosition = pos;
	}
	
	void OnClickFestival() {
		Debug.Log("OnClickFestival");
		// battleSceneType tells the battle scene which mode to run: 0 here, 1 for the arena.
		game.battleSceneType = 0;
		Application.LoadLevel("BattleScene");
	}
	
	void OnClickArena() {
		Debug.Log("OnClickArena");
		
		// The callbacks are passed as method-name strings, so renaming arenaOKCallback or
		// arenaCancelCallback breaks the dialog.
		SLMgr.ShowMessage(PPUtil.NSLocalizedString("대련장에 참가합니다. 참가기간은 한달이 소요됩니다. 참가하시겠습니까?", string.Empty), "arenaOKCallback", "arenaCancelCallback");
	}
	
	private void arenaOKCallback() {
		Debug.Log("Arena OK");
		game.battleSceneType = 1;
		Application.LoadLevel("BattleScene");
	}
	
	private void arenaCancelCallback() {
		Debug.Log("Arena Cancel");
		if (SLMgr.CloseMessage() == false)
			return;
	}
	
	/// <summary>
	/// Switches from the make menu to the task menu. Passing month 1 guarantees the festival button
	/// is parked.
	/// </summary>
	void OnClickMakeSchedule() {
		Debug.Log("OnClickMakeSchedule");

		showMakeMenu(false, 1);
		showHideBG(false);
		showTaskMenu(true);
		
		// Menu index 3 means no menu is chosen, so part-time opens by default; otherwise the
		// previous select page reopens.
		if(selectScene._selectedMenuIndex == 3) {
			OnClickPartTime();
		} else {
			reAddScheduleItemSelectPageLayer();
		}
		_canSelectScheduleIcon = false;
	}

	/// <summary>
	/// Runs the month only when currentIndex equals the month's length, meaning every day has an
	/// item; otherwise nothing changes.
	/// </summary>
	void OnClickScheduleExec() {
		Debug.Log("OnClickScheduleExec");
		
		int year = 0;
		int month = 0;
		int day = 0;
		game.GetCurrentDate(ref year, ref month, ref day);

		if(test > 0) {
			year = test_year;
			month = test_month;
			day = test_day;
		}

		month -= 1;
		
		if(currentIndex != game.endOfMonth[month]) {
			Debug.Log("Schedule Not Complete");
			return;
		}

		game.isRunSchedule = true;
		Application.LoadLevel("DefaultScene");
	}
	
	/// <summary>
	/// Throws away every placed day and returns to the make menu for the current month.
	/// </summary>
	void OnClickScheduleCancel() {
		Debug.Log("OnClickScheduleCancel");
		
		removeAllCalendarScheduleIcon();

		showTaskMenu(false);
		showMakeMenu(true, currentMonth);
		showHideBG(true);

		_canSelectScheduleIcon = false;
	}
	
	/// <summary>
	/// If the select page is open, closes it and returns to the task menu. When the game has no
	/// schedule items, it returns to the make menu instead. With no select page open, it leaves for
	/// DefaultScene and flags the return.
	/// </summary>
	void OnClickClose() {
		Debug.Log("OnClickClose");

		showMakeMenu(false, 1);       
		if(isShowSelectScene == true) {
			selectScene.removeObject();
			isShowSelectScene = false;
			
			selectScene._selectedPageIndex = -1;
            selectScene._selectedMenuIndex = 3;//_SELECTED_SCHEDULE_SCENE_MENU_NONE;
			if(game.GetScheduleItemCount() == 0) {
				showMakeMenu(true, currentMonth);
				// Also calls removeAllSchedule on the game and resets the counters, so the empty
				// state is fully restored.
				OnClickScheduleCancel();
				showTaskMenu(false);
				showHideBG(true);
			} else {
				showTaskMenu(true);
				showHideBG(false);
				btnLearn.GetComponent<ButtonScheduleLearn>().StopAction(false);
				btnRest.GetComponent<ButtonScheduleRest>().StopAction(false);
				btnPartTime.GetComponent<ButtonSchedulePartTime>().StopAction(false);
			}
			_canSelectScheduleIcon = true;
		} else {
			MainGameData.Instance.isReturnFromOtherSceneToDefaultScene = true;
			Application.LoadLevel("DefaultScene");
		}
		
	}

	/// <summary>
	/// Re-clicking the active menu keeps its page; only a switch rebuilds the select page at page
	/// 0.
	/// </summary>
	void OnClickLearn() {
		Debug.Log("OnClickLearn");
		
		if(selectScene._selectedMenuIndex != 0/*_SELECTED_SCHEDULE_SCENE_MENU_LEARN*/) {
			selectScene._selectedMenuIndex = 0;// _SELECTED_SCHEDULE_SCENE_MENU_LEARN;
			selectScene._selectedPageIndex = 0;
			selectScene.initSelectPage(selectScene._selectedMenuIndex, selectScene._selectedPageIndex);
			isShowSelectScene = true;
		}
		
		btnLearn.GetComponent<ButtonScheduleLearn>().StartAction();
		btnRest.GetComponent<ButtonScheduleRest>().StopAction(true);
		btnPartTime.GetComponent<ButtonSchedulePartTime>().StopAction(true);
		_canSelectScheduleIcon = false;
	}
	
	public void OnClickPartTime() {
		Debug.Log("OnClickPartTime");

		// Part-time is the only menu that pages on a repeat click, cycling 0, 1, 0 because it
		// wraps at 2.
		if(selectScene._selectedMenuIndex != 1/*_SELECTED_SCHEDULE_SCENE_MENU_PART_TIME*/) {
			selectScene._selectedMenuIndex = 1;//_SELECTED_SCHEDULE_SCENE_MENU_PART_TIME;
			selectScene._selectedPageIndex = 0;
			selectScene.initSelectPage(selectScene._selectedMenuIndex, selectScene._selectedPageIndex);
		}
        else {
			selectScene._selectedPageIndex ++;
            if(selectScene._selectedPageIndex >= 2)
            {
                selectScene._selectedPageIndex = 0;
            }
			selectScene.initSelectPage(selectScene._selectedMenuIndex, selectScene._selectedPageIndex);
		}
		
		btnRest.GetComponent<ButtonScheduleRest>().StopAction(true);
		btnLearn.GetComponent<ButtonScheduleLearn>().StopAction(true);
		btnPartTime.GetComponent<ButtonSchedulePartTime>().StartAction();
		_canSelectScheduleIcon = false;

		isShowSelectScene = true;
	}
	
	void OnClickRest() {
		Debug.Log("OnClickRest [" + selectScene._selectedMenuIndex + "]");
		
		if(selectScene._selectedMenuIndex != 2/*_SELECTED_SCHEDULE_SCENE_MENU_REST*/) {
			selectScene._selectedMenuIndex = 2;//_SELECTED_SCHEDULE_SCENE_MENU_REST;
			selectScene._selectedPageIndex = 0;
			selectScene.initSelectPage(selectScene._selectedMenuIndex, selectScene._selectedPageIndex);
			isShowSelectScene = true;
		}

		btnRest.GetComponent<ButtonScheduleRest>().StartAction();
		btnLearn.GetComponent<ButtonScheduleLearn>().StopAction(true);
		btnPartTime.GetComponent<ButtonSchedulePartTime>().StopAction(true);
		_canSelectScheduleIcon = false;
	}

	/// <summary>
	/// Also the iTween completion target named in case2. The page reopens only when it is not
	/// already shown and fewer than 25 days are filled.
	/// </summary>
	void reAddScheduleItemSelectPageLayer() {
        if(!isShowSelectScene && currentIndex < 25)
        {
			selectScene.initSelectPage(selectScene._selectedMenuIndex, selectScene._selectedPageIndex);
			isShowSelectScene = true;
		}
	}

	/// <summary>
	/// Places length icons starting at day currentIndex, closing the select page first. modDays is
	/// computed as in makeCalendar so icons land on the matching weekday cells.
	/// </summary>
	public void addScheduleIcon(int index, int iconIndex, int length, int gold) {
		if(!_canAddScheduleItems)
			return;

		if(isShowSelectScene == true) {
			selectScene.removeObject();
			isShowSelectScene = false;
		}
		
		int year = 0;
		int month = 0;
		int day = 0;
		game.GetCurrentDate(ref year, ref month, ref day);

		if(test > 0) {
			year = test_year;
			month = test_month;
			day = test_day;
		}

		month -= 1;

		int accumulateDay = ((year-1) * 365);
		for(int i=0; i<month; i++) {
			accumulateDay += game.endOfMonth[i];
		}
		accumulateDay += 1;
		int modDays = accumulateDay % 7;

		// Clamps the item to the days left. In a 31-day month with currentIndex 28 and length 5,
		// length becomes 3.
		if((currentIndex + length) > game.endOfMonth[month]) {
			length = game.endOfMonth[month] - currentIndex;
		}
		// If fewer than five days would remain afterwards, the item is stretched to the month's
		// end. For example, currentIndex 24 and length 5 leave 2, so length becomes 7 and the
		// month reaches 31.
		if(game.endOfMonth[month] - (currentIndex + length) < 5
		&& game.endOfMonth[month] - (currentIndex + length) > 0) {
			length += game.endOfMonth[month] - (currentIndex + length);
		}
		
		int totalLength = length;
		for(int i=0; i<length; i++) {
			// Column and row of the day in the grid. With modDays 4 and currentIndex 0, c is 4 and
			// r is 0, so the icon goes to (88, 282).
			int c = (currentIndex + modDays) % 7;
			int r = (currentIndex + modDays) / 7;
			
			UISprite spIcon = (aIcon[calendarPosition] as GameObject).GetComponent<UISprite>();
			spIcon.GetComponent<ButtonCalendarIcon>().Target = this.gameObject;
			
			spIcon.name = PPUtil.NS("Icon{0}", calendarPosition);
			posTemp.Set(86*c-256, 282-86*r, -2);
			spIcon.transform.localPosition = posTemp;
			spIcon.MakePixelPerfect();
			spIcon.spriteName = PPUtil.NS("{0,2:D2}", index);
			// Starts at zero scale so the bounce in action4 grows it to 82.
			spIcon.transform.localScale = new Vector3(0, 0, 1);
			AddScheduleIconEventCount ++;
            // The icon for the month's last day takes the case1 chain, which ends in readToRun and
            // shows the exec and cancel buttons. The last icon of a shorter item takes case2,
            // which reopens the select page. All other icons take case3, which ends in
            // emptyCallback.
            if (currentIndex + 1 == game.endOfMonth[month])
            {
                case1_action1(spIcon.transform.gameObject, i);
				showTaskMenu(false);
			} else			
			if(i + 1 == length) {
				case2_action1(spIcon.transform.gameObject, i);
			} else {
				case3_action1(spIcon.transform.gameObject, i);
			}

			// The second argument counts the days left in this item. For a length of 3 it is 2, 1,
			// 0, and totalLength stays 3.
			game.AddSchedule(index, length - (i + 1), totalLength, gold);			

			currentIndex ++;
			calendarPosition ++;
		}
	}
	
	

	void case1_action1(GameObject obj, int durationKey) {
		// The MoveTo sets no destination, so it acts as a timer that staggers the pops: icon i
		// waits 0.08*i seconds, for example 0.24 s for i = 3. action1 goes straight to action4.
		iTween.MoveTo(obj,iTween.Hash(
									"time", 0.08f*durationKey,
									"oncomplete", "case1_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case1_action2(GameObject obj) {
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.0001f,		
									"alpha", 0.5f,
									"oncomplete", "case1_action3",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case1_action3(GameObject obj) {
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.2f,		
									"alpha", 1.0f,
									"oncomplete", "case1_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case1_action4(GameObject obj) {
		// Bounces the icon up to 82. The counter drops when the scale starts, not when it ends.
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.4f,
									"x", 82,
									"y", 82,
									"easetype", iTween.EaseType.easeOutBounce,
									"oncomplete", "readToRun",
									"oncompletetarget", this.gameObject));
		AddScheduleIconEventCount--;
	}
	void case1_action5(GameObject obj) {
		// Grows the icon to 90.2 and then, in action6, settles it at 82, ending with the same
		// callback as action4.
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 90.2f,
									"y", 90.2f,
									"oncomplete", "case1_action6",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case1_action6(GameObject obj) {
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 82,
									"y", 82,
									"oncomplete", "readToRun",
									"oncompletetarget", this.gameObject));
		AddScheduleIconEventCount--;
	}
	void case2_action1(GameObject obj, int durationKey) {
		iTween.MoveTo(obj,iTween.Hash(
									"time", 0.08f*durationKey,
									"oncomplete", "case2_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case2_action2(GameObject obj) {
		// The case2 pair sets alpha to 0.5 at once, then fades back to 1 over 0.2 s before the
		// action4 bounce.
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.0001f,		
									"alpha", 0.5f,
									"oncomplete", "case2_action3",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case2_action3(GameObject obj) {
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.2f,		
									"alpha", 1.0f,
									"oncomplete", "case2_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case2_action4(GameObject obj) {
		// Differs from case1_action4 only in its completion method.
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.4f,
									"x", 82,
									"y", 82,
									"easetype", iTween.EaseType.easeOutBounce,
									"oncomplete", "reAddScheduleItemSelectPageLayer",
									"oncompletetarget", this.gameObject));
		AddScheduleIconEventCount--;
	}
	void case2_action5(GameObject obj) {
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 90.2f,
									"y", 90.2f,
									"oncomplete", "case2_action6",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case2_action6(GameObject obj) {
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 82,
									"y", 82,
									"oncomplete", "reAddScheduleItemSelectPageLayer",
									"oncompletetarget", this.gameObject));
		AddScheduleIconEventCount--;
	}
	void case3_action1(GameObject obj, int durationKey) {
		iTween.MoveTo(obj,iTween.Hash(
									"time", 0.08f*durationKey,
									"oncomplete", "case3_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case3_action2(GameObject obj) {
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.0001f,		
									"alpha", 0.5f,
									"oncomplete", "case3_action3",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case3_action3(GameObject obj) {
		iTween.FadeTo(obj,iTween.Hash(
									"time", 0.2f,		
									"alpha", 1.0f,
									"oncomplete", "case3_action4",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case3_action4(GameObject obj) {
		// Ends in emptyCallback, so middle icons trigger no state change.
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.4f,
									"x", 82,
									"y", 82,
									"easetype", iTween.EaseType.easeOutBounce,
									"oncomplete", "emptyCallback",
									"oncompletetarget", this.gameObject));
		AddScheduleIconEventCount--;
	}
	void case3_action5(GameObject obj) {
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 90.2f,
									"y", 90.2f,
									"oncomplete", "case3_action6",
									"oncompletetarget", this.gameObject,
									"oncompleteparams", obj));
	}
	void case3_action6(GameObject obj) {
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 82,
									"y", 82,
									"oncomplete", "emptyCallback",
									"oncompletetarget", this.gameObject));
	}
	
	/// <summary>
	/// Runs once the month is full: shows exec and cancel, hides the tasks, resets the select state
	/// to none, and allows icon taps to remove days.
	/// </summary>
	void readToRun() {
	    showSystemMenu(true);
		showTaskMenu(false);
		
		selectScene._selectedPageIndex = -1;
        selectScene._selectedMenuIndex = 3;
		
		_canSelectScheduleIcon = true;
	}
	
	void removeAllCalendarScheduleIcon() {
		// Parks all 31 icons and zeroes both counters so filling restarts at day 0, slot 0.
		game.removeAllSchedule();
		
		currentIndex = 0;
		
		showSystemMenu(false);
		showTaskMenu(true);
		
		posParking.Set(1000, 1000, 0);
		for(int i=0; i<31; i++) {
			(aIcon[i] as GameObject).transform.localPosition = posParking;
		}
		
		calendarPosition = 0;
		currentIndex = 0;
		
		selectScene._selectedMenuIndex = 3;
	}
	
	/// <summary>
	/// Runs after the first icon of a removed block finishes shrinking; icon taps are re-enabled
	/// only if some days remain.
	/// </summary>
	void removeScheduleIconCompleteCallback() {
		_selectedScheduleIconStartIndex = -1;
		_selectedScheduleIconEndIndex = -1;
		
        selectScene._selectedMenuIndex = 3;
		if(currentIndex > 0)
			_canSelectScheduleIcon = true;
		
		showTaskMenu(true)	;
	}
		
	void removeScheduleIcon() {
		Debug.Log("1 startIndex=" + _selectedScheduleIconStartIndex + " endIndex=" + _selectedScheduleIconEndIndex + "," + calendarPosition);
		// The count removed is end - start + 1. The counters then rewind to start, which is valid
		// because the icon slot equals the day index.
		game.removeSchedule(_selectedScheduleIconStartIndex, _selectedScheduleIconEndIndex - _selectedScheduleIconStartIndex + 1);
		currentIndex = _selectedScheduleIconStartIndex;
		calendarPosition = _selectedScheduleIconStartIndex;
		showSystemMenu(false);
		
		int i = 0;
		Debug.Log("2 startIndex=" + _selectedScheduleIconStartIndex + " endIndex=" + _selectedScheduleIconEndIndex + "," + calendarPosition);
		// Shrinks from the end of the block back to the start. Every shrink lasts 0.1 s, and only
		// the start icon carries the completion callback.
		for(int iconPosition=_selectedScheduleIconEndIndex; iconPosition>=_selectedScheduleIconStartIndex; iconPosition--) {
			Debug.Log(iconPosition);
			UISprite spIcon = (aIcon[iconPosition] as GameObject).GetComponent<UISprite>();
			if(iconPosition != _selectedScheduleIconStartIndex) {
				Debug.Log("1 " + spIcon.name + " " + iconPosition);
				removeAction1(spIcon.transform.gameObject);
			} else {
				Debug.Log("2 " + spIcon.name + " " + iconPosition);
				removeAction2(spIcon.transform.gameObject);
			}
			
			i ++;
		}
	}
	
	void removeAction1(GameObject obj) {
		Debug.Log("11 " + obj.name);
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 0,
									"y", 0
									));
	}
	void removeAction2(GameObject obj) {
		Debug.Log("22 " + obj.name);
		iTween.ScaleTo(obj,iTween.Hash(
									"isLocal", true,
									"time", 0.1f,
									"x", 0,
									"y", 0,
									"oncomplete", "removeScheduleIconCompleteCallback",
									"oncompletetarget", this.gameObject
									));
	}

	/// <summary>
	/// Ignores which icon was tapped and removes a block based on how full the month is. With
	/// currentIndex 31 it removes days 20..30; with currentIndex 20 it removes 10..19.
	/// </summary>
	void OnClickCalendarIcon() {
		if(AddScheduleIconEventCount > 0 || !_canSelectScheduleIcon)
			return;
		
		int startIndex = -1;
		int endIndex = -1;
		
		if(currentIndex > 20) {
			startIndex = 20;
			endIndex = currentIndex - 1;
		} else if(currentIndex > 10) {
			startIndex = 10;
			endIndex = 19;
		} else {
			startIndex = 0;
			endIndex = 9;
		}
		_selectedScheduleIconStartIndex = startIndex;
		_selectedScheduleIconEndIndex = endIndex;
		
		removeScheduleIcon();
	}
	
	/// <summary>
	/// Lets case3 chains name a completion method that does nothing.
	/// </summary>
	void emptyCallback() {}
}
