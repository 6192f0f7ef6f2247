public struct Defines {

    // 기초 년도
	public const int    BASE_YEAR 						= 2010;

	// 애니메이션 속도
	public const float 	ANI_DEFAULT_SPEED 				= 1.0f;
	
	// 엔딩 수
	public const int 	ENDING_COUNT_MAX 				= 72;

	// 초기값
	public const int 	GOLD_DEFAULT 					= 3000;
	/// <summary>
	/// Starting values. They must stay at or below the matching *_MAX values.
	/// </summary>
	public const int 	RUBY_DEFAULT 					= 30;

	// 최대값
	public const int 	GOLD_MAX 						= 9999999;
	public const int 	RUBY_MAX 						= 999;

	/// <summary>
	/// The ACTOR_*_HEIGHT values are vertical offsets per actor age. A younger actor sits lower,
	/// e.g. age 13 at -80 versus age 17 at -30.
	/// </summary>
	public const int	BG_WIDTH						= 750;
    public const int    ACTOR_13_HEIGHT                 = -80;
    public const int    ACTOR_15_HEIGHT                 = -50;
    public const int    ACTOR_17_HEIGHT                 = -30;

	/// <summary>
	/// Work counts that unlock each mastery level. They must rise with the level, so a count of 12
	/// to 24 gives level 3.
	/// </summary>
	public const int	MASTERY_COUNT_WORK_LV1			= 0;
	public const int	MASTERY_COUNT_WORK_LV2			= 6;
	public const int	MASTERY_COUNT_WORK_LV3			= 12;
	public const int	MASTERY_COUNT_WORK_LV4			= 25;
	public const int	MASTERY_COUNT_WORK_LV5			= 44;

	/// <summary>
	/// Education has only four levels, with the same ascending rule.
	/// </summary>
	public const int	MASTERY_COUNT_EDUCATION_LV1		= 0;
	public const int	MASTERY_COUNT_EDUCATION_LV2		= 7;
	public const int	MASTERY_COUNT_EDUCATION_LV3		= 21;
	public const int	MASTERY_COUNT_EDUCATION_LV4		= 45;

	/// <summary>
	/// Each save slice is its own file. Renaming one leaves existing saves unread.
	/// </summary>
	public const string GAME_DATA_SAVE_FILE_NAME__GLOBAL		= "PPSaveData00.sav";
	
	public const string GAME_DATA_SAVE_FILE_NAME__GAMEDAY		= "PPSaveData01.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__ABILITY		= "PPSaveData02.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__MASTERY		= "PPSaveData03.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__OWNITEM		= "PPSaveData04.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__EQUIPITEM		= "PPSaveData05.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__MISSION		= "PPSaveData06.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__ENDING		= "PPSaveData07.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__MONTHREPORT	= "PPSaveData08.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__YEARREPORT	= "PPSaveData09.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__TUTORIAL		= "PPSaveData10.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__GAMEOPTION	= "PPSaveData11.sav";
	public const string GAME_DATA_SAVE_FILE_NAME__ARCHIEVEMENT	= "PPSaveData12.sav";
	
	public const int	MISSION_TALK_TYPE_ARENA		= 0;
	public const int	MISSION_TALK_TYPE_GOAL0		= 1;
	public const int	MISSION_TALK_TYPE_GOAL1		= 2;
	public const int	MISSION_TALK_TYPE_ILL		= 3;
	public const int	MISSION_TALK_TYPE_OUT		= 4;
	public const int	MISSION_TALK_TYPE_M2		= 5;
	public const int	MISSION_TALK_TYPE_PRINCESS	= 6;
	public const int	MISSION_TALK_TYPE_FAT		= 7;
	public const int	MISSION_TALK_TYPE_STAMINA	= 8;
	public const int	MISSION_TALK_TYPE_MORAL		= 9;

	public const int	SCHEDULE_STAT_MAX_COUNT		= 5;

    /// <summary>
    /// Selects the background of an item icon box.
    /// </summary>
    public const int    ITEM_ICON_BOX_BG_TYPE__NONE		= 0;	/**< 비우기*/
    public const int    ITEM_ICON_BOX_BG_TYPE__NORMAL	= 1;	/**< 상점*/
    public const int    ITEM_ICON_BOX_BG_TYPE__HAVE		= 2;	/**< (상점)구매*/
    public const int    ITEM_ICON_BOX_BG_TYPE__USE		= 3;	/**< (룸장식)사용*/
    public const int    ITEM_ICON_BOX_BG_TYPE__CASH		= 4;	/**< 상점, 사탕*/
																            
    public const int    ACTOR_ANI_AGE_13                = 0;

    public const int    _GAMECENTER_ENABLED             = 0; // 게임센터 사용(1), 사용하지 않음(0)

    // 씬 오브젝트 Z 정의
    public const float  DEFAULT_SCENE_Z__BG_WINDOW      = 0.0f;
    /// <summary>
    /// Scene Z values. More negative Z sits nearer a default Unity camera, so the window is at the
    /// back and the BGF layers at -300/-310 are in front. Keep this order when adding layers.
    /// </summary>
    public const float  DEFAULT_SCENE_Z__BG_WALL        = -1.0f;

    public const float  DEFAULT_SCENE_Z__PET_BG0        = -10.0f;

    public const float  DEFAULT_SCENE_Z__BG_FUNITURE1   = -80.0f;
    public const float  DEFAULT_SCENE_Z__ACTOR_FUNITURE1 = -83.0f;
    public const float  DEFAULT_SCENE_Z__PET_FUNITURE1  = -85.0f;
    public const float  DEFAULT_SCENE_Z__BG_FUNITURE2   = -90.0f;
    public const float  DEFAULT_SCENE_Z__PET_FUNITURE2  = -95.0f;
    public const float  DEFAULT_SCENE_Z__ACTOR          = -100.0f;
    public const float  DEFAULT_SCENE_Z__PET            = -200.0f;
    public const float  DEFAULT_SCENE_Z__BGF            = -300.0f;
    public const float  DEFAULT_SCENE_Z__PET_BGF        = -310.0f;

    public const int    aNone 							= -1;	/**<  팔지옵션 추가 */

    /// 튜토리얼 여부!

    public const int    PP_TUTORIAL_FLAG__NO            = 0;
    public const int    PP_TUTORIAL_FLAG__YES           = 1;

    /// 엔딩 종류!

    public const int    ENDING_COURSE__QUEEN            = 0;	/**<  공주 엔딩./<*/
    public const int    ENDING_COURSE__PALACE 			= 1;    /**<  귀족 엔딩./<*/
    public const int    ENDING_COURSE__NORMAL 			= 2;    /**<  일반 엔딩./<*/
    public const int    ENDING_COURSE__TALANT 			= 3;    /**<  세종 엔딩./<*/
    public const int    ENDING_COURSE__DARK	   	        = 4;    /**<  다크 엔딩./<*/
    public const int    ENDING_COURSE__RICH	           	= 5;    /**<  떵부자 엔딩./<*/
    public const int    ENDING_COURSE__POOR	           	= 6;    /**<  거지 엔딩./<*/
    /// <summary>
    /// 99 leaves a gap after 6, so a loop over the course values must not run through to UNIQUE.
    /// </summary>
    public const int    ENDING_COURSE__UNIQUE	        = 99;   /**<  기타 특수 엔딩[응모권]./<*/

    public const int    PMANGPLUS_ARCHIEVEMENT__SHIFT_NUMBER = 43;  // 20141204 업적 식별자 숫자 추가! pmang 11248
	
	// 스케줄 성공에 따른 보석변화량 계산을 위한 값들
	public const int    RUBY_COUNT__S = 31;
	public const int    RUBY_COUNT__A = 17;
	public const int    RUBY_COUNT__B = 11;
	public const int    RUBY_COUNT__C = 5;
	public const int    RUBY_COUNT__D = 0;

};

/// 능력치!

public enum eStat {
	/// <summary>
	/// Indices 0 to 18 are real stats. _End (19) is the count for arrays and loops.
	/// </summary>
	aStress 							= 0,		/**< 스트레스*/
	aStamina							= 1,		/**< 체력*/
	aStrength							= 2,		/**< 힘*/
	aIntelligent						= 3,		/**< 지력*/
	aGrace								= 4,		/**< 우아*/
	aCharm								= 5,		/**< 매력*/
	aMorality							= 6,		/**< 도덕성*/
	aSensitivity						= 7,		/**< 감성*/

	aCooking							= 8,		/**< 요리*/
	aHousework							= 9,		/**< 가사*/
	aManners							= 10,		/**< 예의*/
	aArts								= 11,		/**< 예체능*/
	aConversation						= 12,		/**< 언변*/
	aMartialArts						= 13,		/**< 무예*/
	aCharacter							= 14,		/**< 성격*/

	aMartialArtsAssessment				= 15,		/**< 무예 평가*/
	aHouseworkAssessment				= 16,		/**< 가사 평가*/
	aSocialityAssessment				= 17,		/**< 사교 평가*/
	aArtsAssessment						= 18,		/**< 예체능 평가*/

	_End								= 19,		/**< 끝*/

	/// <summary>
	/// 999 lies outside every range here, so it cannot index a stat array.
	/// </summary>
	aAllAssessment 						= 999,
	/// <summary>
	/// The report rows sit after _End, so stat loops skip them. Report arrays are sized by
	/// aReportItemEnd (22).
	/// </summary>
	aGoldIncome							= 20,		// 보고서용 income
	aGoldSpend							= 21,		// 보고서용 spend
	aReportItemEnd						= 22		// 보고서 종류 총 수(aGoldIncome/aGoldSpend)
};

/// 시즌!

public enum eSeason {
	Spring																= 0,		/**< 봄*/
	Summer																= 1,		/**< 여름*/
	Fall																= 2,		/**< 가을*/
	Winter																= 3,		/**< 겨울*/								
	_End																= 4,		/**< 끝*/
};

/// 액터 애니메이션 종류!

public enum eActorAniType {
    /// <summary>
    /// The values follow this list, not age order: AGE15 is 0, not AGE13.
    /// </summary>
    AGE15                                                               = 0,        /**< 15 나이 액터*/
    AGE13                                                               = 1,        /**< 13 나이 액터*/
    AGE17                                                               = 2,        /**< 17 나이 액터*/

	_End								                                = 3,		/**< 끝*/
};

/// 액터의 상태!

public enum eActorStatus {
	Normal																= 0,		/**< 일반*/
	Hot																	= 1,		/**< 열이낫다*/
	Cold																= 2,		/**< 감기걸렷다*/
	Sick																= 3,		/**< 병원에갓다*/
	Out																	= 4,		/**< 가출했다*/
	Bad																	= 5,		/**< 불량하다*/
	Fat																	= 6,		/**< 비뚱뚱이다*/
	OverIntelligent														= 7,		/**< 겅가+이성격이랑 슷한느자니*/
	OverCharm															= 8,		/**< 머리치레퀸카+매력@@트이*/
	
	_End																= 9,		/**< 끝*/
};

/// 씬 구별 태그!

public enum eSceneTag {
	Default																= 1000,		/**< 전체 씬*/
	Rest																= 1001,		/**< 안식처*/
	Kitchen																= 1002,		/**< 주방*/
	Farm																= 1003,		/**< 농장*/
	Care																= 1004,		/**< 돌봄*/
	Education															= 1005,		/**< 교육*/
	Housework															= 1006,		/**< 가사*/
	Lesson																= 1007,		/**< 레슨장*/
	Bar																	= 1008,		/**< 바*/
};

/// 스케줄!

public enum eSchedule {
	tiNone																= 0,		/**< 선택 없음*/
	tiRest																= 1,		/**< 휴식*/
	tiVacation															= 2,		/**< 휴가*/
	tiCareFrog															= 3,		/**< 동물원*/
	tiCareDog															= 4,		/**< 동물원*/
	tiCareTiger															= 5,		/**< 동물원*/
	tiEduElementary														= 6,		/**< 초등교육*/
	tiEduMiddle															= 7,		/**< 중등교육*/
	tiEduHigh															= 8,		/**< 고등교육*/
	tiHouseWatering														= 9,		/**< 주방 일보리기*/
	tiHouseClean														= 10,		/**< 주방 일보리기*/
	tiHouseKnit															= 11,		/**< 주방 일보리기*/
	tiCookFriedEgg														= 12,		/**< 주방 일보리기*/
	tiCookCurry															= 13,		/**< 주방 일보리기*/
	tiCookBeef															= 14,		/**< 주방 일보리기*/
	tiFarmWatering														= 15,		/**< 농장*/
	tiFarmMilking														= 16,		/**< 농장*/
	tiFarmHarvest														= 17,		/**< 농장*/
	tiBarClean															= 18,		/**< 바*/
	tiBarServing														= 19,		/**< 바*/
	tiBarDance															= 20,		/**< 바*/
	tiNaturalScience													= 21,		/**< 수업 - 자연과학 */
	tiLanguage															= 22,		/**< 수업 - 언어 */
	tiArts																= 23,		/**< 수업 - 예술 */
	tiDance																= 24,		/**< 수업 - 무용 */
	tiManner															= 25,		/**< 수업 - 예절 */
	tiMartialArts														= 26,		/**< 수업 - 무예 */
	
	/// <summary>
	/// Count of schedule values, with tiNone at 0 included.
	/// </summary>
	_End																= 27,		/**< 끝*/
};

public enum eGalleryDefines	{
	GALLERY_MENU_INDEX_ALL = 0,
	GALLERY_MENU_INDEX_TOTAL = 1,
	GALLERY_MENU_INDEX_MARTIALARTS = 2,
	GALLERY_MENU_INDEX_HOUSEWORK = 3,
	GALLERY_MENU_INDEX_SOCIAL = 4,
	GALLERY_MENU_INDEX_ART = 5,
};

public enum eGallerySlideDir {
	eGalleryNormal,
	eGalleryLeft,
	eGalleryRight
};

public enum eSelectScheduleSlideDir {
	Normal,
	Left,
	Right
};

public enum ePP_TUTORIAL_INDEX {
    RUN             = 0,

    CAMERA_MOVE     = 1,    // 카메라 이동 !
    ACTOR_MOVE      = 2,    // 캐릭터 이동 !

    RING_MENU       = 3,
    MENU_TOUCH      = 4,

    SCHEDULE1       = 5,
    SCHEDULE2       = 6,

    STATUS          = 7,
    INVEN           = 8,
    MARKET          = 9,
    MAGIC_TOUCH     = 10,

    BATTLE          = 11, 
    BATTLE_TIER0    = 12,
    BATTLE_TIER1    = 13,
    BATTLE_TIER2    = 14,
    BATTLE_TIER3    = 15,
    BATTLE_TIER4    = 16,
    BATTLE_TIER5    = 17,
    BATTLE_TIER6    = 18,
	FUNITURE		= 19,

    /// <summary>
    /// 32 leaves room for indices 20 to 31. Size tutorial arrays by _END, not by the last named
    /// step.
    /// </summary>
    _END            = 32,
};

public enum eZ {
    /// <summary>
    /// Layers are spaced apart so new ones can be inserted between them without renumbering.
    /// </summary>
    zBG                 = 0,

    zPetBG0             = 1,

    zBGO                = 10,
    zBGO1               = 20,

    zActor0             = 29,
    zActor              = 30,
    zActor1             = 31,
    zActor2             = 32,

    zPet                = 33,

    zBGF                = 50,

    zPetBGF0            = 51,

	zCustom				= 60,

	zSeasonEventBG1		= 63,
	zSeasonEventImage	= 64,

    zGaugeLayer         = 70,
    zDateUI             = 80,
    zDateUIResult       = 90,
    zGold               = 100,
    zAbility            = 110,
    zAbilityGauge       = 120,
    zButton             = 130,
	zHelpbookButton		= 131,
    zMission            = 140,
    zEventBG1           = 150,
    zLayer              = 160,
    zEventBG2           = 170,
    zMagicTouchLayer    = 180,
    zReportLayer        = 181,
    zMusicControlLayer  = 185,
    zMusicControlLayer2 = 186,
    zScheduleInfoLayer  = 187,
    zSystemLayer        = 190,
    zComunityLayer      = 200,
    zLoadingLayer       = 210,
    zBirthdayLayer      = 220,
    zMenuButtonLayer    = 230,
    zTitleLayer         = 300,
    zTutorialLayer      = 500,
    /// <summary>
    /// The values from 901 upward are labelled as tags and sit well above every layer value.
    /// </summary>
    zScheduleSceneTag   = 901,
    zDefaultSceneSpendDayTag = 902,
};

public enum eMsgType {
    msgNone,
    msgOkCancelNormal,
	msgOkCancelMarket,
    msgOkCancelZodiac,
    msgDefaultNormal,
    msgDefaultClose,
    msgTalkNormal,
    msgTalkPosition,
    msgTalkNormalPosition,
    msgTalkAge,
    msgOkMarket,
    msgOkItem,
    msgOkEquip,
    msgStatReport,
    msgDefaultSimpleClose,
    msgBuyBirthDayPresent,
	msgScheduleInfo,

	msgBattleStart,
	msgUseRuby,
};

/// <summary>
/// A struct, so assigning it copies it. Changes made to the copy don't reach the original.
/// </summary>
public struct sMsgItem {
    /// <summary>
    /// Kept as an int rather than eMsgType, so the value is not checked against the enum.
    /// </summary>
    public int msgType;
    public string title;
    public string message;
    public int iconIndex;
    public int faceIndex;
    public bool boolValue;
    /// <summary>
    /// The callbacks are method names as strings, checked only when they are called.
    /// </summary>
    public string okCallback;
    public string cancelCallback;
    public string closeCallback;
    public UnityEngine.Vector3 position;
    /// <summary>
    /// ArrayList is not typed, so items need casting when read back.
    /// </summary>
    public System.Collections.ArrayList array;
};

public enum eMoneyEventType {
    Money,
    Damage,
    Present,
};

public enum eLocalizeType {
	EN,
	KO,
	JP,
};

public enum eEventType {
    /// <summary>
    /// Each value equals the number in its image file name, e.g. 14 is event_014.png. Renumbering
    /// breaks that match.
    /// </summary>
    MeetMartialRival = 0,                   // event_000.png : 무예 라이벌을 만나다.
    MeetCookingRival = 1,                   // event_001.png : 요리 라이벌을 만나다.
    MeetArtsRival = 2,                      // event_002.png : 예체능 라이벌을 만나다.
    MeetDanceRival = 3,                     // event_003.png : 댄스 라이벌을 만나다.
    MeetFortuneTeller = 4,                  // event_004.png : 야릇한 점쟁이를 만나다.
    MeetFairy = 5,                          // event_005.png : 요정을 만나다.
    MeetAngel = 6,                          // event_006.png : 천사를 만나다.
    MeetDevil = 7,                          // event_007.png : 악마를 만나다 - 1.
    MeetDevil2 = 8,                         // event_008.png : 악마를 만나다 - 2.
    MeetGhost = 9,                          // event_009.png : 유령을 만나다.
    MeetMartialGod = 10,                    // event_010.png : 무예의 신을 만나다.
    MeetHouseworkGod = 11,                  // event_011.png : 가사의 신을 만나다.
    MeetArtsGod = 12,                       // event_012.png : 예체능의 신을 만나다.
    MeetSocialityGod = 13,                  // event_013.png : 사교의 신을 만나다.
    Sick = 14,                              // event_014.png : 아프다.
    Out = 15,                               // event_015.png : 가출.
    OverIntelligent = 16,                   // event_016.png : 사색에 잠기다.
    OverCharm = 17,                         // event_017.png : 머리치레의 퀸카.
    Fat = 18,                               // event_018.png : 비뚱뚱.
    Bad = 19,                               // event_019.png : 불량하다.
    Talk = 20,                              // event_020.png : 대화하게 되는 이벤트.
    Pension = 21,                           // event_021.png : 용돈.
    Pendant = 22,                           // event_022.png : 펜던트.
    Egg = 23,                               // event_023.png : 알.
    CharmDrug = 24,                         // event_024.png : 매력의 약.
    BargainSale = 25,                       // event_025.png : 미친 바겐세일.
    Thief = 26,                             // event_026.png : 도둑.
    Scholarship = 27,                       // event_027.png : 장학금.
    Molestation = 28,                       // event_028.png : 강제연행.
    Drunker = 29,                           // event_029.png : 술주정.
    Pickup = 30,                            // event_030.png : 길거리 캐스팅.
    Boyfriend = 31,                          // event_031.png : 이성 친구.
    Loveletter = 32,                        // event_032.png : 러브레터.
    Valentine_Daddy = 33,                   // event_033.png : 밸런타인 데이 - 아빠.
    Valentine_Butler = 34,                  // event_034.png : 밸런타인 데이 - 집사.
    Valentine_Boyfriend = 35,               // event_035.png : 밸런타인 데이 - 이성 친구.
    ForValentine_Daddy = 36,                // event_036.png : 화이트 데이 - 아빠.
    ForValentine_Butler = 37,               // event_037.png : 화이트 데이 - 집사.
    ForValentine_Boyfriend = 38,            // event_038.png : 화이트 데이 - 이성 친구.

    /// <summary>
    /// Count of events, and one past the last image number.
    /// </summary>
    _End = 39,
};

public enum ePPItemType 
{
    Use,         		/*<사용*/
    Cloth,       		/*<의상*/
    Weapon,      		/*<무기*/
    Armor,      		/*<방어구*/
    Furniture,   		/*<가구*/
	SpecialUse	 		/*<특수*/
};

public enum ePPItemSubType
{
	None,
	Pet
};

public enum ePPScheduleMenuIndex {
	Learn = 0,
	Work = 1,
	Rest = 2,
	_end = 3
};

public enum ePPStatusMenuIndex {
	Basic = 0,
	Figure = 1,
	Estimation = 2,
	_End = 3
};

public enum PPMarketMenuIndex {
	Funiture = 0,
	Cloth = 1,
	Gear = 2,
	Cash = 3
};

public enum ePPSoundType {
	Click = 0,
	MissionSucc = 1,
	MissionFail = 2,
	ItemUse = 3,
	LevelUp = 4,
	BattleWin = 5,
	BattleLose = 6
}

public enum ePPMusicType {
	Start = 0,
	Ending = 1,
	Room = 2,
	ScheduleRun = 3,
	BattleIntro = 4,
	Battle = 5
}

public enum ePET_TYPE {
	MOUSE = 0,
	CAT = 1,
	DOG = 2,
	_End = 3
}

public enum ePET_ACTION {
	IDLE0 = 0,
	IDLE1 = 1,
	IDLE2 = 2,
	IDLE3 = 3,
	IDLE4 = 4,
	IDLE5 = 5,
	IDLE6 = 6,
	IDLE7 = 7,
	IDLE8 = 8,
	IDLE9 = 9,
	MOVE = 10,
	RUN = 11,
	_End = 12
}

public enum ePET_INDEX {
	MOUSE_GRAY = 0,
	MOUSE_WHITE = 1,
	MOUSE_BROWN = 2,
	CAT_PERSIAN = 3,
	CAT_SIAMESE = 4,
	CAT_RUSSIAN_BLUE = 5,
	_End = 6
}

public enum eASGType
{
	None = 0,
	Over = 1,
	Under = 2,
	OverThen = 3,
	UnderThen = 4,
	ExcessThen = 5,
	LessThen = 6
}

public enum ePPMarketProvider
{
	None 			= 0,
	Apple 			= 1,
	TStoreSK 		= 2,
	Google 			= 3,
	PmangPlusMOP 	= 4,
	OllehKT			= 5,
	UPlusLG 		= 6,
	GoogleJapan 	= 7,

	/// <summary>
	/// Count of providers, with None included.
	/// </summary>
	_end 			= 8
}

/// <summary>
/// Face indexes for SystemLayerMgr.ShowTalk: each is the number of a face sprite, as the other
/// talks pass them as literals (butler 14, the daughter 8-13, thief 24, drunk 37; 15 is the plain
/// face of speakers with none of their own).
/// </summary>
public enum eActorImageIndex {
	집사_30대_얼굴_보통 = 14,
	성장기_얼굴_보통 = 11,
	성장기_얼굴_슬픔 = 10,
	성장기_얼굴_화남 = 13,
	성장기_얼굴_놀람 = 12,
	취객_얼굴 = 37,
	도둑_얼굴 = 24,
	점쟁이_얼굴_놀람 = 15,
	경찰_얼굴 = 15,
};

public enum eActorType {
	Normal = 14,		// the butler's face
	Doubt = 15,			// the fortune teller: the plain face
};

public enum eBustupResource {
	eMother = 15,		// the tutoring client: the plain face
};

/// <summary>
/// The five talents of a new daughter; the values index NewCharacterTalentScene.Checkbox and the
/// getRatioWithAbilityType switch (0 martial, 1 housework, 2 arts, 3 social, 4 balance).
/// </summary>
public enum eInstinctType {
	Genius = 0,
	Learner = 1,
	Athlete = 2,
	Caring = 3,
	Etcetera = 4,
};

/// <summary>
/// Special battle cards, kept in CCommand.color beside the normal colours 0-2. The actor's and
/// the NPC's share their values: initCommandButton deals NPC cards with the actor's.
/// </summary>
public enum ActorCounterCommand {
	ACTOR_SUPER = 3,
	ACTOR_COUNTER = 4,
};

public enum NPCCounterCommand {
	NPC_SUPER = 3,
	NPC_COUNTER = 4,
};

/// <summary>
/// Calendar overlays on the wall, bits of PPActor.vacationFlag: the season bits RestScene sets
/// (winter 1, spring 2, summer 4, fall 8).
/// </summary>
public enum eVacation {
	CHRISTMAS = 1,
	NEWYEAR = 2,
	SUMMER = 4,
	VALENTINES_DAY = 8,
};

/// <summary>
/// CGameItem.itemSubType of furniture, beside ePPItemSubType's None and Pet.
/// </summary>
public enum eSubType {
	가구 = 2,
};

/// <summary>
/// Slots of MainGameData.npcArray.
/// </summary>
public enum ePP_CHARCTER_INDEX {
	Kanna = 3,			// 아트리온 카나, the arts rival: the tutorial battle's opponent
};

/// <summary>
/// Portal achievement ids of the home's events.
/// </summary>
public enum ePMANG_ARCHIEVEMENT {
	EVENT_FORTUNETELLER_MET = 4097,
	EVENT_FORTUNETELLER_MET_PLUS = 4098,
	VILLAGE_DAY_4900 = 4099,
	VILLAGE_HELP_ITEM = 4100,
};
