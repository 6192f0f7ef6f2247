/*
 * Keeps the whole game state in one shared instance and drives the daily schedule loop. The
 * constructor loads data tables, sets month lengths and calls Init, which builds the word list,
 * reads sound options and resets per-game state. RunSchedule loads the scene for the head of the
 * schedule queue. That scene passes its script to SetLastSceneScript, and runScheduleCollect then
 * dequeues the entry, caches stat deltas and starts the scene's action.
 * UpdateScheduleResultAbility records each day's outcome, and when the queue empties RunSchedule
 * saves and returns to DefaultScene. Other helpers grade endings, set the actor's mood status and
 * map indexes to display names.
 */
using System;
using UnityEngine;
using System.Collections;

/// <summary>
/// Sealed with a private constructor, so the static Instance is the only object of this type, and
/// every scene reads and writes the same fields through it.
/// </summary>
public sealed class MainGameData
{
	// constructor
	private MainGameData() 
	{
		// Documents 폴더를 생성한다.
		PPUtil.CheckDocumentsDirectory();
		
		// Turns FlurryAgent on before any data is loaded; the finalizer later calls its
		// onEndSession.
		FlurryAgent.Instance.ON();
		// The tables are filled before Init runs, because Init reads gameItemArray and
		// endingGoalArray to extend the word list.
		dataTableLoader.LoadGameItemArray(ref gameItemArray);		// 상점 아이템 정보	
		dataTableLoader.LoadEndingGoalArray(ref endingGoalArray);	// 엔딩 목표 정보	
		dataTableLoader.LoadScheduleStatArray(ref scheduleStatArray); // 일정정보
		dataTableLoader.LoadNPCArray(ref npcArray);
		

		// Instance field initializers have already run when the constructor body starts, so the
		// mission is bound to the same PPActor the rest of the class uses.
		mission = new PPMission(actor);
		// Item index 0 marks that no schedule is in progress; RunSchedule tests for it to decide
		// whether a batch is just starting.
		lastScheduleItem.itemIndex = 0;
		
		// 월별일수 초기화
		endOfMonth[ 0] = 31;
		// February is fixed at 28, so with this table a year in GetCurrentDate is always 365 days
		// long.
		endOfMonth[ 1] = 28;
		endOfMonth[ 2] = 31;
		endOfMonth[ 3] = 30;
		endOfMonth[ 4] = 31;
		endOfMonth[ 5] = 30;
		endOfMonth[ 6] = 31;
		endOfMonth[ 7] = 31;
		endOfMonth[ 8] = 30;
		endOfMonth[ 9] = 31;
		endOfMonth[10] = 30;
		endOfMonth[11] = 31;
		
		// isCanSave becomes true here only when PPSaveData00.sav does not exist yet; otherwise it
		// stays false until Load succeeds.
		if(isCanSaveWithoutLoad())
		{
			isCanSave = true;
		}

		// Init must come last, since it reads the loaded tables and calls ResetGameData, which
		// expects mission to exist.
		Init();
	}

    // 맴버변수
	private PPDataTableLoad dataTableLoader = new PPDataTableLoad();
	/// <summary>
	/// The single actor whose stats, gold, items and calendar day every method here reads and
	/// changes.
	/// </summary>
	public PPActor actor = new PPActor();
	public PPMission mission;	// 클리어 정보
    public TutorialMgr tutorialMgr;
	
	/// <summary>
	/// Holds CGameItem entries from the data table; Init copies their names into wordArray.
	/// </summary>
	public ArrayList gameItemArray = new ArrayList(); 	// 상점 아이템 정보	
	public ArrayList wordArray;	 // 한글 번역 배열

	public ArrayList npcArray = new ArrayList();					// NPC 정보			
	public ArrayList endingGoalArray = new ArrayList();			// 엔딩 목표 정보	
	public ArrayList scheduleStatArray = new ArrayList();			// 일정정보

	/// <summary>
	/// CCacheAbilityItem entries, at most one per ability index, holding the stat changes
	/// runScheduleCollect sets up for the current day; RunSchedule clears it on every call.
	/// </summary>
	public ArrayList cacheAbilityArray = new ArrayList();	// 오늘 임시저장 배열	
	/// <summary>
	/// Queue of CScheduleItem entries waiting to run; index 0 is the next day's entry, and
	/// runScheduleCollect removes it when that day is collected.
	/// </summary>
	public ArrayList gameScheduleArray = new ArrayList();	// 일정 리스트진행정보
	/// <summary>
	/// One string per day of the current block, SUCC, FAIL or HOLI; IsScheduleComplete and
	/// IsAllSuccSchedule count these against totalDays.
	/// </summary>
	public ArrayList scheduleResultArray = new ArrayList();
	/// <summary>
	/// The entry currently being run; runScheduleCollect replaces it with the queue head, while
	/// itemIndex 0 means nothing is running.
	/// </summary>
	public CScheduleItem lastScheduleItem = new CScheduleItem();	// 같은 일정 지속 처리

	// 기념일 관련 정보
	public bool birthdayFlag = false;
	public bool valentineFlag = false;
	/// <summary>
	/// Created once per process; because of the explicit static constructor below, C# does not mark
	/// the type beforefieldinit, so the instance is built on first use of the class.
	/// </summary>
	private static readonly MainGameData instance = new MainGameData();

	static MainGameData()
	{
	}

	public static MainGameData Instance
	{
		get
		{
			return instance;
		}
	}

	public int lastStressValue;
	public int allSuccScheduleCount;
	public float aniSpeed = 1.0f;
	public float marketSale = 1.0f;
	public bool isBarEventEnable;
	public bool isEducationFail;
	
	
	private GameObject mWorkStatGuage;
	private GameObject mSucc;
	private GameObject mFail;
	
	/// <summary>
	/// Days per month for indexes 0 to 11; GetCurrentDate subtracts these in order to turn
	/// actor.gameDay into a date.
	/// </summary>
	public int[] endOfMonth = new int[12];
	/// <summary>
	/// -1 means no forced ending; ResetGameData puts it back to -1.
	/// </summary>
	public int forceEndingIndex = -1;

	public bool isFirstTime = false;
	public UnityEngine.MonoBehaviour lastSceneScript = null;
	public eSceneTag lastSceneTag;
	public bool isFirstCreateAndRun = false;
	public eActorAniType currentActorAniType;
    private PPAsyncHandler _pmangPlus = null;

    /// <summary>
    /// Creates the handler on first read: a new GameObject named PmangPlus gets a PPAsyncHandler
    /// component added by type name and is initialised, and later reads return that same object.
    /// </summary>
    public PPAsyncHandler pmangPlus
    {
        get
        {
            if (_pmangPlus == null)
            {
                GameObject g = new GameObject();
                g.name = "PmangPlus";
                _pmangPlus = g.AddComponent("PPAsyncHandler") as PPAsyncHandler;
                _pmangPlus.Init();
            }
            return _pmangPlus;
        }
        set
        {
            // Takes the value only while no handler exists; once the getter or an earlier set has
            // made one, further assignments are ignored.
            if(_pmangPlus == null)
            {
                _pmangPlus = value;
            }
        }
    }

	public MarketMessageControl marketMessage;
	public bool isBGMON;
	public bool isSoundON;

	// 신규 데이터
	public string new_actorName = string.Empty;
	/// <summary>
	/// The new_actor fields hold choices made before a game is created; getRatioWithAbilityType
	/// reads the age, care and type indexes, and -1 is the unset value where one is given.
	/// </summary>
	public int new_actorBirthMonth = -1;
	public int new_actorBirthDay = -1;
	public ArrayList new_actorAbilityArray = new ArrayList();
	public int new_actorAgeIndex = 0;
	public int new_actorCareIndex = 0;
	public int new_actorType = -1;
	public int new_actorEndingIndex = -1;


	public eSchedule actuallyStartGoalSchedule;

	public ePPMarketProvider mMaketProvider = ePPMarketProvider.GoogleJapan;

    public bool bIsMarket = true;
	public int battleSceneType; // 1 = 일반, 3 = 네온사인 2 = 커피숍
    public int battleType = 1;          // 1 = 기본, 2=네온사인
    public bool isShowReport = false;
    public int battleWinCount = 0;

	public bool bPrologueFirst = true;
	

	public eGalleryDefines currentGalleryGroup;	// 현재 가지고 있는 갤러리 그룹값
	public int currentGalleryPage;		// 현제 갤러리 인덱스
	public int clickGalleryIndex;			// 현재 클릭한 갤러리 정보
	public bool isFirstAtHome = false;
	public bool isRunSchedule = false;		// 스케줄 실행한 경우
	public bool continueFlag = false;		// 계속하기 버튼을 누른경우

	public bool battleBirthdayParty = false;		// 생일파티 대전 여부
	
	
	public int battleWinLoseFlag;				// 승패 플래그, 0=패배, 1=승리
	
	public bool isReturnFromRivalBattleToDefaultScene = false;
	public bool isReturnFromOtherSceneToDefaultScene = false;
	
	public bool isScheduleBirthdayParty = false;			// 생일
	public bool isScheduleValentineDay = false;			// 발렌타인데이
	public bool isSkipScheduleFirstTalk = false;			// 특정 스케줄의 시작시 대사를 출력하지 않는다.
	
	public bool isMarketOpenFromMagicTouch = false;		// 마켓 열기 경로
	public bool isItemUseTimeWarp = false;						// 타임워프 사용했는지
	public bool isItemUseTimeBack = false;						// 타임리턴 사용했지
	/// <summary>
	/// Set by the constructor when no save file exists and by a successful Load.
	/// </summary>
	private bool isCanSave = false;

	/// <summary>
	/// Runs when the garbage collector finalizes the instance and ends the FlurryAgent session
	/// started in the constructor.
	/// </summary>
	~MainGameData()
	{
		FlurryAgent.Instance.onEndSession();
	}

    /// <summary>
    /// Builds wordArray from a fixed list of terms, then appends stat names, item names and ending
    /// goal names, skipping any text already present, and finally loads options and resets game
    /// state.
    /// </summary>
    private void Init() 
	{
		string[] workingWord = 
		{
			"요리사", "점쟁이", "요정의 축복", "악마의 낙인", "장학금", "러브레터", "성희롱",
			"모든 교육", "농장:물주기", "가정교사:초등교육", "가정일:화초물주기", "가정일:집청소", "식당:계란후라이", "농장:젖짜기", "식당:카레", "농장:수확", "돌보기:개구리",
			"돌보기:강아지", "가정교사:중등교육", "주점:청소", "가정교사:고등교육", "가정일:뜨게질", "식당:갈비찜", "돌보기:호랑이", "주점:서빙", "주점:춤추기", "교육:과학",
			"교육:언어", "교육:미술", "교육:무용", "교육:예법", "교육:무예", "15%", "5%", "10%", "20%", "휴식",
			"여행", "가정교사 아르바이트", "돌보기 아르바이트", "생일", "선물", "무투대회", "요리대회", "댄스대회",
			"미술대회", "고귀한 루비", 
		};

	
		// ArrayList copies the fixed terms into its own storage, so the Add calls below can grow
		// the list.
		wordArray = new ArrayList(workingWord);
	
		// Covers eStat values 0 to 18, the same 19 abilities that Create copies and
		// GetStatMaxValue scans.
		for(int i = 0 ; i < 19 ; ++ i)
		{
			if(wordArray.Contains(PPUtil.GetStatName((eStat)i)) == false)
				wordArray.Add(PPUtil.GetStatName((eStat)i));
		}

		foreach(CGameItem ownGameItem in gameItemArray)
		{
			if(wordArray.Contains(ownGameItem.itemName) == false)
				wordArray.Add(ownGameItem.itemName);
		}
	 
		// This entry is added without the Contains check used for the other appended words.
		wordArray.Add(PPUtil.NSLocalizedString("동물농장프리터", string.Empty));
		foreach(CEndingGoalItem endingGoalItem in endingGoalArray)
		{
			if(wordArray.Contains(endingGoalItem.goalName) == false)
				wordArray.Add(endingGoalItem.goalName);
		}
		
		
		// Sound options are read from disk first, then actor, mission, tutorial and counters are
		// put into new-game state.
		LoadGameOption();
		ResetGameData();

	}

	
	/// <summary>
	/// Returns all per-game state to a new-game start: actor data, schedule queue and results, day
	/// counters, speed and sale multipliers, missions and tutorial. mission and tutorialMgr are
	/// created here when still null, so Load and Save can rely on them after Init.
	/// </summary>
	public void ResetGameData()
	{
		actor.ResetActorData();
		lastScheduleItem.itemIndex = 0;
		isBarEventEnable = false;
		birthdayFlag = false;
		valentineFlag = false;
		cacheAbilityArray.Clear();
		
		gameScheduleArray.Clear();
		scheduleResultArray.Clear();
		allSuccScheduleCount = 0;
		aniSpeed = 1.0f;
		marketSale = 1f;
		
		// The constructor already creates mission, so this only acts if the public field was set
		// to null from outside.
		if(mission == null)
			mission = new PPMission(actor);
		
		
		mission.ClearAllMission();
        if (tutorialMgr == null)
            tutorialMgr = new TutorialMgr();
        // init runs on every reset, so tutorial progress restarts together with the rest of the
        // game.
        tutorialMgr.init();

		forceEndingIndex = -1;
		isFirstCreateAndRun = false;
		// _End is used as the no-animation-chosen value; Load sets the same value.
		currentActorAniType = eActorAniType._End;
	}

	
	/// <summary>
	/// Starts a new game: resets state, sets name and birthday, and copies the first 19 values of
	/// abilitys, which must hold at least 19 entries. With transmission set, item ids saved in
	/// PPSaveData04.sav are appended to the actor's owned items, and a missing file clears them. It
	/// ends by loading global data and flags a first run when none was found.
	/// </summary>
	public void Create(string name, int month, int day, float[] abilitys, bool transmission)
	{
		ResetGameData();

		actor.actorName = name;
		actor.actorBirthMonth = month;
		actor.actorBirthDay = day;
		
		for(int i = 0 ; i < 19 ; ++ i)
		{
			actor.gameAbilitys[i] = abilitys[i];
		}
		
		// 이어하기 버튼, 버블루트 인서트 데이터 확인
		if(transmission)
		{
			// Only this branch touches owned items; when transmission is false the list stays as
			// ResetGameData left it.
			if(PPUtil.isSaveFileExisted("PPSaveData04.sav"))
			{
				ArrayList loadedGameItemArray = PPUtil.Load("PPSaveData04.sav");
				if(loadedGameItemArray != null)
				{
					// Each element is unboxed as int, so the loaded list must hold only int
					// values.
					foreach(int itemId in loadedGameItemArray)
					{
						actor.ownGameItemArray.Add(itemId);
					}
				}
			}
			else
			{
				// 이어하기가 없으면 소유하고 있는 마법의 종이를 지운다.
				actor.ownGameItemArray.Clear();
			}
		}
		
		// 가장 최근 데이터를 읽어온다.
		if(actor.LoadGlobal())
		{
			isFirstCreateAndRun = false;
		}
		else
		{
			// LoadGlobal returning false sets isFirstCreateAndRun and reports achievement 4068
			// through the lazily created pmangPlus handler.
			isFirstCreateAndRun = true;
            MainGameData.Instance.pmangPlus.updateArchievement(4068);
		}
			
	}
	
	
	/// <summary>
	/// True only while PPSaveData00.sav does not exist; isCanLoad returns the exact opposite.
	/// </summary>
	public bool isCanSaveWithoutLoad()
	{
		if(PPUtil.isSaveFileExisted("PPSaveData00.sav"))
		{
			return false;
		}
		
		return true;
	}
	
	
	
	public bool isCanLoad()
	{
		if(PPUtil.isSaveFileExisted("PPSaveData00.sav"))
			return true;
		
		return false;
	}
	
	
	public bool LoadGlobal()
	{
		return actor.LoadGlobal();
	}
	
	
	/// <summary>
	/// Restores a saved game. If actor.Load fails, nothing else changes and false is returned;
	/// otherwise day results are cleared, missions and tutorial are loaded, and saving is allowed.
	/// tutorialMgr must already exist, which ResetGameData in Init ensures.
	/// </summary>
	public bool Load()
	{
		if(actor.Load() == false)
			return false;
		
		actor.ClearDayScheduleResultArray();
		isFirstCreateAndRun = false;
		currentActorAniType = eActorAniType._End;
		mission.Load();
        tutorialMgr.load();
		isCanSave = true;
		Debug.Log("LOAD");
		
		return true;
	}

	/// <summary>
	/// Writes actor, mission and tutorial data in that order and reports true whatever those calls
	/// do.
	/// </summary>
	public bool Save()
	{
		actor.Save();
		mission.Save();
        tutorialMgr.save();
		Debug.Log("SAVE");
		return true;
	}

	/// <summary>
	/// Stores the two flags as text in PPSaveData11.sav; bool formatting gives True or False, which
	/// bool.Parse in LoadGameOption reads back.
	/// </summary>
	public void SaveGameOption()
	{
		ArrayList gameOptionArray = new ArrayList();
		gameOptionArray.Add(string.Format("{0}", isBGMON));
		gameOptionArray.Add(string.Format("{0}", isSoundON));
		PPUtil.Save(gameOptionArray, "PPSaveData11.sav");
		Debug.Log("SaveGameOption");
	}
	
	/// <summary>
	/// Reads the two flags and switches the music or sound player off for any flag stored as false.
	/// When the file is missing, both default to on and the file is written at once, so the next
	/// start finds it.
	/// </summary>
	public void LoadGameOption()
	{
		ArrayList gameOptionArray = PPUtil.Load("PPSaveData11.sav");
		if(gameOptionArray != null)
		{
			// The saved list needs at least two string entries, in the order SaveGameOption writes
			// them: music first, then sound.
			isBGMON = bool.Parse((string)gameOptionArray[0]);
			isSoundON = bool.Parse((string)gameOptionArray[1]);
			if(isBGMON == false)
				PPMusicPlayer.Instance.Off();
			if(isSoundON == false)
				PPSoundPlayer.Instance.Off();
		}
		else
		{
			isBGMON = true;
			isSoundON = true;
			SaveGameOption();
		}
		Debug.Log("LoadGameOption");
	}
	
	
	/// <summary>
	/// Returns the goal name at the index, or an empty string for a negative or too large index;
	/// with 5 goals, index 5 gives empty.
	/// </summary>
	public string GetEndingGoalName(int endingGoalIndex)
	{
		if(endingGoalIndex >=0 &&
           endingGoalArray.Count > endingGoalIndex )
		{
		  return ((CEndingGoalItem)endingGoalArray[endingGoalIndex]).goalName;
		}
		else
		{
			return string.Empty;
		}
	}  



	/// <summary>
	/// Wraps the one-argument version and splits its localized result. Everything before the last
	/// character goes to gradeType1, and the last letter maps S=1, A=2, B=3, C=4, D=5 into
	/// gradeType2. A last letter outside S to D leaves gradeType2 as passed in. An empty grade is
	/// first replaced by the UnknownD key.
	/// </summary>
	public static string GetEndingGradeString(PPActor actor, ref string gradeType1, ref int gradeType2)
	{
		string endingGrade = GetEndingGradeString(actor);
		if(endingGrade.Equals(string.Empty))
			endingGrade = PPUtil.NSLocalizedString("모름D", "UnknownD");
						
		// Needs a grade of at least one character; for a result ending in A, resultType1 is
		// everything but that A.
		string resultType1 = endingGrade.Substring(0, endingGrade.Length-1);
		string resultType2 = endingGrade.Substring(endingGrade.Length-1, 1);
		
		if(resultType2.Equals("S")) {
			gradeType2 = 1;
		}
		else if(resultType2.Equals("A")) {
			gradeType2 = 2;
		}
		else if(resultType2.Equals("B")) {
			gradeType2 = 3;
		}
		else if(resultType2.Equals("C")) {
			gradeType2 = 4;
		}
		else if(resultType2.Equals("D")) {
			gradeType2 = 5;
		}
		
		gradeType1 = resultType1;
		
		return endingGrade;
	}

	/// <summary>
	/// Grades the ending from four assessment stats. When every pair differs by at most 50 the
	/// combined grade is used; otherwise the highest stat picks the category, with ties going to
	/// martial arts, then arts, sociality and housework. Thresholds are strict: above 420 is S,
	/// above 380 A, above 310 B, above 210 C, else D. Example: martial 400, housework 340,
	/// sociality 300, arts 320 differ by 100, so martial wins with A.
	/// </summary>
	public static string GetEndingGradeString(PPActor actor)
	{
		string endingGrade = string.Empty;
		
		int martialartsGrade = actor.GetAbility(eStat.aMartialArtsAssessment);
		int houseworkGrade = actor.GetAbility(eStat.aHouseworkAssessment);
		int socialityGrade = actor.GetAbility(eStat.aSocialityAssessment);
		int artsGrade = actor.GetAbility(eStat.aArtsAssessment);
		
		// 종합
		if( Mathf.Abs(martialartsGrade - houseworkGrade) <= 50 &&
			Mathf.Abs(martialartsGrade - socialityGrade) <= 50 &&
			Mathf.Abs(martialartsGrade - artsGrade) <= 50 &&
			Mathf.Abs(houseworkGrade - socialityGrade) <= 50 &&
			Mathf.Abs(houseworkGrade - artsGrade) <= 50 &&
			Mathf.Abs(socialityGrade - artsGrade) <= 50)
		{
			// All four must clear the same threshold, so the lowest stat decides the combined
			// grade: 430, 425, 390 and 440 give A because 390 is not above 420.
			if(martialartsGrade > 420 && 
			   houseworkGrade > 420 && 
			   socialityGrade > 420 && 
			   artsGrade > 420)
				endingGrade = PPUtil.NSLocalizedString("종합S", string.Empty);
			else if(martialartsGrade > 380 && 
			        houseworkGrade > 380 && 
			        socialityGrade > 380 && 
			        artsGrade > 380)
				endingGrade = PPUtil.NSLocalizedString("종합A", string.Empty);
			else if(martialartsGrade > 310 && 
			        houseworkGrade > 310 && 
			        socialityGrade > 310 && 
			        artsGrade > 310)
				endingGrade = PPUtil.NSLocalizedString("종합B", string.Empty);
			else if(martialartsGrade > 210 && 
			        houseworkGrade > 210 && 
			        socialityGrade > 210 && 
			        artsGrade > 210)
				endingGrade = PPUtil.NSLocalizedString("종합C", string.Empty);
			else if(martialartsGrade > 0 && 
			        houseworkGrade > 0 && 
			        socialityGrade > 0 && 
			        artsGrade > 0)
				endingGrade = PPUtil.NSLocalizedString("종합D", string.Empty);
			else 
				endingGrade = PPUtil.NSLocalizedString("종합D", string.Empty);
		}
		else if(martialartsGrade >= houseworkGrade && 
		        martialartsGrade >= socialityGrade && 
		        martialartsGrade >= artsGrade)
		{
			if(martialartsGrade > 420)
				endingGrade = PPUtil.NSLocalizedString("무예S", string.Empty);
			else if(martialartsGrade > 380)
				endingGrade = PPUtil.NSLocalizedString("무예A", string.Empty);
			else if(martialartsGrade > 310)
				endingGrade = PPUtil.NSLocalizedString("무예B", string.Empty);
			else if(martialartsGrade > 210)
				endingGrade = PPUtil.NSLocalizedString("무예C", string.Empty);
			else
				endingGrade = PPUtil.NSLocalizedString("무예D", string.Empty);
		}
		else if(artsGrade >= martialartsGrade && 
		        artsGrade >= houseworkGrade && 
		        artsGrade >= socialityGrade)
		{
			if(artsGrade > 420)
				endingGrade = PPUtil.NSLocalizedString("예술S", string.Empty);
			else if(artsGrade > 380)
				endingGrade = PPUtil.NSLocalizedString("예술A", string.Empty);
			else if(artsGrade > 310)
				endingGrade = PPUtil.NSLocalizedString("예술B", string.Empty);
			else if(artsGrade > 210)
				endingGrade = PPUtil.NSLocalizedString("예술C", string.Empty);
			else 
				endingGrade = PPUtil.NSLocalizedString("예술D", string.Empty);
		}
		else if(socialityGrade >= martialartsGrade && 
		        socialityGrade >= houseworkGrade && 
		        socialityGrade >= artsGrade)
		{
			if(socialityGrade > 420)
				endingGrade = PPUtil.NSLocalizedString("사교S", string.Empty);
			else if(socialityGrade > 380)
				endingGrade = PPUtil.NSLocalizedString("사교A", string.Empty);
			else if(socialityGrade > 310)
				endingGrade = PPUtil.NSLocalizedString("사교B", string.Empty);
			else if(socialityGrade > 210)
				endingGrade = PPUtil.NSLocalizedString("사교C", string.Empty);
			else
				endingGrade = PPUtil.NSLocalizedString("사교D", string.Empty);
		}
		else if(houseworkGrade >= martialartsGrade && 
		        houseworkGrade >= socialityGrade && 
		        houseworkGrade >= artsGrade)
		{
			if(houseworkGrade > 420)
				endingGrade = PPUtil.NSLocalizedString("가사S", string.Empty);
			else if(houseworkGrade > 380)
				endingGrade = PPUtil.NSLocalizedString("가사A", string.Empty);
			else if(houseworkGrade > 310)
				endingGrade = PPUtil.NSLocalizedString("가사B", string.Empty);
			else if(houseworkGrade > 210)
				endingGrade = PPUtil.NSLocalizedString("가사C", string.Empty);
			else
				endingGrade = PPUtil.NSLocalizedString("가사D", string.Empty);
		}
		else
		{
			endingGrade = PPUtil.NSLocalizedString("모름S", string.Empty);
		}
		
		
		return endingGrade;
	}
	
	/// <summary>
	/// Makes the same choice as GetEndingGradeString but writes a number from 1 (best) to 5 into
	/// only the ref parameter of the chosen category; the other refs keep their values. In the
	/// combined case, when any stat is 0 or below, totalGrade is not written.
	/// </summary>
	public void updateEndingGrade(ref int totalGrade, 
	                              ref int martialartsGrade, 
	                              ref int houseworkGrade, 
	                              ref int socialityGrade, ref int artsGrade)
	{
		int dMartialartsGrade = actor.GetAbility(eStat.aMartialArtsAssessment);
		int dHouseworkGrade = actor.GetAbility(eStat.aHouseworkAssessment);
		int dSocialityGrade = actor.GetAbility(eStat.aSocialityAssessment);
		int dArtsGrade = actor.GetAbility(eStat.aArtsAssessment);
		
		// 종합
		if( Mathf.Abs(dMartialartsGrade - dHouseworkGrade) <= 50 &&
			Mathf.Abs(dMartialartsGrade - dSocialityGrade) <= 50 &&
			Mathf.Abs(dMartialartsGrade - dArtsGrade) <= 50 &&
			Mathf.Abs(dHouseworkGrade - dSocialityGrade) <= 50 &&
			Mathf.Abs(dHouseworkGrade - dArtsGrade) <= 50 &&
			Mathf.Abs(dSocialityGrade - dArtsGrade) <= 50)
		{
			if(dMartialartsGrade > 420 && 
			   dHouseworkGrade > 420 && 
			   dSocialityGrade > 420 && 
			   dArtsGrade > 420)
				totalGrade = 1;
			else if(dMartialartsGrade > 380 && 
			        dHouseworkGrade > 380 && 
			        dSocialityGrade > 380 && 
			        dArtsGrade > 380)
				totalGrade = 2;
			else if(dMartialartsGrade > 310 && 
			        dHouseworkGrade > 310 && 
			        dSocialityGrade > 310 && 
			        dArtsGrade > 310)
				totalGrade = 3;
			else if(dMartialartsGrade > 210 && 
			        dHouseworkGrade > 210 && 
			        dSocialityGrade > 210 && 
			        dArtsGrade > 210)
				totalGrade = 4;
			else if(dMartialartsGrade > 0 && 
			        dHouseworkGrade > 0 && 
			        dSocialityGrade > 0 && 
			        dArtsGrade > 0)
				totalGrade = 5;
		}
		else if(dMartialartsGrade >= dHouseworkGrade && 
		        dMartialartsGrade >= dSocialityGrade && 
		        dMartialartsGrade >= dArtsGrade)
		{
			if(dMartialartsGrade > 420)
				martialartsGrade = 1;
			else if(dMartialartsGrade > 380)
				martialartsGrade = 2;
			else if(dMartialartsGrade > 310)
				martialartsGrade = 3;
			else if(dMartialartsGrade > 210)
				martialartsGrade = 4;
			else
				martialartsGrade = 5;
		}
		else if(dArtsGrade >= dMartialartsGrade && 
		        dArtsGrade >= dHouseworkGrade && 
		        dArtsGrade >= dSocialityGrade)
		{
			if(dArtsGrade > 420)
				artsGrade = 1;
			else if(dArtsGrade > 380)
				artsGrade = 2;
			else if(dArtsGrade > 310)
				artsGrade = 3;
			else if(dArtsGrade > 210)
				artsGrade = 4;
			else 
				artsGrade = 5;
		}
		else if(dSocialityGrade >= dMartialartsGrade && 
		        dSocialityGrade >= dHouseworkGrade && 
		        dSocialityGrade >= dArtsGrade)
		{
			if(dSocialityGrade > 420)
				socialityGrade = 1;
			else if(dSocialityGrade > 380)
				socialityGrade = 2;
			else if(dSocialityGrade > 310)
				socialityGrade = 3;
			else if(dSocialityGrade > 210)
				socialityGrade = 4;
			else
				socialityGrade = 5;
		}
		else if(dHouseworkGrade >= dMartialartsGrade && 
		        dHouseworkGrade >= dSocialityGrade && 
		        dHouseworkGrade >= dArtsGrade)
		{
			if(dHouseworkGrade > 420)
				houseworkGrade = 1;
			else if(dHouseworkGrade > 380)
				houseworkGrade = 2;
			else if(dHouseworkGrade > 310)
				houseworkGrade = 3;
			else if(dHouseworkGrade > 210)
				houseworkGrade = 4;
			else
				houseworkGrade = 5;
		}
	}
	
	/// <summary>
	/// Sets actor.currentGameActorStatus from the date, worn clothes and stat balance, testing in
	/// fixed order and stopping at the first match. December without one of the listed clothes
	/// gives Cold and August gives Hot; then Out, Sick, Bad, OverIntelligent, OverCharm and Fat
	/// follow, else Normal. Event counts and achievements rise only when the status differs from
	/// lastGameActorStatus, so staying in one state for many days counts once.
	/// </summary>
	public void SetCurrentActorStatus()
	{
		int year = 0;
		int month = 0;
		int day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		// The December and August cloth lists differ only in their first index, 3 versus 2; an
		// empty cloth slot always counts as not dressed for the month.
		if(month == 12)
		{
			CGameItem clothItem = actor.GetEquipedItem(ePPItemType.Cloth);
			if( clothItem == null || 
				(clothItem != null && clothItem.itemIndex != 3  && clothItem.itemIndex != 94  && clothItem.itemIndex != 95  && 
												clothItem.itemIndex != 96  && clothItem.itemIndex != 119 && clothItem.itemIndex != 120 &&
												clothItem.itemIndex != 121 && clothItem.itemIndex != 122 && clothItem.itemIndex != 123 &&
												clothItem.itemIndex != 124 && clothItem.itemIndex != 125 && clothItem.itemIndex != 126 &&
				    							clothItem.itemIndex != 133 && clothItem.itemIndex != 134 && clothItem.itemIndex != 135 &&
				    							clothItem.itemIndex != 136 && clothItem.itemIndex != 137 && clothItem.itemIndex != 138 &&
				    							clothItem.itemIndex != 139))
            {
				actor.currentGameActorStatus = eActorStatus.Cold;
				actor.lastGameActorStatus = actor.currentGameActorStatus;
				return; 
			}
		}
		
		if(month == 8)
		{
			CGameItem clothItem = actor.GetEquipedItem(ePPItemType.Cloth);
			if( clothItem == null || 
				(clothItem != null && clothItem.itemIndex != 2  && clothItem.itemIndex != 94  && clothItem.itemIndex != 95  && 
												clothItem.itemIndex != 96  && clothItem.itemIndex != 119 && clothItem.itemIndex != 120 &&
												clothItem.itemIndex != 121 && clothItem.itemIndex != 122 && clothItem.itemIndex != 123 &&
												clothItem.itemIndex != 124 && clothItem.itemIndex != 125 && clothItem.itemIndex != 126 &&
				    							clothItem.itemIndex != 133 && clothItem.itemIndex != 134 && clothItem.itemIndex != 135 &&
				    							clothItem.itemIndex != 136 && clothItem.itemIndex != 137 && clothItem.itemIndex != 138 &&
				    							clothItem.itemIndex != 139))
            {
				actor.currentGameActorStatus = eActorStatus.Hot;
				actor.lastGameActorStatus = actor.currentGameActorStatus;
				return;
			}
		}
		
		// 바람직스럽지 못함
		if(actor.GetAbility(eStat.aSensitivity) > actor.GetAbility(eStat.aMorality)+actor.GetAbility(eStat.aGrace))
		{
			// Example: sensitivity 120 against morality 50 plus grace 60, which is 110, gives Out.
			actor.currentGameActorStatus = eActorStatus.Out;
			// Counting only on a change means a repeated day in the same status adds nothing;
			// lastGameActorStatus is updated after this block for the next comparison.
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{	
				actor.AddEventCount(eEventType.Out);
				if(actor.GetEventCount(eEventType.Out) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4005);
				if(actor.GetEventCount(eEventType.Out) >= 10)
                    MainGameData.Instance.pmangPlus.updateArchievement(4006);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;	
			return;
		}
		
		// 아픔		
		if(actor.GetAbility(eStat.aStress) > actor.GetAbility(eStat.aStamina))
		{
			// Reached only when the earlier tests failed, so stress above stamina gives Sick only
			// if the Out test did not match.
			actor.currentGameActorStatus = eActorStatus.Sick;
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{	
				actor.AddEventCount(eEventType.Sick);
				if(actor.GetEventCount(eEventType.Sick) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4003);
				if(actor.GetAbility(eStat.aCharm) >= 400)
                    MainGameData.Instance.pmangPlus.updateArchievement(4004);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;
			return;
		}
		
		// 불량스럽다.
		
		if(actor.GetAbility(eStat.aStress) > actor.GetAbility(eStat.aMorality))
		{
			actor.currentGameActorStatus = eActorStatus.Bad;
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{
				actor.AddEventCount(eEventType.Bad);
				if(actor.GetEventCount(eEventType.Bad) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4031);
				if(actor.GetEventCount(eEventType.Bad) >= 10)
                    MainGameData.Instance.pmangPlus.updateArchievement(4032);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;
			return;
		}
		
		// 공부머린
		if(actor.GetAbility(eStat.aIntelligent) > actor.GetAbility(eStat.aMorality)+actor.GetAbility(eStat.aCharacter))
		{
			actor.currentGameActorStatus = eActorStatus.OverIntelligent;
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{
				actor.AddEventCount(eEventType.OverIntelligent);
				if(actor.GetEventCount(eEventType.OverIntelligent) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4009);
				if(actor.GetEventCount(eEventType.OverIntelligent) >= 10)
                    MainGameData.Instance.pmangPlus.updateArchievement(4011);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;
			return;
		}
		
		// 요망진
		if(actor.GetAbility(eStat.aCharm) > actor.GetAbility(eStat.aMorality)+actor.GetAbility(eStat.aIntelligent))
		{
			actor.currentGameActorStatus = eActorStatus.OverCharm;
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{
				actor.AddEventCount(eEventType.OverCharm);
				if(actor.GetEventCount(eEventType.OverCharm) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4010);
				if(actor.GetEventCount(eEventType.OverCharm) >= 10)
                    MainGameData.Instance.pmangPlus.updateArchievement(4012);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;
			return;
		}
		
		if(actor.GetAbility(eStat.aStrength) > actor.GetAbility(eStat.aCharm)+actor.GetAbility(eStat.aMorality))
		{
			actor.currentGameActorStatus = eActorStatus.Fat;
			if(actor.lastGameActorStatus != actor.currentGameActorStatus)
			{
				actor.AddEventCount(eEventType.Fat);
				if(actor.GetEventCount(eEventType.Fat) >= 1)
                    MainGameData.Instance.pmangPlus.updateArchievement(4007);
				if(actor.GetEventCount(eEventType.Fat) >= 10)
                    MainGameData.Instance.pmangPlus.updateArchievement(4008);
			}
			actor.lastGameActorStatus = actor.currentGameActorStatus;
			return;
		}
		
		actor.currentGameActorStatus = eActorStatus.Normal;
		actor.lastGameActorStatus = actor.currentGameActorStatus;

	}

	/// <summary>
	/// Creates a new stat gauge list under the given scene and initialises it;
	/// UpdateScheduleResultAbility later updates this gauge, so this must run before a scene's
	/// first result.
	/// </summary>
	public void DisplayAllScheduleResultAbility(GameObject scene)
	{
		if(mWorkStatGuage)
			mWorkStatGuage = null;
		
		mWorkStatGuage = PPUtil.AddPrefabsObject(Resources.Load("Work/statGaugeList") as GameObject, scene.transform, new Vector3(0, 0, 0), new Vector3(1.0f, 1.0f, 1.0f));
		mWorkStatGuage.GetComponent<StatGuageList>().init();
	}
	
	/// <summary>
	/// Records one day's outcome string in scheduleResultArray and always advances actor.gameDay.
	/// Stats and gold are applied except in three cases: FAIL with itemIndex above 20, FAIL with
	/// itemIndex 2, and HOLI. When applied, a negative gold cost is deducted whatever the outcome
	/// and clamped at zero, while positive gold is paid only on SUCC.
	/// </summary>
	public void UpdateScheduleResultAbility(string stateString, GameObject scene)
	{
		scheduleResultArray.Add(stateString);
		if(lastScheduleItem.itemIndex > 20 && stateString.Equals("FAIL"))
		{
		}
		else if(lastScheduleItem.itemIndex == 2 && stateString.Equals("FAIL"))
		{
		}
		else if(stateString.Equals("HOLI"))	// 공휴일은 어떤 경우에도 적용이 안된것
		{
		}
		else 
		{
			// stat 업데이트
			mWorkStatGuage.GetComponent<StatGuageList>().UpdateStat();
			// 돈 계산 정리
			if(lastScheduleItem.gold < 0)
			{
				// Example: 30 gold and a cost of -50 leave 0 instead of -20.
				if(actor.gameGold + lastScheduleItem.gold >= 0)
				{
					actor.gameGold += lastScheduleItem.gold;
				}
				else
				{
					actor.gameGold = 0;
				}
			}
			else if(stateString.Equals("SUCC"))
			{
				actor.gameGold += lastScheduleItem.gold;
				// Only items 3 to 20 add to salaryGameGold; with 800 earned and 300 more, the
				// total 1100 passes the 1000 achievement check.
				if(lastScheduleItem.itemIndex > 2 && lastScheduleItem.itemIndex < 21)
				{
                    if (actor.salaryGameGold >= 0)
                        MainGameData.Instance.pmangPlus.updateArchievement(4027);
					actor.salaryGameGold += lastScheduleItem.gold;
					Debug.Log("salaryGameGold=" + actor.salaryGameGold);
					if(actor.salaryGameGold >= 1000)
                        MainGameData.Instance.pmangPlus.updateArchievement(4028);
					if(actor.salaryGameGold >= 10000)
                        MainGameData.Instance.pmangPlus.updateArchievement(4029);
				}
			}
		}
		
		// 근무일수 올림
		actor.gameDay++;
	}
	
	/// <summary>
	/// Finds the largest of the 19 abilities and raises it to the next ceiling ending in 99. A
	/// value equal to a ceiling moves up a step: 150 gives 199, 199 gives 299, and anything at 999
	/// or above is returned unchanged.
	/// </summary>
	public int GetStatMaxValue()
	{
		int maxStat = 0;
		
		for(int i = 0 ; i < 19 ; ++ i)
		{
			int ability = actor.GetAbility((eStat)i);
			if(maxStat < ability)
				maxStat = ability;
		}
		
		if(maxStat < 99)
			maxStat = 99;
		else if(maxStat < 199)
			maxStat = 199;
		else if(maxStat < 299)
			maxStat = 299;
		else if(maxStat < 399)
			maxStat = 399;
		else if(maxStat < 499)
			maxStat = 499;
		else if(maxStat < 599)
			maxStat = 599;
		else if(maxStat < 699)
			maxStat = 699;
		else if(maxStat < 799)
			maxStat = 799;
		else if(maxStat < 899)
			maxStat = 899;
		else if(maxStat < 999)
			maxStat = 999;

		return maxStat;
	}
	
	public bool IsEquipedItem(int itemIndex)
	{
		return actor.IsEquipedItem(itemIndex);
	}
	
	/// <summary>
	/// Decides whether today is used up before the schedule runs. Every seventh game day is a
	/// holiday recorded as HOLI; otherwise, when gold plus the schedule's cost is below zero, a
	/// FAIL is recorded. Both cases schedule the callback after 1/aniSpeed seconds and return true;
	/// false means the caller runs the day normally.
	/// </summary>
	public bool CheckScheduleCondition(GameObject scene, SystemLayerMgr mgr, string callback, GameObject callbackTarget)
	{
		// gameDay 0, 7, 14 and so on count as holidays.
		if(actor.gameDay % 7 == 0)
		{
			// At aniSpeed 2 the callback comes after 0.5 seconds, so faster animation shortens the
			// wait.
			PPUtil.TimeIntervalCallback(scene, 1.0f/aniSpeed, callback, callbackTarget);
			// Items 1 and 2 skip the holiday message, and a null mgr shows no message at all.
			if(lastScheduleItem.itemIndex != 1 && lastScheduleItem.itemIndex != 2)
			{
				if(mgr)	
					mgr.ShowSimpleMessage(PPUtil.NSLocalizedString("오늘은 휴일입니다", string.Empty));
			}
			UpdateScheduleResultAbility("HOLI", scene);
			return true;
		}
		// Negative gold is clamped first, so the cost test below starts from zero at worst.
		if(actor.gameGold < 0)
		{
			actor.gameGold = 0;
		}
		// Example: 20 gold with a cost of -30 gives -10, so the day fails.
		if(actor.gameGold + lastScheduleItem.gold < 0)
		{
			Debug.Log("gameGold : " + actor.gameGold + ", lastCheduleItemGold : " + lastScheduleItem.gold);
			PPUtil.TimeIntervalCallback(scene, 1.0f/aniSpeed, callback, callbackTarget);
			if(mgr)	
			{
				if(lastScheduleItem.itemIndex == 2)
				{
					mgr.ShowSimpleMessage(PPUtil.NSLocalizedString("골드가 부족해서 제대로 여행을 제대로 하지 못했습니다", string.Empty));
				}
				else
				{
                    mgr.ShowSimpleMessage(PPUtil.NSLocalizedString("수업료가 없어 제대로 배우지 못했습니다", string.Empty));
				}
			}
			UpdateScheduleResultAbility("FAIL", scene);
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Draws a number from PPUtil.GetRandom(0, 100) and succeeds when it is below the current
	/// item's base percentage; a base of 70 succeeds for draws 0 to 69.
	/// </summary>
	public bool IsScheduleSucc()
	{
		float succPerentage = PPSchedule.GetScheduleSuccBasicPercentage(lastScheduleItem.itemIndex);
		int result = PPUtil.GetRandom(0, 100);
		if(result < succPerentage)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Creates the success and failure sprites once, under the scene and position of the first
	/// call, and reuses them afterward. One plays Action1 at posTarget while the other is stopped,
	/// so only one shows at a time.
	/// </summary>
	public void AddSuccFailSpriteWithScene(GameObject scene, bool isSucc, Vector3 posTarget)
	{
		if(mSucc == null)
		{
			mSucc = PPUtil.AddPrefabsObject(Resources.Load("Work/WorkSucc") as GameObject, scene.transform, posTarget, new Vector3(1.0f, 1.0f, 1.0f));
		}
		if(mFail == null)
		{
			mFail = PPUtil.AddPrefabsObject(Resources.Load("Work/WorkFail") as GameObject, scene.transform, posTarget, new Vector3(1.0f, 1.0f, 1.0f));
		}
			
		if(isSucc)
		{
			mSucc.GetComponent<WorkSucc>().Action1(posTarget);
			mFail.GetComponent<WorkSucc>().Stop();
		}
		else
		{
			mSucc.GetComponent<WorkSucc>().Stop();
			mFail.GetComponent<WorkSucc>().Action1(posTarget);
		}
	}
	
	public void UpdateScheduleResultWithScene(GameObject scene)
	{
	}


	// 숙련도 갱신
	public bool IsUpgradeMasterly()
	{
		// Works on a local copy one above the stored masterly, predicting the value after today;
		// the actor's masterly is not changed here.
		int scheduleMasterly = actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex);
		++scheduleMasterly;
						                     
		// Each group of three related schedules reports an achievement when its combined masterly
		// reaches 30 and another at 100; single education schedules use 6 and 16, and rest and
		// vacation use 5, 20 and 50. These calls repeat on every invocation once a threshold is
		// reached.
		if(actor.GetMasterly(eSchedule.tiHouseClean)+
	       actor.GetMasterly(eSchedule.tiHouseWatering)+
	       actor.GetMasterly(eSchedule.tiHouseKnit) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4033);	
	        if(actor.GetMasterly(eSchedule.tiHouseClean)+
		        actor.GetMasterly(eSchedule.tiHouseWatering)+
		        actor.GetMasterly(eSchedule.tiHouseKnit) >= 100)
                    MainGameData.Instance.pmangPlus.updateArchievement(4034);
		
		if(actor.GetMasterly(eSchedule.tiEduElementary)+
            actor.GetMasterly(eSchedule.tiEduMiddle)+
            actor.GetMasterly(eSchedule.tiEduHigh) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4035);
			if(actor.GetMasterly(eSchedule.tiEduElementary)+
				actor.GetMasterly(eSchedule.tiEduMiddle)+
				actor.GetMasterly(eSchedule.tiEduHigh) >= 100)
                MainGameData.Instance.pmangPlus.updateArchievement(4036);
		
		if(actor.GetMasterly(eSchedule.tiCookFriedEgg)+
			actor.GetMasterly(eSchedule.tiCookCurry)+
			actor.GetMasterly(eSchedule.tiCookBeef) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4037);
        if (actor.GetMasterly(eSchedule.tiCookFriedEgg) +
            actor.GetMasterly(eSchedule.tiCookCurry) +
            actor.GetMasterly(eSchedule.tiCookBeef) >= 100)
            MainGameData.Instance.pmangPlus.updateArchievement(4038);
		
		if(actor.GetMasterly(eSchedule.tiFarmWatering)+
			actor.GetMasterly(eSchedule.tiFarmMilking)+
			actor.GetMasterly(eSchedule.tiFarmHarvest) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4039);
		if(actor.GetMasterly(eSchedule.tiFarmWatering)+
			actor.GetMasterly(eSchedule.tiFarmMilking)+
			actor.GetMasterly(eSchedule.tiFarmHarvest) >= 100)
            MainGameData.Instance.pmangPlus.updateArchievement(4040);
		
		if(actor.GetMasterly(eSchedule.tiCareFrog)+
			actor.GetMasterly(eSchedule.tiCareDog)+
			actor.GetMasterly(eSchedule.tiCareTiger) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4041);
		if(actor.GetMasterly(eSchedule.tiCareFrog)+
			actor.GetMasterly(eSchedule.tiCareDog)+
			actor.GetMasterly(eSchedule.tiCareTiger) >= 100)
            MainGameData.Instance.pmangPlus.updateArchievement(4042);
		
		if(actor.GetMasterly(eSchedule.tiBarClean)+
			actor.GetMasterly(eSchedule.tiBarServing)+
			actor.GetMasterly(eSchedule.tiBarDance) >= 30)
            MainGameData.Instance.pmangPlus.updateArchievement(4043);
		if(actor.GetMasterly(eSchedule.tiBarClean)+
			actor.GetMasterly(eSchedule.tiBarServing)+
			actor.GetMasterly(eSchedule.tiBarDance) >= 100)
            MainGameData.Instance.pmangPlus.updateArchievement(4044);
		
		if(actor.GetMasterly(eSchedule.tiNaturalScience) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4045);
		if(actor.GetMasterly(eSchedule.tiNaturalScience) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4046);
		
		if(actor.GetMasterly(eSchedule.tiLanguage) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4047);
		if(actor.GetMasterly(eSchedule.tiLanguage) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4048);
		
		if(actor.GetMasterly(eSchedule.tiArts) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4049);
		if(actor.GetMasterly(eSchedule.tiArts) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4050);

		if(actor.GetMasterly(eSchedule.tiDance) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4051);
		if(actor.GetMasterly(eSchedule.tiDance) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4052);

		if(actor.GetMasterly(eSchedule.tiManner) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4053);
		if(actor.GetMasterly(eSchedule.tiManner) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4054);

		if(actor.GetMasterly(eSchedule.tiMartialArts) >= 6)
            MainGameData.Instance.pmangPlus.updateArchievement(4055);
		if(actor.GetMasterly(eSchedule.tiMartialArts) >= 16)
            MainGameData.Instance.pmangPlus.updateArchievement(4056);

		if(actor.GetMasterly(eSchedule.tiRest) >= 5)
            MainGameData.Instance.pmangPlus.updateArchievement(4057);
		if(actor.GetMasterly(eSchedule.tiRest) >= 20)
            MainGameData.Instance.pmangPlus.updateArchievement(4058);
		if(actor.GetMasterly(eSchedule.tiRest) >= 50)
            MainGameData.Instance.pmangPlus.updateArchievement(4059);
		if(actor.GetMasterly(eSchedule.tiVacation) >= 5)
            MainGameData.Instance.pmangPlus.updateArchievement(4060);
		if(actor.GetMasterly(eSchedule.tiVacation) >= 20)
            MainGameData.Instance.pmangPlus.updateArchievement(4061);
		if(actor.GetMasterly(eSchedule.tiVacation) >= 50)
            MainGameData.Instance.pmangPlus.updateArchievement(4062);

		// Returns true when the predicted masterly hits a level step: 6, 12, 25 or 44 for items up
		// to 20 except item 9, and 7, 21 or 45 above 20. The second set matches the below-7,
		// below-21 and below-45 tiers in runScheduleCollect.
		if(lastScheduleItem.itemIndex <= 20)
		{
			if(lastScheduleItem.itemIndex == 9)
				return false;
			
			if(scheduleMasterly == 6)
				return true;
			if(scheduleMasterly == 12)
				return true;
			if(scheduleMasterly == 25)
				return true;
			if(scheduleMasterly == 44)
				return true;
		} 
		else 
		{
			if(scheduleMasterly == 7)
				return true;
			if(scheduleMasterly == 21)
				return true;
			if(scheduleMasterly == 45)
				return true;
		}
		
		return false;
	}
	
	public int GetMaterlyWithScheduleType(int scheduleIndex)
	{
		return actor.GetMasterly((eSchedule)scheduleIndex);
	}
	
	// day report
	public void ShowDayReport(SystemLayerMgr mgr, int scheduleIndex, string closeCallback)
	{
		// Only the grade icon name from GetScheduleInfo reaches the report, shown together with
		// the actor's 22 day-result values.
		string scheduleGradeIconName = null;
		string scheduleName = null;
		int gold = 0;
		PPSchedule.GetScheduleInfo(actor, (eSchedule)scheduleIndex, ref scheduleGradeIconName, ref scheduleName, ref gold);
		
		ArrayList reportArray = new ArrayList();
		// Assumes dayScheduleResults holds at least 22 entries, the same count the month summing
		// uses.
		for(int i = 0 ; i < 22 ; ++ i)
		{
			reportArray.Add(actor.dayScheduleResults[i]);
		}
		
		mgr.ShowStatReport(scheduleGradeIconName, reportArray, closeCallback);
	}
	
	public void SetAbilityWithType(eStat statType, int updateValue)
	{
		actor.SetAbility(statType, updateValue);
	}
	
	
	// 스케줄 관련
	public void RunSchedule()
	{
		// Advances the schedule state machine by one step. An empty queue ends the batch;
		// otherwise the head entry starts a new block when nothing is running (itemIndex 0) or the
		// last block finished (remainDays 0), or else continues the current block. Starting a
		// block checks affordability, adds one masterly and loads the scene; continuing collects
		// the next day directly when a scene script is still registered.
		cacheAbilityArray.Clear();
		
		// End of batch: applies a pending masterly penalty, clears per-batch flags and results,
		// re-enables events and talk, saves, and loads DefaultScene with the report flag set.
		if(gameScheduleArray.Count == 0)
		{
			// Paired with the +1 masterly given when the block started, so an unaffordable block
			// ends with no net masterly gain.
			if(isEducationFail)
			{
				// 스케줄 돈 부족으로 출력 못하면 숙련도 감소
				actor.UpdateMasterly((eSchedule)lastScheduleItem.itemIndex, -1);
			}
			
			lastScheduleItem.itemIndex = 0;
			birthdayFlag = false;
			valentineFlag = false;
			scheduleResultArray.Clear();
			clearDayScheduleResultArray();
			// allSuccScheduleCount counts blocks passed by IsAllSuccSchedule in this batch;
			// exactly 3 reports achievement 4030.
			if(allSuccScheduleCount == 3)
                MainGameData.Instance.pmangPlus.updateArchievement(4030);

			actor.canEvent = true;
			actor.canTalk = true;
			// Saving happens before the scene change, so the state written is the end-of-batch
			// state with day results already cleared.
			Save();
			marketSale = 1.0f;
			allSuccScheduleCount = 0;
			isShowReport = true;
			battleWinCount = 0;
			Application.LoadLevel("DefaultScene");

			Debug.Log("game.RunSchedule() 1");
		}
		else 
		{
			// The head entry is only read here; runScheduleCollect removes it once the scene is
			// ready.
			CScheduleItem item = (CScheduleItem)gameScheduleArray[0];
			eSceneTag sceneTag = getSceneTag(item.itemIndex);
			if(sceneTag == eSceneTag.Default)
			{
				Debug.Log("runSchedule : sceneTag error(" + sceneTag + ")");
				return;
			}
			
			
			// itemIndex 0 appears after ResetGameData or the end of a batch, so this is the first
			// block of a batch and batch counters are reset here.
			if(lastScheduleItem.itemIndex == 0)
			{
				isBarEventEnable = false;	// 술집 이벤트 발생 기회를 줌
				allSuccScheduleCount = 0;
				isEducationFail = false;
				
				// isEducationFail marks a block whose cost cannot be paid at its start, such as 10
				// gold against a cost of -40; the +1 masterly is still given and is taken back
				// later.
				int gold = 0;
				PPSchedule.GetScheduleInfo(actor, (eSchedule)item.itemIndex, ref gold);
				if(actor.gameGold+gold < 0)
				{
					isEducationFail = true;
				}
				actor.UpdateMasterly((eSchedule)item.itemIndex, 1);
				
				// Flurry log.
				PPFlurryAnalytics.LogScheduleGold(item.itemIndex, gold);
				
				// When the birthday interruption already ran in this batch, the day results are
				// kept instead of cleared.
				if(!birthdayFlag)
					clearDayScheduleResultArray();
				
				// 사운드 재생
				PPMusicPlayer.Instance.PlayMusic(ePPMusicType.ScheduleRun);
				
				runScheduleChangeScene(sceneTag);
				Debug.Log("game.RunSchedule() 2");
			}
			else if(lastScheduleItem.remainDays == 0)
			{
				// The previous block finished its last day, so its results are discarded and the
				// next block starts like the first, without the batch-wide resets and music.
				scheduleResultArray.Clear();
				if(isEducationFail)
				{
					// 스케줄 돈 부족으로 출력 못하면 숙련도 감소
					actor.UpdateMasterly((eSchedule)lastScheduleItem.itemIndex, -1);
				}
				
				isEducationFail = false;
				int gold = 0;
				PPSchedule.GetScheduleInfo(actor, (eSchedule)item.itemIndex, ref gold);
				if(actor.gameGold+gold < 0)
				{
					isEducationFail = true;
				}
				actor.UpdateMasterly((eSchedule)item.itemIndex, 1);
				
				// Flurry log.
				PPFlurryAnalytics.LogScheduleGold(item.itemIndex, gold);
				

				clearDayScheduleResultArray();
				
				runScheduleChangeScene(sceneTag);
					
				Debug.Log("game.RunSchedule() 3");
			}
			else
			{
				// The same block continues: without a registered scene script the scene is loaded
				// again and restarts collection through SetLastSceneScript; otherwise the next day
				// is collected directly in the current scene.
				Debug.Log("game.RunSchedule() 4");
				if(lastSceneScript == null)
				{
					runScheduleChangeScene(sceneTag);
				}
				else
				{
					runScheduleCollect(false);
				}
			}
		}
	}

	
	/// <summary>
	/// Maps a schedule to the scene that plays it; any schedule not listed falls back to Kitchen.
	/// </summary>
	private eSceneTag getSceneTag(int scheduleItemIndex)
	{
		eSchedule item = (eSchedule)scheduleItemIndex;
		switch (item) 
		{
			case eSchedule.tiRest:
			case eSchedule.tiVacation:
				return eSceneTag.Rest;
			case eSchedule.tiCookFriedEgg:
			case eSchedule.tiCookCurry:
			case eSchedule.tiCookBeef:
				return eSceneTag.Kitchen;
			case eSchedule.tiFarmWatering:
			case eSchedule.tiFarmMilking:
			case eSchedule.tiFarmHarvest:
				return eSceneTag.Farm;
			case eSchedule.tiCareFrog:
			case eSchedule.tiCareDog:
			case eSchedule.tiCareTiger:
				return eSceneTag.Care;
			case eSchedule.tiEduElementary:
			case eSchedule.tiEduMiddle:
			case eSchedule.tiEduHigh:
				return eSceneTag.Lesson;
			case eSchedule.tiNaturalScience:
			case eSchedule.tiLanguage:
			case eSchedule.tiArts:
			case eSchedule.tiDance:
			case eSchedule.tiManner:
			case eSchedule.tiMartialArts:
				return eSceneTag.Education;
			case eSchedule.tiHouseWatering:
			case eSchedule.tiHouseClean:
			case eSchedule.tiHouseKnit:
				return eSceneTag.Housework;
			case eSchedule.tiBarClean:
			case eSchedule.tiBarServing:
			case eSchedule.tiBarDance:
				return eSceneTag.Bar;
		}

		return eSceneTag.Kitchen;
	}
	
	public void CloseScheduleConditionMessage(SystemLayerMgr mgr)
	{
		mgr.CloseMessage();
		Debug.Log("game.CloseScheduleConditionMessage (" + mgr +")" + actor.gameDay);
	}
	
	
	/// <summary>
	/// True when the number of recorded day results equals the block length, such as 3 strings for
	/// totalDays 3.
	/// </summary>
	public bool IsScheduleComplete()
	{
		if(lastScheduleItem != null)
		{
			Debug.Log("isScheduleComplete : " + lastScheduleItem.totalDays + "==" + scheduleResultArray.Count);
			if(lastScheduleItem.totalDays == scheduleResultArray.Count)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Counts a block as fully passed when successes plus holidays fill all its days. For paying
	/// items, a bonus of gold times half the successes, rounded down, is added: gold 30 with 5
	/// successes adds 30*2 = 60. allSuccScheduleCount is also raised for the batch achievement
	/// check.
	/// </summary>
	public bool IsAllSuccSchedule(GameObject scene)
	{
		if(GetSuccScheduleCount()+GetHoliScheduleCount() == lastScheduleItem.totalDays)
		{
			// 돈 추가 순수 스케줄 돈만 가지고..
			if(lastScheduleItem.gold > 0)
			{
				actor.gameGold += (lastScheduleItem.gold*(GetSuccScheduleCount()/2));
			}
			allSuccScheduleCount++;
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Counts SUCC entries in the current block's results; every entry must be a string for the
	/// cast.
	/// </summary>
	public int GetSuccScheduleCount()
	{
		int result = 0;
		for(int i = 0 ; i < scheduleResultArray.Count ; ++ i)
		{
			string scheduleResult = (string)scheduleResultArray[i];
			Debug.Log("GetSuccScheduleCount(" + scheduleResultArray.Count + ") - " + scheduleResult);
			if(scheduleResult.Equals("SUCC"))
				result++;
		}
		
		return result;
	}
	private int GetHoliScheduleCount()
	{
		int result = 0;
		for(int i = 0 ; i < scheduleResultArray.Count ; ++ i)
		{
			string scheduleResult = (string)scheduleResultArray[i];
			Debug.Log("GetHoliScheduleCount(" + scheduleResultArray.Count + ") - " + scheduleResult);
			if(scheduleResult.Equals("HOLI"))
				result++;
		}
		
		return result;
	}

	public void UpdateDateUIWithScene(GameObject scene)
	{
	}
	

	/// <summary>
	/// Returns a growth multiplier for one stat from the creation choices. Care index 0 gives 180
	/// per age step to its type's four stats and 116 to the others, index 1 reverses this, and
	/// balance types and index 2 use 150. The product with new_actorAgeIndex is divided by 100, and
	/// a zero product gives 1.0. Example: age 2, care 0, type 0, strength gives 360, so 3.6.
	/// </summary>
	public float getRatioWithAbilityType(eStat abilityType)
	{
		float abilityRatio = 0f;
		// 캐릭터 성향에 따라 성장확률 증대
		switch(new_actorCareIndex) 
		{
			case 0:// 남아
				switch(new_actorType) 
				{
					case 0: // 무예
						if(abilityType == eStat.aStamina ||
						   abilityType == eStat.aStrength ||
						   abilityType == eStat.aMartialArts ||
						   abilityType == eStat.aMartialArtsAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 1: // 가사
						if(abilityType == eStat.aSensitivity ||
						   abilityType == eStat.aHousework ||
						   abilityType == eStat.aCooking ||
						   abilityType == eStat.aHouseworkAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 2: // 예술
						if(abilityType == eStat.aIntelligent ||
						   abilityType == eStat.aArts ||
						   abilityType == eStat.aCharacter ||
						   abilityType == eStat.aArtsAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 3: // 사교
						if(abilityType == eStat.aGrace ||
						   abilityType == eStat.aCharm ||
						   abilityType == eStat.aConversation ||
						   abilityType == eStat.aSocialityAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 4: // 밸런스
						abilityRatio = new_actorAgeIndex * 150;
						break;
				}
				break;
			case 1:// 여아
				switch(new_actorType) {
					case 0: // 무예
						// Negated tests: here the four listed stats get 116 and every other stat
						// gets 180.
						if(abilityType != eStat.aStamina &&
						   abilityType != eStat.aStrength &&
						   abilityType != eStat.aMartialArts &&
						   abilityType != eStat.aMartialArtsAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 1: // 가사
						if(abilityType != eStat.aSensitivity &&
						   abilityType != eStat.aHousework &&
						   abilityType != eStat.aCooking &&
						   abilityType != eStat.aHouseworkAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 2: // 예술
						if(abilityType != eStat.aIntelligent &&
						   abilityType != eStat.aArts &&
						   abilityType != eStat.aCharacter &&
						   abilityType != eStat.aArtsAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 3: // 사교
						if(abilityType != eStat.aGrace &&
						   abilityType != eStat.aCharm &&
						   abilityType != eStat.aConversation &&
						   abilityType != eStat.aSocialityAssessment) {
							abilityRatio = new_actorAgeIndex * 180;
						}
						else {
							abilityRatio = new_actorAgeIndex * 116;
						}
						break;
					case 4: // 밸런스
						abilityRatio = new_actorAgeIndex * 150;
						break;
				}
				
				break;
			case 2:// 무성
				abilityRatio = new_actorAgeIndex * 150;
				break;
		}
		// Covers age index 0, unknown care or type values and the unset -1 type, which all leave
		// the ratio at 0 and so yield 1.0.
		if(abilityRatio == 0f)
			abilityRatio = 100;
		
		return ((float)abilityRatio/100f);
	}
	
	/// <summary>
	/// Returns the localized name of one stat using the stat-item context; stats not listed give an
	/// empty string.
	/// </summary>
	public static string GetStatName(eStat statIndex)
	{	
		string statName = string.Empty;
		
		switch (statIndex) 
		{
			case eStat.aStress:
				statName = PPUtil.NSLocalizedString("스트레스", "스탯항목");
				break;
			case eStat.aStamina:
				statName = PPUtil.NSLocalizedString("체력", "스탯항목");
				break;
			case eStat.aStrength:
				statName = PPUtil.NSLocalizedString("근력", "스탯항목");
				break;
			case eStat.aIntelligent:
				statName = PPUtil.NSLocalizedString("지능", "스탯항목");
				break;
			case eStat.aGrace:
				statName = PPUtil.NSLocalizedString("기품", "스탯항목");
				break;
			case eStat.aCharm:
				statName = PPUtil.NSLocalizedString("매력", "스탯항목");
				break;
			case eStat.aMorality:
				statName = PPUtil.NSLocalizedString("도덕심", "스탯항목");
				break;
			case eStat.aSensitivity:
				statName = PPUtil.NSLocalizedString("감수성", "스탯항목");
				break;
			case eStat.aCooking:
				statName = PPUtil.NSLocalizedString("요리", "스탯항목");
				break;
			case eStat.aHousework:
				statName = PPUtil.NSLocalizedString("가사", "스탯항목");
				break;
			case eStat.aManners:
				statName = PPUtil.NSLocalizedString("예의범절", "스탯항목");
				break;
			case eStat.aArts:
				statName = PPUtil.NSLocalizedString("예술", "스탯항목");
				break;
			case eStat.aConversation:
				statName = PPUtil.NSLocalizedString("화술", "스탯항목");
				break;
			case eStat.aMartialArts:
				statName = PPUtil.NSLocalizedString("전투기술", "스탯항목");
				break;
			case eStat.aCharacter:
				statName = PPUtil.NSLocalizedString("성품", "스탯항목");
				break;
			case eStat.aMartialArtsAssessment:
				statName = PPUtil.NSLocalizedString("무예명성", "스탯항목");
				break;
			case eStat.aHouseworkAssessment:
				statName = PPUtil.NSLocalizedString("가사명성", "스탯항목");
				break;
			case eStat.aSocialityAssessment:
				statName = PPUtil.NSLocalizedString("사교명성", "스탯항목");
				break;
			case eStat.aArtsAssessment:
				statName = PPUtil.NSLocalizedString("예술명성", "스탯항목");
				break;
			case eStat.aAllAssessment:
				statName = PPUtil.NSLocalizedString("모든명성", "스탯항목");
				break;
			default:
				break;
		}
		
		return statName;
	}
	
	/// <summary>
	/// Turns actor.gameDay into a date by subtracting month lengths until the remainder is zero or
	/// negative, then adding the last month back. Month comes out 1-based, and year starts at 1.
	/// Example: day 31 leaves 0 after January, giving month 1 day 31; day 32 leaves 1, then -27
	/// after February, giving month 2 day 1. The status and birthday checks here call
	/// PPUtil.GetCurrentDate instead.
	/// </summary>
	public void GetCurrentDate(ref int year, ref int month, ref int day)
	{
		year = 1;
		month = 0;
		day = actor.gameDay;
		
		while(true)
		{
			day = day - endOfMonth[month];
			if(day < 0)
			{
				month++;
				day = day + endOfMonth[month-1];
				break;
			} 
			else if(day == 0)
			{
				month++;
				day = day + endOfMonth[month-1];
				break;
			} 

			// After December the month index wraps to 0 and the year grows, so gameDay 366 becomes
			// year 2, month 1, day 1.
			month++;
			if(month == 12)
			{
				year++;
				month = 0;
			}
		}
	}
	
	public string GetActorName()
	{
		return actor.actorName;
	}
	
	public int GetActorAge()
	{
		return actor.GetAge();
	}
	
	public void removeAllSchedule()
	{
		gameScheduleArray.Clear();
	}

	public void AddComunityLayerWithNode(GameObject scene)
	{
		
	}
	
	/// <summary>
	/// The {0,2:D2} format item writes the grade with at least two digits, so grade 3 gives a name
	/// ending in 03.
	/// </summary>
	public string GetScheduleIconSprite(int grade)
	{
		// 스케줄 스프라이
		string spriteName = PPUtil.NS("ui_schedule_item_grade_{0,2:D2}", grade);

		return spriteName;
	}
	
	/// <summary>
	/// Appends one entry to the end of the queue; the caller supplies remainDays and totalDays,
	/// which runScheduleCollect compares to find the first day of a block.
	/// </summary>
	public void AddSchedule(int itemIndex, int remainDays, int totalDays, int gold)
	{
		CScheduleItem item = new CScheduleItem();
		item.itemIndex = itemIndex;
		item.remainDays = remainDays;
		item.totalDays = totalDays;
		item.gold = gold;	
		
		gameScheduleArray.Add(item);
	}

	
	
	/// <summary>
	/// Removes count entries at the same index, since each removal shifts later entries down: index
	/// 1 with count 2 removes the second and third entries.
	/// </summary>
	public void removeSchedule(int index, int count)
	{
		Debug.Log("removeSchedule(" + index + "," + count + ")");
		for(int i = 0 ; i < count ; ++ i)
		{
			gameScheduleArray.RemoveAt(index);
		}
	}
	
	public int GetScheduleItemCount()
	{
		return gameScheduleArray.Count;
	}

	/// <summary>
	/// Adds each of the 22 day results into the month totals; both arrays must hold boxed floats
	/// for the casts to succeed.
	/// </summary>
	private void dayScheduleResultSumToMonthScheduleResult()
	{
		for(int i = 0 ; i < 22 ; ++ i)
		{
			float totalResult = (float)actor.monthScheduleResults.GetValue(i);
			float dailyResult = (float)actor.dayScheduleResults.GetValue(i);
			
			totalResult = totalResult + dailyResult;
			
			actor.monthScheduleResults.SetValue(totalResult, i);
		}
	}
	
	private void clearDayScheduleResultArray()
	{
		actor.ClearDayScheduleResultArray();
	}
	
	private void clearMonthScheduleResultArray()
	{
		actor.ClearMonthScheduleResultArray();
	}
	private void clearYearScheduleResultArray()
	{
		actor.ClearYearScheduleResultArray();
	}
	
	
	
	/// <summary>
	/// True when the date from PPUtil.GetCurrentDate equals the actor's birthday and birthdayFlag
	/// is not yet set, which stops a second trigger in the same batch.
	/// </summary>
	private bool checkBirthDay()
	{
		int year = 0, month = 0, day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		if(month == actor.actorBirthMonth &&
			day == actor.actorBirthDay && !birthdayFlag)
		{
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Works like checkBirthDay with a fixed month 2, day 14 and valentineFlag.
	/// </summary>
	private bool checkValentineday()
	{
		int year = 0, month = 0, day = 0;
		PPUtil.GetCurrentDate(ref year, ref month, ref day);
		
		if(month == 2 &&
			day == 14 && !valentineFlag)
		{
			return true;
		}
		
		return false;
	}

	
	/// <summary>
	/// Runs one day of the current block inside a loaded scene. A due birthday or Valentine's Day
	/// comes first: flags are set, a masterly point given at block start is taken back, and
	/// DefaultScene loads without dequeuing. Otherwise the queue head becomes lastScheduleItem with
	/// refreshed gold, stat deltas are cached, and the scene script's matching action runs.
	/// lastSceneScript must be the script type of that schedule's scene, or the cast throws.
	/// </summary>
	private void runScheduleCollect(bool firstTime)
	{
		bool checkBirthDayFlag = checkBirthDay();
		if(checkBirthDayFlag && !birthdayFlag)
		{
			birthdayFlag = true;
			isScheduleBirthdayParty = true;
			
			// The first-talk skip is set for every birthday except one falling on day 1.
			if(actor.actorBirthDay != 1)
				isSkipScheduleFirstTalk = true;
			
			ClearLastSceneScript();
			// The undo applies only when the entry was about to start a block, the case in which
			// RunSchedule just gave it +1 masterly.
			if(lastScheduleItem.itemIndex == 0 || lastScheduleItem.remainDays == 0)
			{
				CScheduleItem item = (CScheduleItem)gameScheduleArray[0];
				actor.UpdateMasterly((eSchedule)item.itemIndex, -1);
			}
			
			Application.LoadLevel("DefaultScene");
			return;
		}
		
		bool checkValentine = checkValentineday();
		if(checkValentine && !valentineFlag)
		{
			valentineFlag = true;
			isScheduleValentineDay = true;
			isSkipScheduleFirstTalk = true;
			ClearLastSceneScript();

			if(lastScheduleItem.itemIndex == 0 || lastScheduleItem.remainDays == 0)
			{
				CScheduleItem item = (CScheduleItem)gameScheduleArray[0];
				actor.UpdateMasterly((eSchedule)item.itemIndex, -1);
			}
			
			Application.LoadLevel("DefaultScene");
			return;
		}
		
		if(lastScheduleItem != null)
			lastScheduleItem = null;

		// Dequeue point: the entry leaves the queue only here, so re-entering after an
		// interruption begins with the same head entry.
		lastScheduleItem = (CScheduleItem)gameScheduleArray[0];
		
		int gold = 0;
		Debug.Log("runScheduleCollect() lastScheduleItem.itemIndex = " + lastScheduleItem.itemIndex);
		// Gold is recomputed from current data, so the stored cost follows any change since the
		// entry was queued.
		PPSchedule.GetScheduleInfo(actor, (eSchedule)lastScheduleItem.itemIndex, ref gold);
		if(lastScheduleItem.gold != gold)
			lastScheduleItem.gold = gold;
		
		gameScheduleArray.RemoveAt(0);

		// work scene 의 첫번째 시작인가?
		if(lastScheduleItem.remainDays == (lastScheduleItem.totalDays-1))
		{
			// An entry whose remainDays is one less than totalDays is the first day of its block,
			// for example totalDays 3 with remainDays 2.
			firstTime = true;
		}
		
		// 임시저장
		isFirstTime = firstTime;
		// Cold or Hot adds a stamina delta of -1; a schedule that later sets stamina replaces it,
		// because addScheduleResultAbility keeps one value per stat.
		if(actor.currentGameActorStatus == eActorStatus.Cold)
		{
			addScheduleResultAbility((int)eStat.aStamina, -1);
		}
		if(actor.currentGameActorStatus == eActorStatus.Hot)
		{
			addScheduleResultAbility((int)eStat.aStamina, -1);
		}
		
		switch ((eSchedule)lastScheduleItem.itemIndex)
		{
        case eSchedule.tiRest:  // 휴식
			addScheduleResultAbility((int)eStat.aStress, -5f);
			if(firstTime)
			{
				// On a first day the stat gauge is created in this scene before the action runs,
				// since UpdateScheduleResultAbility updates that gauge.
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((RestScene)lastSceneScript).doRest(firstTime);
			
			break;
		case eSchedule.tiCookFriedEgg: // 요리:계란후라이
			addScheduleResultAbility((int)eStat.aStress, 2f);
            addScheduleResultAbility((int)eStat.aSensitivity, 1f);
			addScheduleResultAbility((int)eStat.aCooking, 1f);
			addScheduleResultAbility((int)eStat.aStrength, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((KitchenScene)lastSceneScript).doFriedEgg(firstTime);
			break;
		case eSchedule.tiCookCurry: // 요리:카레
			addScheduleResultAbility((int)eStat.aStress, 3f);
            addScheduleResultAbility((int)eStat.aSensitivity, 2f);
			addScheduleResultAbility((int)eStat.aCooking, 2f);
			addScheduleResultAbility((int)eStat.aStrength, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((KitchenScene)lastSceneScript).doCurry(firstTime);
			break;
		case eSchedule.tiCookBeef: // 요리:갈비찜
			addScheduleResultAbility((int)eStat.aStress, 4f);
			addScheduleResultAbility((int)eStat.aSensitivity, 3f);
			addScheduleResultAbility((int)eStat.aCooking, 3f);
			addScheduleResultAbility((int)eStat.aStrength, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((KitchenScene)lastSceneScript).doBeef(firstTime);
			break;
		case eSchedule.tiFarmWatering: // 농장:물주기
			addScheduleResultAbility((int)eStat.aStress, 3f);
			addScheduleResultAbility((int)eStat.aStamina, 1f);
			addScheduleResultAbility((int)eStat.aStrength, 1f);
			addScheduleResultAbility((int)eStat.aGrace, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((FarmScene)lastSceneScript).doWatering(firstTime);
			break;
		case eSchedule.tiFarmMilking: // 농장:젖짜기
			addScheduleResultAbility((int)eStat.aStress, 4f);
			addScheduleResultAbility((int)eStat.aStamina, 2f);
			addScheduleResultAbility((int)eStat.aStrength, 2f);
			addScheduleResultAbility((int)eStat.aGrace, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((FarmScene)lastSceneScript).doMilking(firstTime);
			break;
		case eSchedule.tiFarmHarvest: // 농장:수확
			addScheduleResultAbility((int)eStat.aStress, 5f);
			addScheduleResultAbility((int)eStat.aStamina, 3f);
			addScheduleResultAbility((int)eStat.aStrength, 3f);
			addScheduleResultAbility((int)eStat.aGrace, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((FarmScene)lastSceneScript).doHarvest(firstTime);
			break;
		case eSchedule.tiVacation: // 여행
			addScheduleResultAbility((int)eStat.aStress, -10f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((RestScene)lastSceneScript).doVacation(firstTime);
			break;
		case eSchedule.tiNaturalScience: // 교육:과학
			addScheduleResultAbility((int)eStat.aStress, 1f);
			// Education gains grow with masterly in tiers below 7, below 21, below 45 and above;
			// masterly 10 gives intelligence +2 and sensitivity +1.
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
            {
				addScheduleResultAbility((int)eStat.aIntelligent, 1f);
				addScheduleResultAbility((int)eStat.aSensitivity, 0.5f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aIntelligent, 2f);
				addScheduleResultAbility((int)eStat.aSensitivity, 1f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aIntelligent, 3f);
				addScheduleResultAbility((int)eStat.aSensitivity, 1.5f);
			} 
			else
            {
				addScheduleResultAbility((int)eStat.aIntelligent, 4f);
				addScheduleResultAbility((int)eStat.aSensitivity, 2f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doNaturalScience(firstTime);

			break;
		case eSchedule.tiLanguage: // 교육:언어
			addScheduleResultAbility((int)eStat.aStress, 1f);
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
            {
				addScheduleResultAbility((int)eStat.aCharacter, 1f);
				addScheduleResultAbility((int)eStat.aConversation, 0.5f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aCharacter, 2f);
				addScheduleResultAbility((int)eStat.aConversation, 1f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aCharacter, 3f);
				addScheduleResultAbility((int)eStat.aConversation, 1.5f);
			}
			else
            {
				addScheduleResultAbility((int)eStat.aCharacter, 4f);
				addScheduleResultAbility((int)eStat.aConversation, 2f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doLanguage(firstTime);
			break;
		case eSchedule.tiArts: // 교육:미술
			addScheduleResultAbility((int)eStat.aStress, 1f);
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
            {
				addScheduleResultAbility((int)eStat.aArts, 1f);
				addScheduleResultAbility((int)eStat.aIntelligent, 0.5f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aArts, 2f);
				addScheduleResultAbility((int)eStat.aIntelligent, 1f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aArts, 3f);
				addScheduleResultAbility((int)eStat.aIntelligent, 1.5f);
			}
			else
            {
				addScheduleResultAbility((int)eStat.aArts, 4f);
				addScheduleResultAbility((int)eStat.aIntelligent, 2f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doArts(firstTime);
			break;
		case eSchedule.tiDance: // 교육:무용
			addScheduleResultAbility((int)eStat.aStress, 1f);
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
            {
				addScheduleResultAbility((int)eStat.aGrace, 1f);
				addScheduleResultAbility((int)eStat.aCharm, 0.5f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aGrace, 2f);
				addScheduleResultAbility((int)eStat.aCharm, 1f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aGrace, 3f);
				addScheduleResultAbility((int)eStat.aCharm, 1.5f);
			}
			else
            {
				addScheduleResultAbility((int)eStat.aGrace, 4f);
				addScheduleResultAbility((int)eStat.aCharm, 2f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doDance(firstTime);
			break;
		case eSchedule.tiManner: // 교육:예법
			addScheduleResultAbility((int)eStat.aStress, 1f);
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
			{
				addScheduleResultAbility((int)eStat.aMorality, 1f);
				addScheduleResultAbility((int)eStat.aManners, 1f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aMorality, 2f);
				addScheduleResultAbility((int)eStat.aManners, 2f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aMorality, 3f);
				addScheduleResultAbility((int)eStat.aManners, 3f);
			}
			else
            {
				addScheduleResultAbility((int)eStat.aMorality, 4f);
				addScheduleResultAbility((int)eStat.aManners, 4f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doManner(firstTime);
			break;
		case eSchedule.tiMartialArts: // 교육:무예
			addScheduleResultAbility((int)eStat.aStress, 1f);
			if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 7)
            {
				addScheduleResultAbility((int)eStat.aMartialArts, 1f);
				addScheduleResultAbility((int)eStat.aStrength, 0.5f);
			}
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 21)
            {
				addScheduleResultAbility((int)eStat.aMartialArts, 2f);
				addScheduleResultAbility((int)eStat.aStrength, 1f);
			} 
			else if(actor.GetMasterly((eSchedule)lastScheduleItem.itemIndex) < 45)
            {
				addScheduleResultAbility((int)eStat.aMartialArts, 3f);
				addScheduleResultAbility((int)eStat.aStrength, 1.5f);
			}
			else
            {
				addScheduleResultAbility((int)eStat.aMartialArts, 4f);
				addScheduleResultAbility((int)eStat.aStrength, 2f);
			}
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((EducationScene)lastSceneScript).doMartialArts(firstTime);
			break;
		case eSchedule.tiCareFrog: // 돌보기:개구리
			addScheduleResultAbility((int)eStat.aStress, 3f);
			addScheduleResultAbility((int)eStat.aMorality, 1f);
			addScheduleResultAbility((int)eStat.aMartialArts, 0.5f);
			addScheduleResultAbility((int)eStat.aIntelligent, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((CareScene)lastSceneScript).doFrog(firstTime);
			break;
		case eSchedule.tiCareDog: // 돌보기:강아지
			addScheduleResultAbility((int)eStat.aStress, 4f);
			addScheduleResultAbility((int)eStat.aMorality, 2f);
			addScheduleResultAbility((int)eStat.aMartialArts, 1f);
			addScheduleResultAbility((int)eStat.aIntelligent, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((CareScene)lastSceneScript).doDog(firstTime);
			break;
		case eSchedule.tiCareTiger: // 돌보기:호랑이
			addScheduleResultAbility((int)eStat.aStress, 8f);
			addScheduleResultAbility((int)eStat.aMorality, 3f);
			addScheduleResultAbility((int)eStat.aMartialArts, 1.5f);
			addScheduleResultAbility((int)eStat.aIntelligent, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((CareScene)lastSceneScript).doTiger(firstTime);

			break;
		case eSchedule.tiEduElementary: // 가정교사:초등교육
			addScheduleResultAbility((int)eStat.aStress, 5f);
			addScheduleResultAbility((int)eStat.aIntelligent, 1f);
			addScheduleResultAbility((int)eStat.aConversation, 0.5f);
			addScheduleResultAbility((int)eStat.aSensitivity, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((LessonScene)lastSceneScript).doElementary(firstTime);
			break;
		case eSchedule.tiEduMiddle: // 가정교사:중등교육
			addScheduleResultAbility((int)eStat.aStress, 7f);
			addScheduleResultAbility((int)eStat.aIntelligent, 2f);
			addScheduleResultAbility((int)eStat.aConversation, 1f);
			addScheduleResultAbility((int)eStat.aSensitivity, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((LessonScene)lastSceneScript).doMiddle(firstTime);
			break;
		case eSchedule.tiEduHigh: // 가정교사:고등교육
			addScheduleResultAbility((int)eStat.aStress, 9f);
			addScheduleResultAbility((int)eStat.aIntelligent, 3f);
			addScheduleResultAbility((int)eStat.aConversation, 1.5f);
			addScheduleResultAbility((int)eStat.aSensitivity, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((LessonScene)lastSceneScript).doHigh(firstTime);
			break;
		case eSchedule.tiHouseWatering: // 가정일:화초물주기
			addScheduleResultAbility((int)eStat.aStress, 1f);
			addScheduleResultAbility((int)eStat.aCharacter, 1f);
			addScheduleResultAbility((int)eStat.aHousework, 1f);
			addScheduleResultAbility((int)eStat.aCharm, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((HouseScene)lastSceneScript).doWatering(firstTime);
			break;
		case eSchedule.tiHouseClean: // 가정일:집청소
			addScheduleResultAbility((int)eStat.aStress, 2f);
			addScheduleResultAbility((int)eStat.aCharacter, 2f);
			addScheduleResultAbility((int)eStat.aHousework, 2f);
			addScheduleResultAbility((int)eStat.aCharm, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((HouseScene)lastSceneScript).doClean(firstTime);
			break;
		case eSchedule.tiHouseKnit: // 가정일:뜨게질
			addScheduleResultAbility((int)eStat.aStress, 3f);
			addScheduleResultAbility((int)eStat.aCharacter, 3f);
			addScheduleResultAbility((int)eStat.aHousework, 3f);
			addScheduleResultAbility((int)eStat.aCharm, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((HouseScene)lastSceneScript).doKnit(firstTime);
			break;
		case eSchedule.tiBarClean: // 주점:청소
			addScheduleResultAbility((int)eStat.aStress, 5f);
			addScheduleResultAbility((int)eStat.aCharm, 1f);
			addScheduleResultAbility((int)eStat.aArts, 0.5f);
			addScheduleResultAbility((int)eStat.aMorality, -0.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((BarScene)lastSceneScript).doClean(firstTime);
			break;
		case eSchedule.tiBarServing: // 주점:서빙
			addScheduleResultAbility((int)eStat.aStress, 8f);
			addScheduleResultAbility((int)eStat.aCharm, 2f);
			addScheduleResultAbility((int)eStat.aArts, 1f);
			addScheduleResultAbility((int)eStat.aMorality, -1f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((BarScene)lastSceneScript).doServing(firstTime);
			break;
		case eSchedule.tiBarDance: // 주점:춤추기
			addScheduleResultAbility((int)eStat.aStress, 10f);
			addScheduleResultAbility((int)eStat.aCharm, 3f);
			addScheduleResultAbility((int)eStat.aArts, 1.5f);
			addScheduleResultAbility((int)eStat.aMorality, -1.5f);
			if(firstTime)
			{
				DisplayAllScheduleResultAbility(lastSceneScript.gameObject);
			}
			((BarScene)lastSceneScript).doDance(firstTime);
			break;
		}
	}

	// 임시 저장 관리
	private void addScheduleResultAbility(int abilityIndex, float value)
	{
		// 아이템 상태 체크
		if(lastScheduleItem != null)
		{
			// Scales one stat delta by equipped item, then stores it in cacheAbilityArray. Only
			// the first equipped item of 128, 130 and 132 applies. 128 multiplies non-stress
			// deltas of items 21 to 26 by 1.5, 130 triples every delta, stress included, of items
			// 1 and 2, and 132 multiplies non-stress deltas of items 3 to 20 by 1.5. Example: with
			// 128 equipped, +2 intelligence in item 22 becomes +3.
			if(actor.IsEquipedItem(128))		// 공부 도우미
			{
				if((lastScheduleItem.itemIndex >= 21 && lastScheduleItem.itemIndex <= 26) && abilityIndex != (int)eStat.aStress)
				{
					value *= 1.5f;
				}
			}
			else if(actor.IsEquipedItem(130))	// 남녀친구
			{
				if(lastScheduleItem.itemIndex >= 1 && lastScheduleItem.itemIndex <= 2)
				{
					value *= 3;
				}
			}
			else if(actor.IsEquipedItem(132))	// 인생 교육 효과
			{
				if((lastScheduleItem.itemIndex >= 3 && lastScheduleItem.itemIndex <= 20) && abilityIndex != (int)eStat.aStress)
				{
					value *= 1.5f;
				}
			}
		}
		
		
		// An existing entry for the same stat is overwritten, not summed, so the last call for a
		// stat on a given day decides its value.
		bool @checked = false;
		for(int i = 0 ; i < cacheAbilityArray.Count ; ++ i)
		{
			CCacheAbilityItem item = (CCacheAbilityItem)cacheAbilityArray[i];
			if(item.abilityIndex == abilityIndex)
			{
				@checked = true;
				item.updateValue = value;
				break;
			}
		}

		if(@checked == false)
		{
			CCacheAbilityItem item = new CCacheAbilityItem();
			item.abilityIndex = abilityIndex;
			item.updateValue = value;
			cacheAbilityArray.Add(item);
		}
	}
	
	/// <summary>
	/// Loads the scene for the tag, with Kitchen as fallback, and remembers the tag in
	/// lastSceneTag; the loaded scene continues the flow by calling SetLastSceneScript.
	/// </summary>
	private void runScheduleChangeScene(eSceneTag sceneTag)
	{
		switch (sceneTag) 
		{
			case eSceneTag.Rest:
				Application.LoadLevel("RestScene");
				break;
			case eSceneTag.Kitchen:
				Application.LoadLevel("KitchenScene");
				break;
			case eSceneTag.Farm:
				Application.LoadLevel("FarmScene");
				break;
			case eSceneTag.Care:
				Application.LoadLevel("CareScene");
				break;
			case eSceneTag.Education:
				Application.LoadLevel("EducationScene");
				break;
			case eSceneTag.Housework:
				Application.LoadLevel("HouseScene");
				break;
			case eSceneTag.Lesson:
				Application.LoadLevel("LessonScene");
				break;
			case eSceneTag.Bar:
				Application.LoadLevel("BarScene");
				break;
			default:
				Application.LoadLevel("KitchenScene");
				break;
		}
		
		lastSceneTag = sceneTag;
		

		
		Debug.Log("남은 스케줄 갯수1 : " + gameScheduleArray.Count);
		for(int i = 0 ; i < gameScheduleArray.Count ; ++ i)
		{
			Debug.Log("Schedule[" + i + "]=" + ((CScheduleItem)gameScheduleArray[i]).itemIndex);
		}
	}
	
	/// <summary>
	/// Entry point for a loaded schedule scene: registers its script and collects the day with
	/// firstTime true, so a scene's first collected day creates the stat gauge.
	/// </summary>
	public void SetLastSceneScript(UnityEngine.MonoBehaviour scene)
	{
		lastSceneScript = scene;
		runScheduleCollect(true);
	}
	
	/// <summary>
	/// Clearing makes the next RunSchedule on an ongoing block reload the scene instead of reusing
	/// the script.
	/// </summary>
	public void ClearLastSceneScript()
	{
		lastSceneScript = null;
	}
	
	/// <summary>
	/// Maps shop item indexes to display names for paid packs; 24 to 40 and 41 to 57 mostly share
	/// labels in pairs, except where amounts differ, such as 24 and 41 or 31 and 48. Unknown
	/// indexes give an empty string.
	/// </summary>
	public string GetCashName(int itemIndex)
	{
		string itemName = string.Empty;
		
		switch (itemIndex) 
		{
			case 24:
				itemName = @"10,000G";
				break;
			case 41:
				itemName = @"12,000G";
				break;
			case 25:
			case 42:
				itemName = @"70,000G";
				break;
			case 26:
			case 43:
				itemName = PPUtil.NSLocalizedString("시간의되돌림 5개", string.Empty);
				break;
			case 27:
			case 44:
				itemName = @"190,000G";
				break;
			case 28:
			case 45:
				itemName = PPUtil.NSLocalizedString("190,000G+시간의되돌림 5개", string.Empty);
				break;
			case 29:
			case 46:
				itemName = @"1,200,000G";
				break;
			case 30:
			case 47:
				itemName = PPUtil.NSLocalizedString("다이아 세트", string.Empty);
				break;
			case 31:
				itemName = PPUtil.NSLocalizedString("고귀한 루비 10개", string.Empty);
				break;
			case 48:
				itemName = PPUtil.NSLocalizedString("고귀한 루비 12개", string.Empty);
				break;
			case 32:
			case 49:
				itemName = PPUtil.NSLocalizedString("고귀한 루비 100개", string.Empty);
				break;
			case 33:
			case 50:
				itemName = PPUtil.NSLocalizedString("고귀한 루비 200개", string.Empty);
				break;
			case 34:
			case 51:
				itemName = PPUtil.NSLocalizedString("고귀한 루비 500개", string.Empty);
				break;
			case 35:
			case 52:
				itemName = PPUtil.NSLocalizedString("고귀한 세트", string.Empty);
				break;
			case 36:
			case 53:
				itemName = PPUtil.NSLocalizedString("매직터치(스트레스) 10개", string.Empty);
				break;
			case 37:
			case 54:
				itemName = PPUtil.NSLocalizedString("매직터치(비만탈출) 10개", string.Empty);
				break;
			case 38:
			case 55:
				itemName = PPUtil.NSLocalizedString("매직터치(회초리) 10개", string.Empty);
				break;
			case 39:
			case 56:
				itemName = PPUtil.NSLocalizedString("매직터치(쓰다듬기) 10개", string.Empty);
				break;
			case 40:
			case 57:
				itemName = PPUtil.NSLocalizedString("기능성 세트", string.Empty);
				break;
		}
		
		return itemName;
	}
	

}
