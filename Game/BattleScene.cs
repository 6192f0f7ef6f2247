/*
 * Runs an arena visit: the player picks one of four contests and fights a chain of battles,
 * deciding after each win whether to keep going for a bigger prize. init charges the current
 * month's days and shows the menu. The contest callbacks set lastBattleIndex and call battleStart,
 * which hands control to BattleControlScene; that component reports back through popBattleScene.
 * Dialog callbacks are passed to SLMgr as method-name strings, so their names must match those
 * strings. Leaving through okCallback banks prize and assessments via save; exitOkCallback saves
 * without them. Both end in battleOver, which loads DefaultScene.
 */
using UnityEngine;

public class BattleScene : MonoBehaviour {

		SystemLayerMgr SLMgr;

		private MainGameData game;
		private PPActor actor;

		//대련장 메뉴
		public GameObject goPanelArenaMenu;
		/// <summary>
		/// The contest choice and exit buttons, which are always shown or hidden together.
		/// </summary>
		public GameObject [] goButtons;

		//대련장 전투
		public GameObject goPanelBattleBG;
		public UITexture textureBattleBG;

		//대련장 1-승리대기실
		public GameObject goPanelArenaWaitingRoom1;
		public UILabel					lableArenaWaitingRoom1Message;
		public UILabel					lableAreanWaitingRoom1RoundNumber;
		public UILabel					labelArenaWaitingRoom1RoundString;
		public UILabel					labelArenaWaitingRoom1GoldLabel;
		public UILabel					labelArenaWaitingRoom1Gold;
		public UISprite spirteArenaWaitingRoom1GoldNoti;
		public UILabel					labelArenaWaitingRoom1AssessmentLabel;
		public UILabel					labelArenaWaitingRoom1Assessment;

		//대련장 2-승리대기실
		public GameObject goPanelArenaWaitingRoom2;

		public UILabel					labelArenaWaitingRoom2Message1;
		public UILabel					labelArenaWaitingRoom2Message2;
		public UIImageButton			buttonArenaWaitingRoom2NextRound;
		public UIImageButton			buttonArenaWaitingRoom2EndRound;
		public UILabel					labelArenaWaitingRoom2GoldLabel;
		public UILabel					labelArenaWaitingRoom2Gold;
		public UISprite spirteArenaWaitingRoom2GoldNoti;
		public UILabel					labelArenaWaitingRoom2AssessmentLabel;
		public UILabel					labelArenaWaitingRoom2Assessment;

		//배경
		public GameObject goPanelBG;
		//대련전투
		public GameObject goPanelBattle;

		/// <summary>
		/// Consecutive wins in this visit. It drives getLevel, the prize tier, the assessment step
		/// and the retry fee, and only init resets it.
		/// </summary>
		int		winCount;
		/// <summary>
		/// The current prize, replaced by a tier on each win rather than summed.
		/// </summary>
		int		winGold;
		/// <summary>
		/// The fee for the single retry, recomputed on every win.
		/// </summary>
		int		retryGold;
		/// <summary>
		/// The contest index 0 to 3; it picks the battle background and the assessment stat.
		/// </summary>
		int		lastBattleIndex;

		/// <summary>
		/// Per-visit assessment gains, each capped at 550, that become permanent only through save.
		/// </summary>
		private int	martialArtsAssessment;
		private int	houseworkAssessment;
		private int	socialityAssessment;
		private int	artsAssessment;

		bool	_isTutorialBattle;			// 튜토리얼 배틀인지

		//승,패 
		public UISprite _winloseSprite;
		int					_npcIndex;
		/// <summary>
		/// An eStat stored as int, and the capped total shown in the waiting rooms.
		/// </summary>
		int					_assessmentType;
		int					_assessmentValue;
		
		bool				_retryFlag;		// 재도전 했는지 여부


		private void Awake()
		{
				// For any other scene type, the arena panels and this component are removed, and
				// the return skips all setup below.
				if(MainGameData.Instance.battleSceneType != 1)
				{
						goPanelArenaMenu.SetActiveRecursively(false);
						Destroy(goPanelArenaMenu);
				
						goPanelArenaWaitingRoom1.SetActiveRecursively(false);
						Destroy(goPanelArenaWaitingRoom1);

						goPanelArenaWaitingRoom2.SetActiveRecursively(false);
						Destroy(goPanelArenaWaitingRoom2);
						
						Destroy(this);
						return;
				}
				game = MainGameData.Instance;
				actor = MainGameData.Instance.actor;
				
				// 시스템용 UI 설정
				PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
				PPUtil.AddPanelLetterBoxLayer(gameObject);	
				PPUtil.AddGlobalEventMgr(true);
		}

		// Use this for initialization
		void Start ()
		{
				PPMusicPlayer.Instance.PlayMusic(ePPMusicType.BattleIntro);
				
				init ();
		}
		
		void	spendGameDay()
		{
				// 날짜 소비 시킴
				int[] dayOfMonth = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};

				int	year = 0;
				int	month = 0;
				int	day = 0;
				
				PPUtil.GetCurrentDate(ref year, ref month, ref day);
				// Adds the length of the current month to gameDay; for example, month 2 adds 28.
				// The month must be 1 to 12 or the index fails.
				MainGameData.Instance.actor.gameDay += dayOfMonth[month-1];
				
				MainGameData.Instance.Save();
		}
		
		void addBattleTypeMenuAndExitMenu()
		{
				foreach(GameObject goPanel in goButtons)
				{
						goPanel.SetActiveRecursively(true);
				}
		}
		
		void removeBattleTypeMenuAndExitMenu()
		{
				foreach(GameObject goPanel in goButtons)
				{
						goPanel.SetActiveRecursively(false);
				}
		}
		
		void	init()
		{
				winCount	= 0;
				winGold		= 0;
				retryGold	= 0;
				martialArtsAssessment	= 0;
				houseworkAssessment 	= 0;
				artsAssessment			= 0;
				socialityAssessment		= 0;
			
				_isTutorialBattle		= false;
			
				_retryFlag		= false;
			
				PPUtil.TryMemoryClear();
				
				// The month is charged when the visit starts, so it is spent even if the player
				// leaves without fighting.
				spendGameDay();
				
				actor = MainGameData.Instance.actor;
				actor.ClearDayScheduleResultArray();

				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("대련장 접수처입니다. 도전하려는 종목을 고르세요.", "진행위원"), 26);
				goPanelArenaMenu.SetActiveRecursively(true);
				
				addBattleTypeMenuAndExitMenu();

				_isTutorialBattle = false;
				if(game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.BATTLE, 1))
				{
				}
		}
		
		int	getLevel()
		{
				// Maps winCount to a difficulty level capped at 3: 0, 1 and 2 map to themselves,
				// and 3 or more give 3.
				if(winCount == 0)
						return 0;
				else if(winCount == 1)
						return 1;
				else if(winCount == 2)
						return 2;
				return 3;
		}
		
		void battleStart()
		{
				SLMgr.CloseMessage();
				SLMgr.CloseMessage();

				// A tutorial battle only hides the menu, leaving the arena background untouched.
				if(_isTutorialBattle)
				{
						goPanelArenaMenu.SetActiveRecursively(false);
				}
				else	if(winCount == 0)
				{
						// The null check lets a retry after losing the first battle pass here
						// again without touching the already destroyed menu.
						if(goPanelArenaMenu != null)
						{
							goPanelArenaMenu.SetActiveRecursively(false);
							Destroy(goPanelArenaMenu);
							goPanelArenaMenu = null;
						}
						goPanelBattleBG.SetActiveRecursively(true);
						// The index is zero-padded; for example, index 2 loads
						// Battle/BG/bg_arena_02_0-png.
						textureBattleBG.material = Resources.Load( "Battle/BG/" + string.Format("bg_arena_{0:d2}_0-png", lastBattleIndex) ) as Material;
						
						_winloseSprite.enabled = false;
						
				}
				
				goPanelBG.SetActiveRecursively(true);
				goPanelBattle.SetActiveRecursively(true);
				// Passing this lets the battle component report the result back through
				// popBattleScene.
				goPanelBattle.GetComponent<BattleControlScene>().init(this, null, SLMgr, true, lastBattleIndex, getLevel(), winCount, _isTutorialBattle);
		}

		void battleOverAndChangeScene()
		{
				MainGameData.Instance.actor.gameDay++;
				MainGameData.Instance.Save();

				// These values travel to DefaultScene through MainGameData, because loading the
				// scene destroys this object.
				MainGameData.Instance.battleWinCount = winCount;
				MainGameData.Instance.isShowReport = true;
				
				Application.LoadLevel("DefaultScene");
		}
		
		void battleOver()
		{
				actor = MainGameData.Instance.actor;
				// This decrement and the increment in battleOverAndChangeScene cancel out, so
				// gameDay ends at the value spendGameDay left, while the date read below sees one
				// day earlier.
				actor.gameDay--;

				int ye = 0;
				int mo = 0;
				int da = 0;
				PPUtil.GetCurrentDate(ref ye, ref mo, ref da);
				if(actor.actorBirthMonth == mo)
				{
						MainGameData.Instance.battleBirthdayParty = true;
				}

				battleOverAndChangeScene();
		}

		void martialArtsCallback()
		{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);	
				// The contest indices map to assessments in popBattleScene: 0 martial arts, 1
				// housework, 2 arts, 3 sociality.
				lastBattleIndex = 0;
				
				SLMgr.CloseMessage ();

				battleStart();
		}

		void cookingCallback()
		{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);	
				lastBattleIndex = 1;
				SLMgr.CloseMessage ();
				
				battleStart();
		}

		void artsCallback()
		{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);	
				lastBattleIndex = 2;
				SLMgr.CloseMessage ();

				battleStart();
		}

		void danceCallback()
		{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);	
				lastBattleIndex = 3;

				SLMgr.CloseMessage ();
				
				battleStart();
		}

		/// <summary>
		/// Adds the visit's assessments to the actor's with SetAbility. The prize is added to
		/// gameGold here only, so it reaches the actor only when the player stops after a win.
		/// </summary>
		void	save()
		{
				actor = MainGameData.Instance.actor;
				actor.gameGold += winGold;
			
				PPFlurryAnalytics.LogGold("MAKEGOLD", "대련장:승리", winGold);
				
				actor.SetAbility(eStat.aMartialArtsAssessment, martialArtsAssessment);
				actor.SetAbility(eStat.aHouseworkAssessment, houseworkAssessment);
				actor.SetAbility(eStat.aArtsAssessment, artsAssessment);
				actor.SetAbility(eStat.aSocialityAssessment, socialityAssessment);

				MainGameData.Instance.Save();
		}
	
		void saveForDefeat()
		{
				MainGameData.Instance.Save();
		}
		
		void	okCallback()
		{
				// Proceeds only when CloseMessage returns true; the same guard recurs in the
				// callbacks below.
				if(SLMgr.CloseMessage () == true)
				{
						goPanelArenaWaitingRoom2.SetActiveRecursively(false);

						save();
					
						// 상점 할인 아이템 초기화
						actor = MainGameData.Instance.actor;
						actor.ClearDayScheduleResultArray();
	
						actor.canEvent = true;
						actor.canTalk = true;
						// Resets the shop discount to none along with the event and talk flags
						// before leaving.
						MainGameData.Instance.marketSale = 1.0f;
						
						MainGameData.Instance.Save();
	
						battleOver();
				}
		}

		void	cancelCallback()
		{
				if(SLMgr.CloseMessage () == true)
				{
					goPanelArenaWaitingRoom2.SetActiveRecursively(false);
					// Starts the next round with winCount kept, so getLevel and the rewards keep
					// rising.
					battleStart();
				}
		}

		void showWinLost(int flag)
		{
				if(_winloseSprite)
				{
						_winloseSprite.enabled = false;
				}
				
				_winloseSprite.enabled = true;
			
				// A flag of 1 means a win.
				if(flag == 1)
				{
						_winloseSprite.spriteName = "ui_battle_15";
				}
				else
				{
						_winloseSprite.spriteName = "ui_battle_16";
				}
		}

		public void popBattleScene(int flag, int npcIndex)
		{
				CNPC		npc;

				goPanelBattle.SetActiveRecursively(false);
				
				SLMgr.SetOwerGameObject(gameObject);

				// Tutorial results change no counters; the player returns to the reception menu.
				if(_isTutorialBattle)
				{
						_isTutorialBattle = false;
						
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원"), PPUtil.NSLocalizedString("대련장 접수처입니다. 도전하려는 종목을 고르세요.", "진행위원"), 26);
						
						goPanelBattleBG.SetActiveRecursively(false);
						goPanelArenaWaitingRoom1.SetActiveRecursively(false);
						goPanelArenaWaitingRoom2.SetActiveRecursively(false);
						goPanelArenaMenu.SetActiveRecursively(true);
						return;
				}

				showWinLost(flag);
			
				_npcIndex = npcIndex;
				npc =(CNPC)MainGameData.Instance.npcArray[_npcIndex];
				
				if(flag == 1)
				{
						winCount++;
						// The prize is a tier, not a sum: 0 to 4 wins give 0, 5 to 9 give 10000,
						// 10 to 14 give 50000, and 15 or more give 90000.
						if(winCount >= 15)
								winGold = 90000;
						else if(winCount >= 10)
								winGold = 50000;
						else if(winCount >= 5)
								winGold = 10000;
						else
								winGold = 0;

						// Computed in float and then truncated; for example, 3 wins give 3 * 100 *
						// 1.2 = 360.
						retryGold = (int)(winCount * 100 * 1.2f);
						
						// Each win adds winCount * 10, so wins 1 to 10 add 10 + 20 + ... + 100 =
						// 550 and reach the cap exactly at the tenth win. Later wins leave the
						// total at 550.
						int assesValue = winCount * 10;
						switch(lastBattleIndex)
						{
						case 0 :
								martialArtsAssessment += assesValue;
								if(martialArtsAssessment > 550)
								{		
										martialArtsAssessment = 550;
								}
								
								_assessmentType = (int)eStat.aMartialArtsAssessment;
								_assessmentValue = martialArtsAssessment;
								break;
						case 1 :
								houseworkAssessment += assesValue;
								if(houseworkAssessment > 550)
								{		
										houseworkAssessment = 550;
								}
								
								_assessmentType = (int)eStat.aHouseworkAssessment;
								_assessmentValue = houseworkAssessment;
								break;
						case 2 :
								artsAssessment += assesValue;
								if(artsAssessment > 550)
								{		
										artsAssessment = 550;
								}
								
								_assessmentType = (int)eStat.aArtsAssessment;
								_assessmentValue = artsAssessment;
								break;
						case 3 :
								socialityAssessment += assesValue;
								if(socialityAssessment > 550)
								{		
										socialityAssessment = 550;
								}
								
								_assessmentType = (int)eStat.aSocialityAssessment;
								_assessmentValue = socialityAssessment;
								break;
						}

						// Reports the current streak as the score after every win.
						game.pmangPlus.updateMyScore(winCount);
                          
						//승리(대기실)
						goPanelArenaWaitingRoom2.SetActiveRecursively(false);
						goPanelArenaWaitingRoom1.SetActiveRecursively(true);
						
						lableArenaWaitingRoom1Message.text = string.Format(PPUtil.NSLocalizedString("[{0}]에게 승리했습니다."), npc.name);

						string lastStringString = string.Empty;
						lastStringString = PPUtil.NSLocalizedString("회전", "예)대련장 1회전");
                        
						string lastNumberString = string.Format("{0}", winCount);
							
						lableAreanWaitingRoom1RoundNumber.text = lastNumberString;
						lableAreanWaitingRoom1RoundNumber.transform.localPosition = new Vector3(0, -220f, 0);

						labelArenaWaitingRoom1RoundString.text = lastStringString;
						labelArenaWaitingRoom1RoundString.pivot = UIWidget.Pivot.Left;
						labelArenaWaitingRoom1RoundString.transform.localPosition = new Vector3(0, -220f, 0);
						
						labelArenaWaitingRoom1GoldLabel.text = PPUtil.NSLocalizedString("상금");
						labelArenaWaitingRoom1Gold.text = string.Format("{0}", winGold);
						// Moves the gold notice sprite right by half the text length times the
						// label's x scale; for example, "10000" with scale 20 gives x = 50.
						spirteArenaWaitingRoom1GoldNoti.transform.localPosition = new Vector3(labelArenaWaitingRoom1Gold.transform.localScale.x * labelArenaWaitingRoom1Gold.text.Length / 2, spirteArenaWaitingRoom1GoldNoti.transform.localPosition.y, spirteArenaWaitingRoom1GoldNoti.transform.localPosition.z);
						labelArenaWaitingRoom1AssessmentLabel.text = PPUtil.GetStatName((eStat)_assessmentType);
						string aString = string.Format("{0}", assesValue);
						labelArenaWaitingRoom1Assessment.text = aString;
						
						// When the blank talk closes, nextRoundCallback opens the second waiting
						// room.
						SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("                ", "빈 문장"), -2, "nextRoundCallback");
				}
				else
				{
						// Only the stat type is set on defeat. _assessmentValue still holds the
						// total from this visit's last win, or 0 if there was none.
						switch(lastBattleIndex)
						{
						case 0 :
								_assessmentType = (int)eStat.aMartialArtsAssessment;
								break;
						case 1 :				
								_assessmentType = (int)eStat.aHouseworkAssessment;
								break;
						case 2 :				
								_assessmentType = (int)eStat.aArtsAssessment;
								break;
						case 3 :				
								_assessmentType = (int)eStat.aSocialityAssessment;
								break;
						}
						goPanelArenaWaitingRoom2.SetActiveRecursively(false);
						goPanelArenaWaitingRoom1.SetActiveRecursively(true);
						
						lableArenaWaitingRoom1Message.text = string.Format(PPUtil.NSLocalizedString("[{0}]에게 패배했습니다."), npc.name);
						
						string lastStringString = string.Empty;
						lastStringString = PPUtil.NSLocalizedString("승 후 패배", "몇승 후 패배");
						
						string lastNumberString = string.Format("{0}", winCount);
						lableAreanWaitingRoom1RoundNumber.text = lastNumberString;
						lableAreanWaitingRoom1RoundNumber.transform.localPosition = new Vector3(-50, -220, 0);
						
						labelArenaWaitingRoom1RoundString.text = lastStringString;
						labelArenaWaitingRoom1RoundString.pivot = UIWidget.Pivot.Center;
						labelArenaWaitingRoom1RoundString.transform.localPosition = new Vector3(50, -220, 0);
						
						labelArenaWaitingRoom1GoldLabel.text = PPUtil.NSLocalizedString("반납할 누적 상금");
						labelArenaWaitingRoom1Gold.text = string.Format("{0}", winGold);
						spirteArenaWaitingRoom1GoldNoti.transform.localPosition = new Vector3(labelArenaWaitingRoom1Gold.transform.localScale.x * labelArenaWaitingRoom1Gold.text.Length / 2, spirteArenaWaitingRoom1GoldNoti.transform.localPosition.y, spirteArenaWaitingRoom1GoldNoti.transform.localPosition.z);
						
						// Nothing is deducted here; the amounts are lost only because the exit
						// path never passes them to save.
						labelArenaWaitingRoom1AssessmentLabel.text = string.Format(PPUtil.NSLocalizedString("반납할 누적 {0}"), PPUtil.GetStatName((eStat)_assessmentType));

						string aString = string.Format("{0}", _assessmentValue);
						
						labelArenaWaitingRoom1Assessment.text = aString;
						
						int retryGoldTmp = retryGold;
						actor = MainGameData.Instance.actor;
						
						// A retry is offered once per visit and only when gold covers the fee; for
						// example, 300 gold against a 360 fee takes the exit route.
						if(_retryFlag || actor.gameGold - retryGoldTmp < 0)
						{
								SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("                ", "빈 문장"), -2, "exitOkCallback");
						}
						else
						{
								SLMgr.ShowTalk(string.Empty, PPUtil.NSLocalizedString("                ", "빈 문장"), -2, "retryMessageCallback");
						}
				}
		}

		void retryMessageCallback()
		{
				if(SLMgr.CloseMessage () == true)
				{
						int retryGoldTmp = retryGold;
						actor = MainGameData.Instance.actor;
						
						string message = string.Format(PPUtil.NSLocalizedString("{0}G의 수수료를 지불함으로써 단 한번 재도전을 할 수 있습니다.\\n재도전 하시겠습니까?"), retryGoldTmp, actor.gameGold);
						SLMgr.ShowMessage(message, "retryCallback", "exitOkCallback");
				}
		}

		void retryCallback()
		{
				if(SLMgr.CloseMessage () == true)
				{
						// The flag is set before the battle so that a second defeat goes straight
						// to the exit route.
						_retryFlag = true;
						int retryGoldTmp = retryGold;
						
						actor = MainGameData.Instance.actor;
						PPFlurryAnalytics.LogGold("SPENDGOLD", "대련장:재도전", retryGoldTmp);
						
						// The fee is deducted and saved before the battle starts, and winCount
						// stays unchanged, so the retry keeps the same level.
						actor.gameGold -= retryGoldTmp;
						
						MainGameData.Instance.Save();
			
						battleStart();
				}
		}

		void nextRoundCallback()
		{
			if(SLMgr.CloseMessage () == false)
			{
					return;
			}

			goPanelArenaWaitingRoom1.SetActiveRecursively(false);
			goPanelArenaWaitingRoom2.SetActiveRecursively(true);

			labelArenaWaitingRoom2Message1.text = PPUtil.NSLocalizedString("계속 하시겠습니까?");
			labelArenaWaitingRoom2Message2.text = PPUtil.NSLocalizedString("패배할 경우 획득한 상금과 명성을 모두 반납합니다.");
			labelArenaWaitingRoom2GoldLabel.text = PPUtil.NSLocalizedString("획득한 누적 상금");
			// The second waiting room repeats the accumulated prize and assessment before the
			// player chooses to continue or stop.
			labelArenaWaitingRoom2Gold.text = string.Format("{0}", winGold);
			spirteArenaWaitingRoom2GoldNoti.transform.localPosition = new Vector3(labelArenaWaitingRoom2Gold.transform.localScale.x * labelArenaWaitingRoom2Gold.text.Length / 2, spirteArenaWaitingRoom2GoldNoti.transform.localPosition.y, spirteArenaWaitingRoom2GoldNoti.transform.localPosition.z);
			
			labelArenaWaitingRoom2AssessmentLabel.text = string.Format(PPUtil.NSLocalizedString("획득한 누적 {0}"), PPUtil.GetStatName((eStat)_assessmentType));

			string aString = string.Format("{0}", _assessmentValue);
			
			labelArenaWaitingRoom2Assessment.text = aString;
		}

		void closeCallbackTalk()
		{
				if(SLMgr.CloseMessage () == true)
				{
				}
		}

		void closeCallback()
		{
				PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);	
				
				// The exit buttons stay hidden while the confirmation is shown; exitCancelCallback
				// restores them.
				if(SLMgr.CloseMessage () == false)
				{
						return;
				}

				removeBattleTypeMenuAndExitMenu();
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("한달이 이미 소비되었습니다.\\n정말 그냥 돌아가시겠습니까?"), "exitOkCallback", "exitCancelCallback");
		}

		void exitCancelCallback()
		{
				if(SLMgr.CloseMessage () == false)
				{
						return;
				}
				
				addBattleTypeMenuAndExitMenu();
		}
		
		void exitOkCallback()
		{
				if(SLMgr.CloseMessage () == false)
				{
						return;
				}

				// Saves without adding winGold or the assessments, which is how leaving this way
				// forfeits them.
				saveForDefeat();
				
				// 상점 할인 아이템 초기화
				actor = MainGameData.Instance.actor;
				actor.canEvent = true;
				actor.canTalk = true;
				MainGameData.Instance.marketSale = 1.0f;
			
				battleOver();
		}

		// 튜토리얼
		public void beginTutorialBattle()
		{
				// Uses contest 0; the flag makes popBattleScene skip results and return to the
				// menu.
				_isTutorialBattle = true;
				lastBattleIndex = 0;
				battleStart();
		}
}
