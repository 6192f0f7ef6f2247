/*
 * Runs one turn-based card battle between the player's character and an NPC. Each side holds three
 * to seven cards: colored number cards plus super and counter cards. The player taps one, an AI
 * tier picks the NPC's reply, and processBattle decides the winner and the damage. Damage moves a
 * shared balance that starts at 1000 and ends the battle at 2000 (win) or 0 (loss). Both played
 * numbers land on a nine-slot bingo board, whose same-color or all-different lines swing the
 * balance by 700 and flip winType, the higher-or-lower-wins mode. Control flows through tween and
 * animation-end callbacks named by string, with doingBattle blocking new taps until the chain
 * reaches checkBattleEnd; an init overload must run first, and cards are dealt only after the
 * animation bundle loads.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class BattleControlScene : MonoBehaviour {
    /// <summary>
    /// Dialog layer supplied by init. Dialogs opened through it name methods of this component,
    /// such as talkCloseCallback and closeCallback, as their close handlers, after init registers
    /// this GameObject with SetOwerGameObject.
    /// </summary>
    SystemLayerMgr SLMgr;
    /// <summary>
    /// Handle for the animation bundle of the current contest type, loaded in LoadBattleAniBundle.
    /// ChangeAnimation loads every clip from its asset, so no animation may be changed before the
    /// download has left the InProgress state.
    /// </summary>
    BundleDownloadHandle _bundleHandleAni;
    MainGameData game;
    PPActor actor;
	
	public BattleRivalScene battleRivalSceneScript;
	public BattleScene battleSceneScript;
	public BattleFestivalScene battleFestivalScene;
	public GameObject actorAniObject;
    public GameObject npcAniObject;
    public GameObject angelAniObject;

    /// <summary>
    /// Seven buttons per side, one per hand slot; slots beyond the current hand size stay hidden.
    /// </summary>
    public GameObject[] actorCards;
    public GameObject[] npcCards;

    /// <summary>
    /// Cards shown in the middle when a turn is revealed; the counter cards below appear beside
    /// them only when a counter fires that turn.
    /// </summary>
    public GameObject currentActorCard; 
    public GameObject currentNPCCard; 

    public GameObject currentActorCounterCard;
    public GameObject currentNPCCounterCard;
	
	/// <summary>
	/// Hands as ArrayLists of CCommand. Slots are replaced in place by the
	/// newXCommandButtonWithIndex methods, so a hand keeps the size it was dealt with and each
	/// index matches a card button.
	/// </summary>
	ArrayList actorCommandArray = new ArrayList();
	ArrayList npcCommandArray = new ArrayList();

    /// <summary>
    /// Nine bingo slots, one per card number, stored at index number - 1; color and number -1 mark
    /// an empty slot. The entries are created in RunBattle or RunBattleRival, so nothing may read
    /// them before a battle is dealt.
    /// </summary>
    CBINGO_DATA[] bingo = new CBINGO_DATA[9];

    /// <summary>
    /// Stat gauges built for the current battle; they are destroyed and the list cleared before new
    /// ones are made, so repeated battles on the same component don't pile up gauges.
    /// </summary>
    ArrayList arrStatGauge = new ArrayList();
	
	/// <summary>
	/// Hand sizes (3 to 7) and the thresholds, on a 0 to 100 roll, for drawing a counter or a super
	/// card; all are set together from the ability percentage when a battle is dealt.
	/// </summary>
	int actorCommandCount;
	int actorSuperCommandPercent;
	int actorCounterCommandPercent;
	int npcCommandCount;
	int npcSuperCommandPercent;
	int npcCounterCommandPercent;

	/// <summary>
	/// _isArena suppresses the commentator's round lines and _winCount (0, 1 or 2) selects them.
	/// doingBattle is true from a card tap until checkBattleEnd and blocks further taps. balance
	/// runs from 0 (loss) to 2000 (win) and starts each battle at 1000.
	/// </summary>
	bool _isArena = false;
	int _winCount = 0;
	bool doingBattle = false;
	float balance = 0f;
	
	/// <summary>
	/// Hand slots played this turn; the reveal, bingo and refill steps read them after
	/// processBattle sets them.
	/// </summary>
	int currentActorCommandIndex;
	int currentNPCCommandIndex;

    /// <summary>
    /// Nine balls and their auras, index = card number - 1, matching the bingo array.
    /// </summary>
    public GameObject[] bingoBalls;
    public GameObject[] bingoBallAuras;
	
    /// <summary>
    /// Paired art for the two number modes: the 0 set is shown while higher numbers win, the 1 set
    /// while lower numbers win (see showWinType).
    /// </summary>
    public GameObject bg0;
    public GameObject bg1;
    public GameObject bingoBoard0;
    public GameObject bingoBoard1;
    public GameObject bingoRule0;
    public GameObject bingoRule1;
    public GameObject spriteBingo0;
    public GameObject spriteBingo1;

    /// <summary>
    /// Background texture layers; init fills them per contest type, and the Tex1 layers are shown
    /// only in cooking rival battles.
    /// </summary>
    public GameObject bg0Tex0;
    public GameObject bg0Tex1;
    public GameObject bg1Tex0;
    public GameObject bg1Tex1;
    
    public UILabel labelActorName;
    public UILabel labelNPCName;
	
	/// <summary>
	/// Slot of a counter card that fired this turn, or -1. processBattle resets both to -1, and
	/// isActorHaveCounterCommand or isNPCHaveCounterCommand set them; a set index makes the counter
	/// card appear and later be replaced.
	/// </summary>
	int currentNPCCounterIndex;
	int currentActorCounterIndex;
    
    public GameObject spriteLife;
    /// <summary>
    /// spriteLifeBar's x position tracks the balance; spriteLifeEffect flashes on each change of
    /// it.
    /// </summary>
    public GameObject spriteLifeBar;
    public GameObject spriteLifeEffect;

    public GameObject spriteArtLight;
    public GameObject spriteDanceLight;

    public GameObject spriteWinLose;
	
	/// <summary>
	/// 0 while the battle runs, 1 after a win, 2 after a loss. A nonzero value blocks
	/// menuItemCallback and is handed to the owning scene by closeCallback.
	/// </summary>
	int battleOverIndex = 0;
	
	/// <summary>
	/// winType 0 means the higher number wins and 1 means the lower number wins; each bingo or
	/// anti-bingo flips it. lastWinType lets showWinType animate the board only when the mode has
	/// changed.
	/// </summary>
	int winType = 0;
	int lastWinType = 0;
	
	/// <summary>
	/// Slot numbers (1 to 9) and colors of the line being celebrated, kept in fields because the
	/// chained iTween completion callbacks take no arguments.
	/// </summary>
	int bingoFirstNumber;
	int bingoSecondNumber;
	int bingoThirdNumber;
	
	int bingoFirstColor;
	int bingoSecondColor;
	int bingoThirdColor;
	
	/// <summary>
	/// Turn phase: false while the actor's played number is being added to the board, true while
	/// the NPC's is. checkBingo and showBingoAnimationThirdComplete read it to decide whether to
	/// place the NPC's number next or end the turn.
	/// </summary>
	bool isNPCCommandProc = false;
	
	/// <summary>
	/// Set by checkBingo for the line found on the latest check, and read when the bingo animation
	/// ends to apply +700 or -700.
	/// </summary>
	bool isBingo = false;
	bool isAntiBingo = false;
	/// <summary>
	/// actorBattleType 0 to 3 selects the contest: stats, bundle, animations and rival.
	/// updateDamage is the balance change decided by processBattle and applied later by a
	/// win-animation callback.
	/// </summary>
	int actorBattleType;
	int updateDamage = 0;
    CNPC currentNPC;
	/// <summary>
	/// Index into game.npcArray that closeCallback reports back to the battle or festival scene.
	/// </summary>
	int currentNPCIndex = 0;

	/// <summary>
	/// 0 to 3. It selects the AI among npcLevel1 to npcLevel4 and the NPC's number ranges, and
	/// decides whether the NPC can draw super or counter cards (only at 2 and above). RunBattle
	/// raises it to 3 against a contest's rival.
	/// </summary>
	int npcLevel;

    /// <summary>
    /// Tutorial mode and the current step as an ePP_TUTORIAL_INDEX value, -1 when off. The step
    /// decides which slot the player may tap and which cards are dealt and drawn.
    /// </summary>
    bool _isTutorialBattle = false;
    int _tutorialBattleTier;

    /// <summary>
    /// Aura whose fade-out updateBingoArrayAuraCallback runs, remembered here because tween finish
    /// callbacks take no argument.
    /// </summary>
    GameObject g_TempBingoAuraObject;

	/// <summary>
	/// Resets the visible state to an empty table: it releases loaded bundles and hides the result
	/// sprite, the played cards, the bingo balls and both hands. Both init overloads call it again
	/// directly, so a reused scene starts clean.
	/// </summary>
	void Awake(){
        BundleLoader.Instance.ReleaseAllHandles();

        spriteWinLose.SetActiveRecursively(false);
		currentActorCard.SetActiveRecursively(false);
		currentNPCCard.SetActiveRecursively(false);
        currentActorCounterCard.SetActiveRecursively(false);
        currentNPCCounterCard.SetActiveRecursively(false);

		foreach(GameObject bingoBall in bingoBalls){
			bingoBall.SetActiveRecursively(false);	
		}
		
		foreach(GameObject cardSprite in actorCards){
			cardSprite.SetActiveRecursively(false);
		}
		
		foreach(GameObject cardSprite in npcCards){
			cardSprite.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// Current number mode: 0 while higher numbers win, 1 while lower numbers win.
	/// </summary>
	public int GetWinType(){
		return winType;	
	}

	/// <summary>
	/// Last step of a turn. It turns balance into a percent clamped to 0 to 100: 1900 gives 95 and
	/// no result, while 2300 gives 115, clamped to 100, a win. On a result it plays the sound and
	/// shows the commentator's lines (outside arena and tutorial) and a met rival's lines with an
	/// achievement update. It then shows the result message, whose handler closeCallback leaves the
	/// battle. doingBattle is cleared at the end in every case, so the next card can be tapped.
	/// </summary>
	void checkBattleEnd(){
		float percent = (balance / 2000.0f) * 100;
		if(percent > 100){
			percent = 100;
		}
		if(percent < 0){
			percent = 0;
		}

		if(percent == 100){
			Debug.Log("#$#$#$#$# 승리!!!!");
			battleOverIndex = 1;
		}else if(percent == 0){
			Debug.Log("#$#$#$#$# 패배 ㅠㅠㅠㅠㅠ");
			battleOverIndex = 2;
		}
		if(battleOverIndex == 1){
            PPSoundPlayer.Instance.PlaySound(ePPSoundType.BattleWin);
			if(_isArena == false && !_isTutorialBattle) {
				// _winCount picks the commentator's lines for the first, second or final round;
				// any other count shows none.
				switch(_winCount){
					case 0: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} {1} 이겼습니다!", "진행위원"), PPUtil.PPJOSA(actor.actorName, "이"), PPUtil.PPJOSA(currentNPC.name, "을")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("정말 대단하군요.", "진행위원"), 36, "talkCloseCallback");
						}
						break;
					case 1: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} {1} 이겼습니다!", "진행위원"), PPUtil.PPJOSA(actor.actorName, "이"), PPUtil.PPJOSA(currentNPC.name, "을")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("정말 대단한 솜씨네요. 이 조그만 아가씨가 어디까지 갈지 기대됩니다!", "진행위원"), 36, "talkCloseCallback");
						}
						break;
					case 2: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} 승리했습니다.", "진행위원"), PPUtil.PPJOSA(actor.actorName, "이")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("이번 가을축제의 우승자가 탄생했군요. 축하드립니다.", "진행위원"), 36, "talkCloseCallback");
						}
						break;
				}
			}
			
			// A rival's lines appear only when the NPC's localized name matches the rival of this
			// contest type and the matching meet event has happened at least once.
			if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty)) && actorBattleType == 0 && actor.GetEventCount(eEventType.MeetMartialRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("헤헷 져버렸네..", "카산드라 라이온하트"), 4, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("하지만 다음에는 절대로 지지 않을꺼야!", "카산드라 라이온하트"), 4, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4016);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty)) && actorBattleType == 1 && actor.GetEventCount(eEventType.MeetCookingRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("아깝습니다. 제가 이길수도 있었는데...", "미미롱 쉐이커"), 5, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("다음 번에는 절대 지지 않겠습니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4016);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty)) && actorBattleType == 2 && actor.GetEventCount(eEventType.MeetArtsRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("큭.. 이번에는 아쉽게 졌지만 다음은 알 수 없을거예요.", "아트리온 카나"), 6, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("다음번 대결 기대해도 좋아요!", "아트리온 카나"), 6, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4016);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty)) && actorBattleType == 3 && actor.GetEventCount(eEventType.MeetDanceRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("이럴수가..........지다니...", "프리티아 터너"), 7, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("정말 네가 이겼다고 생각하는건 아니겠지? 흥!", "프리티아 터너"), 7, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4016);
			}
			
			// The result message follows the talks; its handler closeCallback takes the player out
			// of the battle.
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("승리하였습니다.", string.Empty), "closeCallback");
		}else if(battleOverIndex == 2){
            PPSoundPlayer.Instance.PlaySound(ePPSoundType.BattleLose);
			// On a loss the same round lines are shown with the NPC and actor names swapped.
			if(_isArena == false && !_isTutorialBattle) {
				switch(_winCount){
					case 0: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} {1} 이겼습니다!", "진행위원"), PPUtil.PPJOSA(currentNPC.name, "이"), PPUtil.PPJOSA(actor.actorName,"을")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("정말 대단하군요. 그럼 다음 선수들 입장해주세요!", "진행위원"), 36, "talkCloseCallback");
						}
						break;	
					case 1: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} {1} 이겼습니다!", "진행위원"), PPUtil.PPJOSA(currentNPC.name, "이"), PPUtil.PPJOSA(actor.actorName, "을")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("정말 대단하군요. 그럼 다음 선수들 입장해주세요!", "진행위원"), 36, "talkCloseCallback");
						}
						break;
					case 2: {
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("{0} 승리했습니다.", "진행위원"), PPUtil.PPJOSA(currentNPC.name, "이")), 36, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("이번 가을축제의 우승자가 탄생했군요. 축하드립니다.", "진행위원"), 36, "talkCloseCallback");
						}	
						break;
				}
			}
			
			
			if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty)) && actorBattleType == 0 && actor.GetEventCount(eEventType.MeetMartialRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("헤헤 역시 내가 더 강하구나.", "카산드라 라이온하트"), 4, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("다음에도 즐겁게 대결해 보자.", "카산드라 라이온하트"), 4, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4015);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty)) && actorBattleType == 1 && actor.GetEventCount(eEventType.MeetCookingRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("역시 제 실력이 더 뛰어납니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("좀 더 분발해서 다음번에는 더 나은 모습을 보여줬으면 좋겠습니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4015);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty)) && actorBattleType == 2 && actor.GetEventCount(eEventType.MeetArtsRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("역시 네 실력은 한참 나보다 밑이였어.", "아트리온 카나"), 6, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("내가 이렇게 상대해 준 것만 해도 고맙게 생각하고!", "아트리온 카나"), 6, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4015);
			}else if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty)) && actorBattleType == 3 && actor.GetEventCount(eEventType.MeetDanceRival) > 0){
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("호호호 역시 내가 한 수위군요.", "프리티아 터너"), 7, "talkCloseCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("다음 기회에 또 보죠~ 호호호", "프리티아 터너"), 7, "talkCloseCallback");
				MainGameData.Instance.pmangPlus.updateArchievement(4015);
			}
				
			SLMgr.ShowMessage(PPUtil.NSLocalizedString("패배하였습니다.", string.Empty), "closeCallback");
		}

        // In the tutorial the next step's instructions are shown after the turn, because
        // menuItemCallback has already advanced _tutorialBattleTier. Once that step is
        // BATTLE_TIER6, tutorial mode is switched off. The last argument is 1 for a regular battle
        // scene and 2 otherwise.
        if (_isTutorialBattle) {
            game.tutorialMgr.showTutorialWithScene(this, (ePP_TUTORIAL_INDEX)_tutorialBattleTier, battleSceneScript != null ? 1 : 2);
            if (_tutorialBattleTier == (int)ePP_TUTORIAL_INDEX.BATTLE_TIER6) {
                _isTutorialBattle = false;
                _tutorialBattleTier = -1;
            }
        }
		doingBattle = false;
	}
	
	/// <summary>
	/// Redraws the seven actor buttons from the hand. Slots past actorCommandCount are hidden, and
	/// super and counter cards use fixed sprites with no number. A number card uses the two-digit
	/// sprite named from its color and shows its number. All four sprite states are set, so the
	/// button looks the same when hovered or pressed.
	/// </summary>
	void showActorCommandButton(){
		for(int i = 0 ; i < 7 ; i++){
			if(i >= actorCommandCount){
				actorCards[i].SetActiveRecursively(false);
			}else{
				CCommand cCommand = (CCommand)actorCommandArray[i];
				actorCards[i].SetActiveRecursively(true);
				
				if(cCommand.color == (int)ActorCounterCommand.ACTOR_SUPER){
					actorCards[i].GetComponent<UIImageButton>().normalSprite = "ui_battle_03";
					actorCards[i].GetComponent<UIImageButton>().hoverSprite = "ui_battle_03";
					actorCards[i].GetComponent<UIImageButton>().pressedSprite = "ui_battle_03";
					actorCards[i].GetComponent<UIImageButton>().target.spriteName = "ui_battle_03";
					actorCards[i].GetComponentInChildren<UILabel>().text = string.Empty;
				}else if(cCommand.color == (int)ActorCounterCommand.ACTOR_COUNTER){
					actorCards[i].GetComponent<UIImageButton>().normalSprite = "ui_battle_04";
					actorCards[i].GetComponent<UIImageButton>().hoverSprite = "ui_battle_04";
					actorCards[i].GetComponent<UIImageButton>().pressedSprite = "ui_battle_04";
					actorCards[i].GetComponent<UIImageButton>().target.spriteName = "ui_battle_04";
					actorCards[i].GetComponentInChildren<UILabel>().text = string.Empty;
				}else{
					actorCards[i].GetComponent<UIImageButton>().normalSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					actorCards[i].GetComponent<UIImageButton>().hoverSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					actorCards[i].GetComponent<UIImageButton>().pressedSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					actorCards[i].GetComponent<UIImageButton>().target.spriteName  = string.Format("ui_battle_{0:d2}", cCommand.color);
					actorCards[i].GetComponentInChildren<UILabel>().text = string.Empty + cCommand.number;
				}
			}
		}
	}
	
	/// <summary>
	/// Same drawing as showActorCommandButton for the NPC hand, except that numbers are never shown
	/// and each card's collider is disabled, so NPC cards can't be tapped.
	/// </summary>
	void showNPCCommandButton(){
		for(int i = 0 ; i < 7 ; i++){
			if(i >= npcCommandCount){
				npcCards[i].SetActiveRecursively(false);
			}else{
				CCommand cCommand = (CCommand)npcCommandArray[i];
				npcCards[i].SetActiveRecursively(true);

				if(cCommand.color == (int)NPCCounterCommand.NPC_SUPER){
					npcCards[i].GetComponent<UIImageButton>().normalSprite = "ui_battle_03";
					npcCards[i].GetComponent<UIImageButton>().hoverSprite = "ui_battle_03";
					npcCards[i].GetComponent<UIImageButton>().pressedSprite = "ui_battle_03";
					npcCards[i].GetComponent<UIImageButton>().target.spriteName  = "ui_battle_03";
					npcCards[i].GetComponentInChildren<UILabel>().text = string.Empty;
				}else if(cCommand.color == (int)NPCCounterCommand.NPC_COUNTER){
					npcCards[i].GetComponent<UIImageButton>().normalSprite = "ui_battle_04";
					npcCards[i].GetComponent<UIImageButton>().hoverSprite = "ui_battle_04";
					npcCards[i].GetComponent<UIImageButton>().pressedSprite = "ui_battle_04";
					npcCards[i].GetComponent<UIImageButton>().target.spriteName  = "ui_battle_04";
					npcCards[i].GetComponentInChildren<UILabel>().text = string.Empty;
				}else{
					npcCards[i].GetComponent<UIImageButton>().normalSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					npcCards[i].GetComponent<UIImageButton>().hoverSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					npcCards[i].GetComponent<UIImageButton>().pressedSprite = string.Format("ui_battle_{0:d2}", cCommand.color);
					npcCards[i].GetComponent<UIImageButton>().target.spriteName  = string.Format("ui_battle_{0:d2}", cCommand.color);
					npcCards[i].GetComponentInChildren<UILabel>().text = string.Empty;
				}
				npcCards[i].collider.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Redraws all nine balls from the bingo array: a filled slot shows sprite 23, 24 or 25 for
	/// color 0, 1 or 2, and an empty slot (number -1) is hidden. showBingoAnimationThirdComplete
	/// relies on this after checkBingo has emptied a line.
	/// </summary>
	void showBingo(){
		for(int i = 0 ; i < 9 ; i++){
			if(bingo[i].number > 0){
				int index = 0;
				if(bingo[i].color == 0){
					index = 23;
				}else if(bingo[i].color == 1){
					index = 24;
				}else if(bingo[i].color == 2){
					index = 25;
				}
				string text = string.Format("ui_battle_{0:d2}", index);
                bingoBalls[i].SetActiveRecursively(true);
                bingoBalls[i].GetComponentInChildren<UISprite>().spriteName = text;
			}else{
				bingoBalls[i].SetActiveRecursively(false);
			}
		}
	}
	
	/// <summary>
	/// Switches the board between the two modes: winType 0 fades in bg0 and opens bingoBoard0 and
	/// bingoRule0, and any other value does the same for the 1 set. The closing side collapses in
	/// 0.25 s and the opening side waits 0.25 s, so the two don't overlap. Nothing animates unless
	/// winType changed since the last call.
	/// </summary>
	void showWinType(){
		if(lastWinType != winType){
            if (winType == 0) {
                TweenColor.Begin(bg0, 0.5f, new Color(1, 1, 1, 1));
                TweenColor.Begin(bg1, 0.5f, new Color(1, 1, 1, 0));
                iTween.ScaleTo(bingoBoard0, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.25f, "islocal", true));
                iTween.ScaleTo(bingoBoard1, iTween.Hash("y", 0, "time", 0.25f));
                iTween.ScaleTo(bingoRule0, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.25f, "islocal", true));
                iTween.ScaleTo(bingoRule1, iTween.Hash("y", 0, "time", 0.25f));
            }
            else {
                TweenColor.Begin(bg0, 0.5f, new Color(1, 1, 1, 0));
                TweenColor.Begin(bg1, 0.5f, new Color(1, 1, 1, 1));
                iTween.ScaleTo(bingoBoard0, iTween.Hash("y", 0, "time", 0.25f));
                iTween.ScaleTo(bingoBoard1, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.25f, "islocal", true));
                iTween.ScaleTo(bingoRule0, iTween.Hash("y", 0, "time", 0.25f));
                iTween.ScaleTo(bingoRule1, iTween.Hash("y", 1, "time", 0.25f, "delay", 0.25f, "islocal", true));
            }
		}
        lastWinType = winType;
    }
	
	/// <summary>
	/// Deals commandCount new cards into currentCommandArray. Each card rolls PPUtil.GetRandom(0,
	/// 100): at or below counterCommandPercent it is a counter, up to counter plus super percent a
	/// super, and above that a colored number card. With the 5 and 5 percents set by the Run
	/// methods, a roll of 3 gives a counter and 8 a super. Tutorial mode replaces the roll with
	/// scripted cards.
	/// </summary>
	void initCommandButton(ref ArrayList currentCommandArray, int counterCommandPercent, int superCommandPercent, int commandCount, bool isNPC){
		int counterCount = 0;
		for(int i = 0 ; i < commandCount ; i++){
			int percentValue = PPUtil.GetRandom(0, 100);
			CCommand cCommand = new CCommand();
			
			// Once one counter has been dealt, the roll is lifted past the counter threshold (0 +
			// 6 = 6 > 5), so a dealt hand holds at most one counter.
			if(counterCount >= 1){
				percentValue += counterCommandPercent + 1;
			}
			
			// NPCs below level 2 add super plus counter plus 1 (11 with the default 5 and 5),
			// which lifts even a roll of 0 past both thresholds, so they never get special cards.
			// This reads the npc fields, not the parameters.
			if(isNPC == true && npcLevel < 2){
					percentValue += npcSuperCommandPercent + npcCounterCommandPercent + 1;
			}
			
            // Tutorial hands are fixed so the scripted steps line up: three cards each, since the
            // Run methods force a hand size of 3 in tutorial mode. The NPC gets 3, 8 and 9 and the
            // actor 4, 2 and 9.
            if (_isTutorialBattle) {
                if (isNPC) {
                    switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                        case ePP_TUTORIAL_INDEX.BATTLE_TIER0:
                            if (i == 0) {
                                cCommand.number = 3;
                                cCommand.color = 1;
                            }
                            else if (i == 1) {
                                cCommand.number = 8;
                                cCommand.color = 1;
                            }
                            else if (i == 2) {
                                cCommand.number = 9;
                                cCommand.color = 0;
                            }
                            break;
                        default:
                            Debug.Log("Error");
                            break;
                    }
                }
                else {
                    switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                        case ePP_TUTORIAL_INDEX.BATTLE_TIER0:
                            if (i == 0) {
                                cCommand.number = 4;
                                cCommand.color = 1;
                            }
                            else if (i == 1) {
                                cCommand.number = 2;
                                cCommand.color = 1;
                            }
                            else if (i == 2) {
                                cCommand.number = 9;
                                cCommand.color = 0;
                            }
                            break;
                        default:
                            Debug.Log("Error");
                            break;
                    }
                }
            }
            else {
                // Special cards carry number 0. That value keeps them off the bingo board and out
                // of getMinNPCCommandIndex and getMaxNPCCommandIndex, and it makes them lose any
                // number comparison. The ActorCounterCommand values mark them in both hands here.
                if(percentValue <= counterCommandPercent){
                    cCommand.color = (int)ActorCounterCommand.ACTOR_COUNTER;
                    cCommand.number = 0;
                    counterCount++;
                }else if(percentValue <= superCommandPercent + counterCommandPercent){
                    cCommand.color = (int)ActorCounterCommand.ACTOR_SUPER;
                    cCommand.number = 0;
                }else{
                    // Number cards start at 1 (random + 1), because 0 marks special cards and
                    // updateBingoArray uses number - 1 as the slot index. NPC ranges widen with
                    // level, from GetRandom(0, 3) + 1 at level 0 to GetRandom(0, 9) + 1 at level
                    // 3; the actor always uses the widest range.
                    cCommand.color = PPUtil.GetRandom(0, 3);
                    
                    if(isNPC == true){
                        switch(npcLevel){		    			
                            case 0:
                                cCommand.number = PPUtil.GetRandom(0, 3) + 1;
                                break;
                            case 1:
                                cCommand.number = PPUtil.GetRandom(0, 5) + 1;
                                break;
                            case 2:
                                cCommand.number = PPUtil.GetRandom(0, 7) + 1;
                                break;
                            case 3:
                                cCommand.number = PPUtil.GetRandom(0, 9) + 1;
                                break;
                        }
                    }else{
                        cCommand.number = PPUtil.GetRandom(0, 9) + 1;
                    }
                }
            }

			currentCommandArray.Add(cCommand);
			
			cCommand = null;
		}
	}

	/// <summary>
	/// Counts the actor's cards whose color is 4; newActorCommandButtonWithIndex uses the count so
	/// a refill doesn't add a second counter to the hand.
	/// </summary>
	int getActorCounterCardCount(){
		int count = 0;

		foreach(CCommand command in actorCommandArray){
			if(command.color == 4){
				count++;
			}
		}

		return count;
	}
	
	/// <summary>
	/// NPC counterpart of getActorCounterCardCount, used by newNPCCommandButtonWithIndex.
	/// </summary>
	int getNPCCounterCardCount(){
		int count = 0;

		foreach(CCommand command in npcCommandArray){
			if(command.color == 4){
				count++;
			}
		}

		return count;
	}

	/// <summary>
	/// Replaces the card in slot index with a fresh draw, using the same roll rules as
	/// initCommandButton. updateNPCCommandToBingo calls it for the played slot and for a counter
	/// that fired. In tutorial mode the draw is overwritten with the card scripted for the current
	/// step; since menuItemCallback advances the step as soon as a card is chosen, a refill takes
	/// the following step's script.
	/// </summary>
	void newActorCommandButtonWithIndex(int index){
		int percentValue = PPUtil.GetRandom(0, 100);
		CCommand cCommand = new CCommand();

		if(getActorCounterCardCount() >= 1){
			percentValue += actorCounterCommandPercent + 1;					
		}

		if(percentValue <= actorCounterCommandPercent){
			cCommand.color = (int)ActorCounterCommand.ACTOR_COUNTER;
			cCommand.number = 0;
		}else if(percentValue <= actorCounterCommandPercent + actorSuperCommandPercent){
			cCommand.color = (int)ActorCounterCommand.ACTOR_SUPER;
			cCommand.number = 0;
		}else{
			cCommand.color = PPUtil.GetRandom(0, 3);
			cCommand.number = PPUtil.GetRandom(0, 9) + 1;
		}

        // For example, the card played at step BATTLE_TIER0 comes back under BATTLE_TIER1 as
        // number 1, color 2. BATTLE_TIER5 scripts slots 1 and 2 differently, and any other slot
        // keeps its random draw.
        if (_isTutorialBattle) {
            switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                case ePP_TUTORIAL_INDEX.BATTLE_TIER1:
                    cCommand.number = 1;
                    cCommand.color = 2;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER2:
                    cCommand.number = 0;
                    cCommand.color = 3;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER3:
                    cCommand.number = 5;
                    cCommand.color = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER4:
                    cCommand.number = 0;
                    cCommand.color = 4;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER5:
                    if (index == 1) {
                        cCommand.number = 4;
                        cCommand.color = 1;
                    }
                    else if (index == 2) {
                        cCommand.number = 3;
                        cCommand.color = 0;
                    }
                    break;
                default:
                    cCommand.number = 0;
                    cCommand.color = 3;
                    break;
            }
        }

		actorCommandArray[index] = cCommand;

		cCommand = null;
	}
    
	/// <summary>
	/// NPC counterpart of newActorCommandButtonWithIndex. Below level 2 the roll is lifted past
	/// both thresholds, so no special cards are drawn. The number range depends on winType: level 0
	/// draws GetRandom(0, 3) + 1 while higher wins but GetRandom(0, 3) + 7 while lower wins, so a
	/// roll of 1 gives 2 or 8. Its cards stay at the weak end in both modes, while level 3 uses the
	/// same range either way.
	/// </summary>
	void newNPCCommandButtonWithIndex(int index){
		int percentValue = PPUtil.GetRandom(0, 100);
		CCommand cCommand = new CCommand();

		if(getNPCCounterCardCount() >= 1){
			percentValue += npcCounterCommandPercent + 1;					
		}

		if(npcLevel < 2){
            percentValue += npcSuperCommandPercent + npcCounterCommandPercent + 1;
		}

		if(percentValue <= npcCounterCommandPercent){
			cCommand.color = (int)NPCCounterCommand.NPC_COUNTER;
			cCommand.number = 0;
		}else if(percentValue <= npcSuperCommandPercent + npcCounterCommandPercent){
			cCommand.color = (int)NPCCounterCommand.NPC_SUPER;
			cCommand.number = 0;
		}else{
			cCommand.color = PPUtil.GetRandom(0, 3);
			if(winType == 0){
				switch(npcLevel){
					case 0:
						cCommand.number = PPUtil.GetRandom(0, 3) + 1;
						break;
					case 1:
						cCommand.number = PPUtil.GetRandom(0, 5) + 1;
						break;
					case 2:
						cCommand.number = PPUtil.GetRandom(0, 7) + 1;
						break;
					case 3:
						cCommand.number = PPUtil.GetRandom(0, 9) + 1;
						break;
				}
			}else{
				switch(npcLevel){
					case 0:
						cCommand.number = PPUtil.GetRandom(0, 3) + 7;
						break;
					case 1:
						cCommand.number = PPUtil.GetRandom(0, 5) + 5;
						break;
					case 2:
						cCommand.number = PPUtil.GetRandom(0, 7) + 3;
						break;
					case 3:
						cCommand.number = PPUtil.GetRandom(0, 9) + 1;
						break;
				}
			}
		}

        // Tutorial NPC refills are scripted per step so that each scripted actor card meets a
        // known answer.
        if (_isTutorialBattle) {
            switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                case ePP_TUTORIAL_INDEX.BATTLE_TIER1:
                    cCommand.number = 2;
                    cCommand.color = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER2:
                    cCommand.number = 2;
                    cCommand.color = 2;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER3:
                    cCommand.number = 8;
                    cCommand.color = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER4:
                    cCommand.number = 8;
                    cCommand.color = 2;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER5:
                    cCommand.number = 3;
                    cCommand.color = 0;
                    break;
                default:
                    cCommand.number = 0;
                    cCommand.color = 3;
                    break;
            }
        }

		npcCommandArray[index] = cCommand;

		cCommand = null;
	}
    
    /// <summary>
    /// Runs once the new ball has faded in: it redraws the board and checks its lines, which moves
    /// the turn on to its next step.
    /// </summary>
    void updateBingoArrayCallback()
    {
        showBingo();
        checkBingo();
    }
    /// <summary>
    /// Fades the remembered aura back out over 0.5 s and clears the tween's receiver and callback,
    /// so the fade-out calls nothing when it ends.
    /// </summary>
    void updateBingoArrayAuraCallback()
    {
        TweenColor tweenColor = TweenColor.Begin(g_TempBingoAuraObject, 0.5f, new Color(1, 1, 1, 0));
        tweenColor.from = new Color(1, 1, 1, 1);
        tweenColor.eventReceiver = null;
        tweenColor.callWhenFinished = "";
    }
	/// <summary>
	/// Puts a played number card on the board at slot number - 1, overwriting any ball already
	/// there. For example, a color-1 card numbered 6 fills slot 5 with sprite 24 and aura 21. The
	/// ball's fade-in ends in updateBingoArrayCallback, which continues the turn, and the aura's
	/// fade-in ends by starting its fade-out. Both callers pass only numbers above 0.
	/// </summary>
	void updateBingoArray(CCommand command)
	{
        bingo[command.number - 1].color = command.color;
        bingo[command.number - 1].number = command.number;
		if(bingo[command.number - 1].number > 0){
			int type = 0;
			if(bingo[command.number - 1].color == 0){
				type = 23;
			}else if(bingo[command.number - 1].color == 1){
				type = 24;
			}else if(bingo[command.number - 1].color == 2){
				type = 25;
			}
			TweenColor tweenColor;

			string text = string.Format("ui_battle_{0:d2}", type);
			// Aura sprites sit three below the ball sprites: 20 to 22 against 23 to 25.
			string auraText = string.Format("ui_battle_{0:d2}", type - 3);
			bingoBalls[command.number - 1].SetActiveRecursively(true);
			bingoBalls[command.number - 1].GetComponentInChildren<UISprite>().spriteName = text;
			// 0.55 s, slightly longer than the aura's 0.5 s, so the aura's fade-out has already
			// started when the ball's finish checks the board.
			tweenColor = TweenColor.Begin(bingoBalls[command.number - 1], 0.55f, new Color(1, 1, 1, 1));
			tweenColor.from = new Color(1, 1, 1, 0);
			tweenColor.eventReceiver = this.gameObject;
			tweenColor.callWhenFinished = "updateBingoArrayCallback";

			bingoBallAuras[command.number - 1].GetComponentInChildren<UISprite>().spriteName = auraText;
			tweenColor = TweenColor.Begin(bingoBallAuras[command.number - 1], 0.5f, new Color(1, 1, 1, 1));
			tweenColor.from = new Color(1, 1, 1, 0);
			tweenColor.eventReceiver = this.gameObject;
			tweenColor.callWhenFinished = "updateBingoArrayAuraCallback";
			g_TempBingoAuraObject = bingoBallAuras[command.number - 1];

		}
	}
	
	/// <summary>
	/// Shows both played cards in the middle, each with the sprite named from its color value and
	/// with its number, or a blank label for 0. Both fade in over 0.5 s, and then actorCallback and
	/// npcCallback run the two reveal chains side by side.
	/// </summary>
	void showBattleSprite(){
		CCommand actorCommand = (CCommand)actorCommandArray[currentActorCommandIndex];
		CCommand npcCommand = (CCommand)npcCommandArray[currentNPCCommandIndex];
		
		string actorText = string.Format("ui_battle_{0:d2}",  actorCommand.color);
		string npcText = string.Format("ui_battle_{0:d2}",  npcCommand.color);
		
		currentActorCard.SetActiveRecursively(true);
		currentNPCCard.SetActiveRecursively(true);

        currentActorCard.GetComponentInChildren<UISprite>().spriteName = actorText;
		if(actorCommand.number == 0){
			currentActorCard.GetComponentInChildren<UILabel>().text = string.Empty;
		}else{
			currentActorCard.GetComponentInChildren<UILabel>().text = actorCommand.number.ToString();	
		}
		
        currentNPCCard.GetComponentInChildren<UISprite>().spriteName = npcText;
        if (npcCommand.number == 0)
        {
            currentNPCCard.GetComponentInChildren<UILabel>().text = string.Empty;
		}else{
            currentNPCCard.GetComponentInChildren<UILabel>().text = npcCommand.number.ToString();
		}
		
        TweenColor tweenColor = TweenColor.Begin(currentActorCard, 0.5f, new Color(1, 1, 1, 1));
        tweenColor.from = new Color(1, 1, 1, 0);
        tweenColor.eventReceiver = this.gameObject;
        tweenColor.callWhenFinished = "actorCallback";
		
        TweenColor npcTweenColor = TweenColor.Begin(currentNPCCard, 0.5f, new Color(1, 1, 1, 1));
        npcTweenColor.from = new Color(1, 1, 1, 0);
        npcTweenColor.eventReceiver = this.gameObject;
        npcTweenColor.callWhenFinished = "npcCallback";
	}
	
	/// <summary>
	/// Runs an iTween MoveTo of 1.5 s on the card's sprite with no position given, and continues in
	/// actorCallback2 when it completes.
	/// </summary>
	void actorCallback1(){
		iTween.MoveTo(currentActorCard.GetComponentInChildren<UISprite>().gameObject, iTween.Hash("time",1.5f, "oncompletetarget", this.gameObject,"oncomplete","actorCallback2"));
    }
    /// <summary>
    /// Fades out the actor's card and, if one fired, its counter card; each hides its object when
    /// transparent (actorCallback3, actorCallback4). The actor side ends here, and the NPC chain
    /// carries the turn on.
    /// </summary>
    void actorCallback2(){
        TweenColor tweenColor = TweenColor.Begin(currentActorCard, 0.5f, new Color(1, 1, 1, 0));
        tweenColor.from = new Color(1, 1, 1, 1);
        tweenColor.eventReceiver = this.gameObject;
        tweenColor.callWhenFinished = "actorCallback3";
        if(currentActorCounterIndex > -1){
            TweenColor counterTweenColor = TweenColor.Begin(currentActorCounterCard, 0.5f, new Color(1, 1, 1, 0));
            counterTweenColor.from = new Color(1, 1, 1, 1);
            counterTweenColor.eventReceiver = this.gameObject;
            counterTweenColor.callWhenFinished = "actorCallback4";
        }
    }
    void actorCallback3(){
        currentActorCard.SetActiveRecursively(false);
    }
    void actorCallback4(){
        currentActorCounterCard.SetActiveRecursively(false);
    }
    /// <summary>
    /// Runs after the actor's card has faded in. If a counter fired, its card is shown and faded in
    /// before the hold starts; otherwise the hold starts at once.
    /// </summary>
    void actorCallback()
    {
        if (currentActorCounterIndex > -1) {
            currentActorCounterCard.SetActiveRecursively(true);
            TweenColor tweenColor = TweenColor.Begin(currentActorCounterCard, 0.5f, new Color(1, 1, 1, 1));
            tweenColor.from = new Color(1, 1, 1, 0);
            tweenColor.eventReceiver = this.gameObject;
            tweenColor.callWhenFinished = "actorCallback1";
        }else{
            actorCallback1();
        }
    }
	
	/// <summary>
	/// Waits 1.5 s through PPUtil.TimeIntervalCallback before fading the NPC's card, matching the
	/// actor side's hold.
	/// </summary>
	void npcCallback1(){
        PPUtil.TimeIntervalCallback(this.gameObject, 1.5f, "npcCallback2");
    }
    /// <summary>
    /// Fades out the NPC's card and any counter card that fired; the main card's fade ends in
    /// npcCallback3, which carries the turn on.
    /// </summary>
    void npcCallback2(){
        TweenColor tweenColor = TweenColor.Begin(currentNPCCard, 0.5f, new Color(1, 1, 1, 0));
        tweenColor.from = new Color(1, 1, 1, 1);
        tweenColor.eventReceiver = this.gameObject;
        tweenColor.callWhenFinished = "npcCallback3";

        if(currentNPCCounterIndex > -1){
            TweenColor counterTweenColor = TweenColor.Begin(currentNPCCounterCard, 0.5f, new Color(1, 1, 1, 0));
            counterTweenColor.from = new Color(1, 1, 1, 1);
            counterTweenColor.eventReceiver = this.gameObject;
            counterTweenColor.callWhenFinished = "npcCallback4";
        }
    }
	/// <summary>
	/// Second half of a turn. It marks the NPC phase and places the NPC's number unless that number
	/// is 0 or equals the actor's. It then refills any counter slots that fired and both played
	/// slots, and redraws the hands. If a ball was placed, the turn ends later through
	/// updateBingoArrayCallback, checkBingo and checkBattleEnd; if not, it ends here.
	/// </summary>
	void updateNPCCommandToBingo(){
        isNPCCommandProc = true;
		// The played cards are read before the refills below overwrite their slots.
		CCommand actorCommand = (CCommand)actorCommandArray[currentActorCommandIndex];
		CCommand npcCommand = (CCommand)npcCommandArray[currentNPCCommandIndex];

        bool isUpdatedBingo = false;
		
		if(npcCommand.number != actorCommand.number && npcCommand.number > 0){
			isUpdatedBingo = true;
			updateBingoArray(npcCommand);
		}
		
        // A counter that fired is used up, so its slot is refilled too. While it is drawn, the old
        // counter is still counted in the hand, so this draw can't be another counter; the played
        // slot drawn next no longer counts it.
        if(currentActorCounterIndex > -1){
            newActorCommandButtonWithIndex(currentActorCounterIndex);
        }
        
        if(currentNPCCounterIndex > -1){
            newNPCCommandButtonWithIndex(currentNPCCounterIndex);
        }
        
        
        newActorCommandButtonWithIndex(currentActorCommandIndex);
        newNPCCommandButtonWithIndex(currentNPCCommandIndex);
        
        showActorCommandButton();
		showNPCCommandButton();
		
			// Without a placed ball no board check will follow, so the end-of-turn check runs
			// here.
			if(!isUpdatedBingo){
				checkBattleEnd();
			}
	}
	/// <summary>
	/// First half of the turn, once the NPC's card has faded. It clears the NPC phase and places
	/// the actor's number when that number is above 0 and differs from the NPC's; equal numbers
	/// place neither ball. With a ball placed, checkBingo calls updateNPCCommandToBingo later;
	/// without one it is called now.
	/// </summary>
	void npcCallback3(){
        currentNPCCard.SetActiveRecursively(false);

		CCommand actorCommand = (CCommand)actorCommandArray[currentActorCommandIndex];
		CCommand npcCommand = (CCommand)npcCommandArray[currentNPCCommandIndex];			

        isNPCCommandProc = false;
        bool isUpdatedBingo = false;
		if(npcCommand.number != actorCommand.number && actorCommand.number > 0){
			isUpdatedBingo = true;
			updateBingoArray(actorCommand);
		}
		
		if(!isUpdatedBingo){
            updateNPCCommandToBingo();
		}
	}
	void npcCallback4(){
        currentNPCCounterCard.SetActiveRecursively(false);
    }
	/// <summary>
	/// Runs after the NPC's card has faded in: shows and fades in the NPC's counter card first if
	/// one fired, then starts the hold.
	/// </summary>
	void npcCallback(){
        if(currentNPCCounterIndex > -1){
            currentNPCCounterCard.SetActiveRecursively(true);
            TweenColor tweenColor = TweenColor.Begin(currentNPCCounterCard, 0.5f, new Color(1, 1, 1, 1));
            tweenColor.from = new Color(1, 1, 1, 0);
            tweenColor.eventReceiver = this.gameObject;
            tweenColor.callWhenFinished = "npcCallback1";
        } else {
            npcCallback1();
        }
	}
	
	void ClearAnimation(GameObject saoAni)
	{
		exSpriteAnimation saoAniScript = saoAni.GetComponent<exSpriteAnimation>();		
        ClearAnimation(saoAniScript);
	}
	
	/// <summary>
	/// Stops the current clip and removes it from the component, so the next AddAnimation starts
	/// from a clean list; a component with nothing playing is only stopped.
	/// </summary>
	void ClearAnimation(exSpriteAnimation currentAnimation)
	{		
		exSpriteAnimClip currentClip = null;
		
		if(currentAnimation.GetCurrentAnimation() != null)
		 	currentClip = currentAnimation.GetCurrentAnimation().clip;
			
		currentAnimation.Stop();
		
		if(currentClip != null)
			currentAnimation.RemoveAnimation(currentClip);
	}
    
    /// <summary>
    /// Swaps the clip on an exSpriteAnimation object: it clears the old clip, mirrors the sprite by
    /// dir (1 or -1) through the x scale, loads the named clip from the battle bundle and plays it.
    /// Positions are given in half-scale units and mapped as x * 2 - 320 and y * 2 - 480, so (80,
    /// 299) lands at (-160, 118).
    /// </summary>
    void ChangeAnimation(GameObject saoAni, string newBattleAniName, int dir, string callFuncName, int positionX, int positionY)
    {
		exSpriteAnimation saoAniScript = saoAni.GetComponent<exSpriteAnimation>();
		ClearAnimation(saoAniScript);
		saoAni.transform.localScale = new Vector3(dir, saoAni.transform.localScale.y, saoAni.transform.localScale.z);
			
		exSpriteAnimClip clip = _bundleHandleAni.asset.Load(newBattleAniName, typeof(exSpriteAnimClip)) as exSpriteAnimClip;
		
		// With callFuncName set, the clip plays once and an event at its last moment calls
		// DoAnimationComplete with that name as its string parameter, so the clip's end drives the
		// next step. Without a name the clip loops as an idle.
		if(callFuncName != null){
			// Existing events are cleared so the clip carries only this one end event.
			clip.eventInfos.Clear();
			
			exSpriteAnimClip.EventInfo eventInfo = new exSpriteAnimClip.EventInfo();
			
			eventInfo.time = clip.length;
			eventInfo.methodName = "DoAnimationComplete";
			eventInfo.paramType = exSpriteAnimClip.EventInfo.ParamType.String;
			eventInfo.stringParam = callFuncName;
			// DontRequireReceiver keeps the event from raising an error when no receiver handles
			// it.
			eventInfo.msgOptions = SendMessageOptions.DontRequireReceiver;
			
			clip.AddEvent(eventInfo);
			clip.wrapMode = WrapMode.Once;
		}else{
			clip.wrapMode = WrapMode.Loop;
		}
		
		saoAniScript.AddAnimation(clip);
		saoAniScript.Play(newBattleAniName);
		saoAni.transform.localPosition = new Vector3(positionX * 2 - 320, positionY * 2 - 480, saoAni.transform.localPosition.z);
    }

	/// <summary>
	/// Sets up a rival match. It resets visuals and counters, and clears the other two scene
	/// references so closeCallback reports to battleRivalSceneScript. It also loads the garden
	/// background and starts the bundle load that later calls RunBattleRival. No cards exist until
	/// that load ends.
	/// </summary>
	public void init(BattleRivalScene battleRivalSceneScript, SystemLayerMgr SLMgr, int battleType, int level){
		Awake();
        PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Battle);
        angelAniObject.GetComponent<exSprite>().color = Color.white;
        // angelCallback clears and hides any angel left from an earlier art battle.
        angelCallback();
        
		this.SLMgr = SLMgr;
		this.SLMgr.SetOwerGameObject(this.gameObject);
		
		game = MainGameData.Instance;
		actor = MainGameData.Instance.actor;
		
		this.battleRivalSceneScript = battleRivalSceneScript;
		this.battleSceneScript = null;
		this.battleFestivalScene = null;
		_winCount = 0;
		battleOverIndex = 0;
		winType = 0;
       	lastWinType = 0;
		updateDamage = 0;
		
		actorBattleType = battleType;
		npcLevel = level;
		
        bg0Tex0.GetComponent<UITexture>().material = Resources.Load("Battle/BG/bg_garden_01-png") as Material;
        bg1Tex0.GetComponent<UITexture>().material = Resources.Load("Battle/BG/bg_garden_01-png") as Material;
        bg1Tex0.GetComponent<UITexture>().color = Color.gray;
        bg1Tex0.GetComponent<UITexture>().color = Color.clear;

        // Only cooking battles (type 1) show the second background layer.
        if(actorBattleType == 1)
        {
            bg0Tex1.SetActiveRecursively(true);
            bg1Tex1.SetActiveRecursively(true);
            bg1Tex1.GetComponent<UITexture>().color = Color.gray;
            bg1Tex1.GetComponent<UITexture>().color = Color.clear;
        }
        else
        {
            bg0Tex1.SetActiveRecursively(false);
            bg1Tex1.SetActiveRecursively(false);
        }
		
		// The coroutine is started by name with the Run method's name, which it calls through
		// SendMessage once the bundle is ready.
		StartCoroutine("LoadBattleAniBundle", "RunBattleRival");
	}

    /// <summary>
    /// Hides both fighters, picks the bundle for actorBattleType, starts its download and waits one
    /// frame at a time while the download is in progress. It then shows the fighters and calls the
    /// named Run method, so dealing and idle clips start only after clips can be loaded.
    /// </summary>
    IEnumerator LoadBattleAniBundle(string nextFuncCallback) {
        actorAniObject.SetActiveRecursively(false);
        npcAniObject.SetActiveRecursively(false);

        string assetBundleName = string.Empty;
        switch (actorBattleType)
        {
            case 0:
                assetBundleName = "Battle/actor_ani/actor_battle_MartialArt";
                break;
            case 1:
                assetBundleName = "Battle/actor_ani/actor_battle_Cook";
                break;
            case 2:
                assetBundleName = "Battle/actor_ani/actor_battle_Art";
                break;
            case 3:
                assetBundleName = "Battle/actor_ani/actor_battle_Dance";
                break;
        }
        assetBundleName = PPUtil.GetAssetBundlePath(assetBundleName);
        _bundleHandleAni = BundleLoader.Instance.Download(assetBundleName);
        while (_bundleHandleAni.state == BundleDownloadState.InProgress) {
            yield return new WaitForEndOfFrame();
        }

        actorAniObject.SetActiveRecursively(true);
        npcAniObject.SetActiveRecursively(true);

        SendMessage(nextFuncCallback);
    }

	/// <summary>
	/// Deals a rival battle. It empties the board and takes this contest's rival from npcArray;
	/// types 2 and 3 use entries 3 and 2. It scales the NPC's stats by the date, builds the six
	/// gauges, starts idle clips with the rival's opening lines, sizes and deals both hands, and
	/// puts balance and board in their start state. _isArena is forced on, so no commentator lines
	/// appear at the end.
	/// </summary>
	void RunBattleRival() {
        int year = 0;
        int month = 0;
        int day = 0;
        // The date grows the NPC's stats: each base stat is multiplied by year + timeRollbackCount
        // + month * 0.09, so base 10 in year 2, month 6 with no rollback gives 10 * 2.54 = 25.4.
        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        for (int i = 0; i < 9; i++)
        {
            if (bingo[i] == null)
            {
                bingo[i] = new CBINGO_DATA();
            }
            bingo[i].color = -1;
            bingo[i].number = -1;
        }

        switch(actorBattleType) {
            case 0: currentNPC = (CNPC)game.npcArray[0]; break;
            case 1: currentNPC = (CNPC)game.npcArray[1]; break;
            case 2: currentNPC = (CNPC)game.npcArray[3]; break;
            case 3: currentNPC = (CNPC)game.npcArray[2]; break;
        }
		
		_isArena = true;

        int actorAbility1 = 0;
        int actorAbility2 = 0;
        int actorAbility3 = 0;

        float npcAbility1 = 0;
        float npcAbility2 = 0;
        float npcAbility3 = 0;

        float actorValue1 = 0;
        float actorValue2 = 0;
        float actorValue3 = 0;

        switch(actorBattleType) {
            case 0: {
                actorAbility1 = (int)eStat.aStamina;  
                actorAbility2 = (int)eStat.aStrength; 
                actorAbility3 = (int)eStat.aMartialArts;

                npcAbility1 = currentNPC.staminaBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility2 = currentNPC.strenghBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility3 = currentNPC.martialArtsBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                actorValue1 = actor.GetAbility((eStat)actorAbility1);
                actorValue2 = actor.GetAbility((eStat)actorAbility2);
                actorValue3 = actor.GetAbility((eStat)actorAbility3);
            }
            break;
            case 1: {
                actorAbility1 = (int)eStat.aSensitivity;  
                actorAbility2 = (int)eStat.aCooking; 
                actorAbility3 = (int)eStat.aHousework;

                npcAbility1 = currentNPC.sensitivityBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility2 = currentNPC.cookingBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility3 = currentNPC.houseworkBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                actorValue1 = actor.GetAbility((eStat)actorAbility1);
                actorValue2 = actor.GetAbility((eStat)actorAbility2);
                actorValue3 = actor.GetAbility((eStat)actorAbility3);
            }
            break;
            case 2: {
                actorAbility1 = (int)eStat.aArts;  
                actorAbility2 = (int)eStat.aIntelligent; 
                actorAbility3 = (int)eStat.aCharacter;

                npcAbility1 = currentNPC.artsBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility2 = currentNPC.intelligentBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility3 = currentNPC.characterBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                actorValue1 = actor.GetAbility((eStat)actorAbility1);
                actorValue2 = actor.GetAbility((eStat)actorAbility2);
                actorValue3 = actor.GetAbility((eStat)actorAbility3);
            }
            break;
            case 3: {
                actorAbility1 = (int)eStat.aCharm; 
                actorAbility2 = (int)eStat.aGrace; 
                actorAbility3 = (int)eStat.aConversation;

                npcAbility1 = currentNPC.charmBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility2 = currentNPC.graceBase * (year + actor.timeRollbackCount + month * 0.09f);
                npcAbility3 = currentNPC.conversationBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                actorValue1 = actor.GetAbility((eStat)actorAbility1);
                actorValue2 = actor.GetAbility((eStat)actorAbility2);
                actorValue3 = actor.GetAbility((eStat)actorAbility3);
            }
            break;
        }

        // statOverMax is the largest of the six values, rounded up below to the next step of 99,
        // 199 and so on up to 999, as a shared gauge maximum. 250 becomes 299 and exactly 99
        // becomes 199; 999 or more is kept as it is.
        int statOverMax = 0;
        if (actorValue1 > statOverMax)
        {
            statOverMax = (int)actorValue1;
        }
        if (actorValue2 > statOverMax)
        {
            statOverMax = (int)actorValue2;
        }
        if (actorValue3 > statOverMax)
        {
            statOverMax = (int)actorValue3;
        }
        if (npcAbility1 > statOverMax)
        {
            statOverMax = (int)npcAbility1;
        }
        if (npcAbility2 > statOverMax)
        {
            statOverMax = (int)npcAbility2;
        }
        if (npcAbility3 > statOverMax)
        {
            statOverMax = (int)npcAbility3;
        }
        
        // The tutorial sets every stat to 100 after the maximum was taken, so the gauges show 100
        // on a scale drawn from the real stats. The NPC's ability percent becomes 300 / 2997 *
        // 100, about 10, which gives a three-card hand.
        if (_isTutorialBattle) {
            actorValue1 = 100;
            actorValue2 = 100;
            actorValue3 = 100;
            npcAbility1 = 100;
            npcAbility2 = 100;
            npcAbility3 = 100;
        }

        if (statOverMax < 99)
        {
            statOverMax = 99;
        }
        else if (statOverMax < 199)
        {
            statOverMax = 199;
        }
        else if (statOverMax < 299)
        {
            statOverMax = 299;
        }
        else if (statOverMax < 399)
        {
            statOverMax = 399;
        }
        else if (statOverMax < 499)
        {
            statOverMax = 499;
        }
        else if (statOverMax < 599)
        {
            statOverMax = 599;
        }
        else if (statOverMax < 699)
        {
            statOverMax = 699;
        }
        else if (statOverMax < 799)
        {
            statOverMax = 799;
        }
        else if (statOverMax < 899)
        {
            statOverMax = 899;
        }
        else if (statOverMax < 999)
        {
            statOverMax = 999;
        }
        
        // Six gauges on one row: the actor's stats at x -256, -166 and -76 and the NPC's at 76,
        // 166 and 256. The NPC gauges reuse the actor's stat names because both sides are measured
        // on the same stats.
        GameObject prefabGauge = Resources.Load("Gauge/statGauge") as GameObject;
        labelActorName.text = actor.actorName;

        
        foreach(GameObject statProgress in arrStatGauge)
        {
            GameObject.Destroy(statProgress);            
        }
        arrStatGauge.Clear();
        
        GameObject actorFirstGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-256, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorFirstGauge.GetComponent<GaugeControl>().Init( PPUtil.GetStatName((eStat)actorAbility1), Color.black, false, statOverMax, (int)actorValue1, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorFirstGauge);

        GameObject actorSecondGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-166, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorSecondGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility2), Color.black, false, statOverMax, (int)actorValue2, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorSecondGauge);
        
        GameObject actorThirdGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-76, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorThirdGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility3), Color.black, false, statOverMax, (int)actorValue3, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorThirdGauge);


        labelNPCName.text = currentNPC.name;

        GameObject npcFirstGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(76, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcFirstGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility1), Color.black, false, statOverMax, (int)npcAbility1, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcFirstGauge);

        GameObject npcSecondGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(166, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcSecondGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility2), Color.black, false, statOverMax, (int)npcAbility2, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcSecondGauge);
        
        GameObject npcThirdGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(256, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcThirdGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility3), Color.black, false, statOverMax, (int)npcAbility3, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcThirdGauge);
        prefabGauge = null;

		// Each stat is capped at 600 before the ability percentage is taken, so the sum tops out
		// at 1800 and the percentage at about 60.06.
		if(actorValue1 > 600){
			actorValue1 = 600;
		}
		if(actorValue2 > 600){
			actorValue2 = 600;
		}
		if(actorValue3 > 600){
			actorValue3 = 600;
		}
		if(npcAbility1 > 600){
			npcAbility1 = 600;
		}
		if(npcAbility2 > 600){
			npcAbility2 = 600;
		}
		if(npcAbility3 > 600){
			npcAbility3 = 600;
		}


		// For example, stats of 300, 300 and 300 give 900 / 2997 * 100, about 30.03, which falls
		// in the band up to 45 below: five cards.
		float actorAbilityPercent = (actorValue1 + actorValue2 + actorValue3) / 2997.0f * 100;
		float npcAbilityPercent = (npcAbility1 + npcAbility2 + npcAbility3) / 2997.0f * 100;
		Debug.Log(string.Format("actorValue : {0}, npcValue : {1}", actorAbilityPercent, npcAbilityPercent));
		// Starts each fighter's idle clip for the contest type; the rival's own clip and lines are
		// used only when the NPC's localized name matches. In dance (type 3) a one-shot intro
		// comes first, and its end calls danceActorInitCallback or danceNPCInitCallback to start
		// the loop.
		switch(actorBattleType){
			case 0: {
                    ChangeAnimation(actorAniObject, "actor_battle_00", 1, null, 80, 299);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetMartialRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("어디 실력 한번 볼까?", "카산드라 라이온하트"), 4, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("봐주진 않을꺼야!", "카산드라 라이온하트"), 4, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("우랏차차!", "카산드라 라이온하트"), 4, "talkCloseCallback");
						}
                        ChangeAnimation(npcAniObject, "actor_battle_03", 1, null, 244, 299);
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_06", 1, null, 244, 299);
					}
				}
				break;
			case 1: {
                    ChangeAnimation(actorAniObject, "actor_battle_09", 1, null, 67, 315);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetCookingRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("갑작스런 대결이지만, 식재료 상태도 괜찮고...", "미미롱 쉐이커"), 5, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("기회가 좋다고 생각합니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("이번에야 말로 실력으로 직접 승부를 내겠습니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
						}
                        ChangeAnimation(npcAniObject, "actor_battle_12", -1, null, 251, 315);
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_15", -1, null, 251, 315);
					}
				}
				break;
			case 2: {
                    ChangeAnimation(actorAniObject, "actor_battle_42", -1, null, 80, 299);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetArtsRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("급하지만 영감이 떠올랐어..", "아트리온 카나"), 6, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("절대로 네가 날 이기는 일은 없을 거야.", "아트리온 카나"), 6, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("먼저 시작한다!", "아트리온 카나"), 6, "talkCloseCallback");
						}
                        ChangeAnimation(npcAniObject, "actor_battle_44", 1, null, 244, 299);
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_46", 1, null, 244, 299);
					}
				}
				break;
			case 3: {
                    ChangeAnimation(actorAniObject, "actor_battle_48", -1, "danceActorInitCallback", 80, 299);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetDanceRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("호호호 갑작스럽지만 실력을 한번 볼까요?", "프리티아 터너"), 7, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("지금까지는 잘 이겨왔어도 이번에는 안될 거예요.", "프리티아 터너"), 7, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("시작해요~", "프리티아 터너"), 7, "talkCloseCallback");
						}
                        ChangeAnimation(npcAniObject, "actor_battle_51", 1, "danceNPCInitCallback", 244, 299);
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_54", 1, "danceNPCInitCallback", 244, 299);
					}
				}
				break;
		}
		
		// The hand grows by one card per 15 points of ability percentage, from 3 at up to 15 to 7
		// above 60; with the 600 cap, 7 cards need a stat sum of at least 1799. Super and counter
		// chances are 5 in every band, and the tutorial always uses 3 cards.
		if (actorAbilityPercent <= 15 || _isTutorialBattle)
        {
			actorCommandCount = 3;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 30){
			actorCommandCount = 4;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 45){
			actorCommandCount = 5;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 60){
			actorCommandCount = 6;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 100)
        {
			actorCommandCount = 7;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}
		actorCommandArray.Clear();
		initCommandButton(ref actorCommandArray, actorCounterCommandPercent, actorSuperCommandPercent, actorCommandCount, false);
		showActorCommandButton();
		

		// The NPC's hand follows the same bands; NPC special cards are further blocked below level
		// 2 inside initCommandButton.
		if(npcAbilityPercent <= 15){
			npcCommandCount = 3;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 30){
			npcCommandCount = 4;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 45){
			npcCommandCount = 5;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 60){
			npcCommandCount = 6;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 100){
			npcCommandCount = 7;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}
		npcCommandArray.Clear();
		initCommandButton(ref npcCommandArray, npcCounterCommandPercent, npcSuperCommandPercent, npcCommandCount, true);
		showNPCCommandButton();
		
		doingBattle = false;
		// The balance starts at the midpoint, which is percent 50 and life bar x 0 in
		// updateBalanceProgress's formula. The board starts in mode 0; showWinType animates
		// nothing here because winType and lastWinType were both reset to 0.
		balance = 1000;
        bingoBoard0.transform.localScale = new Vector3(1, 1, 1);
        bingoBoard1.transform.localScale = new Vector3(1, 0, 1);
        bingoRule0.transform.localScale = new Vector3(1, 1, 1);
        bingoRule1.transform.localScale = new Vector3(1, 0, 1);
		spriteLifeBar.transform.localPosition = new Vector3(0, spriteLifeBar.transform.localPosition.y, spriteLifeBar.transform.localPosition.z);
		showWinType();
	}

    /// <summary>
    /// Sets up a tournament, arena or tutorial battle. It resets state, records whether
    /// battleSceneScript or battleFestivalSceneScript receives the result, and sets the tutorial
    /// step to BATTLE_TIER0 or -1. The two board-mode backgrounds come from arena or battle art per
    /// contest type: bg_battle with type 2 loads Battle/BG/bg_battle_02_0-png and _1-png. RunBattle
    /// starts after the bundle loads.
    /// </summary>
    public void init(BattleScene battleSceneScript, BattleFestivalScene battleFestivalSceneScript, SystemLayerMgr SLMgr, bool isArena, int battleType, int level, int winCount, bool isTutorialBattle){
		Awake();
        PPMusicPlayer.Instance.PlayMusic(ePPMusicType.Battle);
        angelAniObject.GetComponent<exSprite>().color = Color.white;
        angelCallback();

		this.SLMgr = SLMgr;
		this.SLMgr.SetOwerGameObject(this.gameObject);
		
		game = MainGameData.Instance;
		actor = MainGameData.Instance.actor;
		
		this.battleRivalSceneScript = null;
		this.battleSceneScript = battleSceneScript;
		this.battleFestivalScene = battleFestivalSceneScript;
		
		_isArena = isArena;
		_winCount = winCount;
		
		battleOverIndex = 0;
		winType = 0;		
		lastWinType = 0;		
		updateDamage = 0;
		
		actorBattleType = battleType;
		npcLevel = level;

        if (isTutorialBattle) {
            _isTutorialBattle = true;
            _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER0;
        }
        else {
            _isTutorialBattle = false;
            _tutorialBattleTier = -1;
        }

        string bgName = string.Empty;
        if (_isArena)
        {
            bgName = "bg_arena";
            bg0Tex0.GetComponent<UITexture>().material = null;
            bg0Tex0.GetComponent<UITexture>().material = Resources.Load(string.Format("Battle/BG/{0}_{1:d2}_0-png", bgName, actorBattleType)) as Material;
            bg0Tex0.GetComponent<UITexture>().color = Color.white;
            bg0Tex1.SetActiveRecursively(false);
            bg1Tex0.GetComponent<UITexture>().material = null;
            bg1Tex0.GetComponent<UITexture>().material = Resources.Load(string.Format("Battle/BG/{0}_{1:d2}_1-png", bgName, actorBattleType)) as Material;
            bg1Tex0.GetComponent<UITexture>().color = Color.clear;
            bg1Tex1.SetActiveRecursively(false);
            bg1Tex0.GetComponent<UITexture>().color = Color.clear;
        }else{
            bgName = "bg_battle";
            bg0Tex0.GetComponent<UITexture>().material = null;
            bg0Tex0.GetComponent<UITexture>().material = Resources.Load(string.Format("Battle/BG/{0}_{1:d2}_0-png", bgName, actorBattleType)) as Material;
            bg0Tex0.GetComponent<UITexture>().color = Color.white;
            bg0Tex1.SetActiveRecursively(false);
            bg1Tex0.GetComponent<UITexture>().material = null;
            bg1Tex0.GetComponent<UITexture>().material = Resources.Load(string.Format("Battle/BG/{0}_{1:d2}_1-png", bgName, actorBattleType)) as Material;
            bg1Tex0.GetComponent<UITexture>().color = Color.clear;
            bg1Tex1.SetActiveRecursively(false);
            bg1Tex0.GetComponent<UITexture>().color = Color.clear;
        }
		
		StartCoroutine("LoadBattleAniBundle", "RunBattle");
	}

	/// <summary>
	/// Deals a tournament, arena or tutorial battle the same way RunBattleRival does, but with a
	/// random opponent (the ePP_CHARCTER_INDEX.Kanna entry in the tutorial). It also shows the
	/// commentator's round lines and the start banner, and raises npcLevel to 3 when the opponent
	/// is this contest's rival. The tutorial's first instructions appear at the end, once the hands
	/// exist.
	/// </summary>
	void RunBattle() {
        int year = 0;
        int month = 0;
        int day = 0;
        PPUtil.GetCurrentDate(ref year, ref month, ref day);
        for (int i = 0; i < 9; i++)
        {
            if (bingo[i] == null)
            {
                bingo[i] = new CBINGO_DATA();
            }
            bingo[i].color = -1;
            bingo[i].number = -1;
        }
        
        // The board is snapped to mode 0 without animation, because a previous battle on this
        // component may have ended in mode 1.
        bingoBoard0.transform.localScale = new Vector3(1, 1, 1);
        bingoBoard1.transform.localScale = new Vector3(1, 0, 1);
        bingoRule0.transform.localScale = new Vector3(1, 1, 1);
        bingoRule1.transform.localScale = new Vector3(1, 0, 1);
        
		// currentNPCIndex is also what closeCallback reports back to the owning scene.
		currentNPCIndex = PPUtil.GetRandom(0, 10);
        CNPC currentNPC = (CNPC)game.npcArray[currentNPCIndex];
        this.currentNPC = currentNPC;
        
        if (_isTutorialBattle) {
            currentNPCIndex = (int)ePP_CHARCTER_INDEX.Kanna;
            currentNPC = (CNPC)game.npcArray[currentNPCIndex];
            this.currentNPC = currentNPC;
        }

        int actorAbility1 = 0;
        int actorAbility2 = 0;
        int actorAbility3 = 0;

        float npcAbility1 = 0;
        float npcAbility2 = 0;
        float npcAbility3 = 0;

        float actorValue1 = 0;
        float actorValue2 = 0;
        float actorValue3 = 0;

        switch(actorBattleType) {
            case 0: {
                    actorAbility1 = (int)eStat.aStamina;
                    actorAbility2 = (int)eStat.aStrength;
                    actorAbility3 = (int)eStat.aMartialArts;

                    npcAbility1 = currentNPC.staminaBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility2 = currentNPC.strenghBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility3 = currentNPC.martialArtsBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                    actorValue1 = actor.GetAbility((eStat)actorAbility1);
                    actorValue2 = actor.GetAbility((eStat)actorAbility2);
                    actorValue3 = actor.GetAbility((eStat)actorAbility3);
                }
                break;
            case 1: {
                    actorAbility1 = (int)eStat.aSensitivity;  
                    actorAbility2 = (int)eStat.aCooking; 
                    actorAbility3 = (int)eStat.aHousework;

                    npcAbility1 = currentNPC.sensitivityBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility2 = currentNPC.cookingBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility3 = currentNPC.houseworkBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                    actorValue1 = actor.GetAbility((eStat)actorAbility1);
                    actorValue2 = actor.GetAbility((eStat)actorAbility2);
                    actorValue3 = actor.GetAbility((eStat)actorAbility3);
                }
                break;
            case 2: {
                    actorAbility1 = (int)eStat.aArts;
                    actorAbility2 = (int)eStat.aIntelligent;
                    actorAbility3 = (int)eStat.aCharacter;

                    npcAbility1 = currentNPC.artsBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility2 = currentNPC.intelligentBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility3 = currentNPC.characterBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                    actorValue1 = actor.GetAbility((eStat)actorAbility1);
                    actorValue2 = actor.GetAbility((eStat)actorAbility2);
                    actorValue3 = actor.GetAbility((eStat)actorAbility3);
                }
                break;
            case 3: {
                    actorAbility1 = (int)eStat.aCharm;
                    actorAbility2 = (int)eStat.aGrace;
                    actorAbility3 = (int)eStat.aConversation;

                    npcAbility1 = currentNPC.charmBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility2 = currentNPC.graceBase * (year + actor.timeRollbackCount + month * 0.09f);
                    npcAbility3 = currentNPC.conversationBase * (year + actor.timeRollbackCount + month * 0.09f);
    
                    actorValue1 = actor.GetAbility((eStat)actorAbility1);
                    actorValue2 = actor.GetAbility((eStat)actorAbility2);
                    actorValue3 = actor.GetAbility((eStat)actorAbility3);
                }
                break;
        }

        int statOverMax = 0;
        if (actorValue1 > statOverMax)
        {
            statOverMax = (int)actorValue1;
        }
        if (actorValue2 > statOverMax)
        {
            statOverMax = (int)actorValue2;
        }
        if (actorValue3 > statOverMax)
        {
            statOverMax = (int)actorValue3;
        }
        if (npcAbility1 > statOverMax)
        {
            statOverMax = (int)npcAbility1;
        }
        if (npcAbility2 > statOverMax)
        {
            statOverMax = (int)npcAbility2;
        }
        if (npcAbility3 > statOverMax)
        {
            statOverMax = (int)npcAbility3;
        }

        if (_isTutorialBattle) {
            actorValue1 = 100;
            actorValue2 = 100;
            actorValue3 = 100;
            npcAbility1 = 100;
            npcAbility2 = 100;
            npcAbility3 = 100;
        }

        if (statOverMax < 99)
        {
            statOverMax = 99;
        }
        else if (statOverMax < 199)
        {
            statOverMax = 199;
        }
        else if (statOverMax < 299)
        {
            statOverMax = 299;
        }
        else if (statOverMax < 399)
        {
            statOverMax = 399;
        }
        else if (statOverMax < 499)
        {
            statOverMax = 499;
        }
        else if (statOverMax < 599)
        {
            statOverMax = 599;
        }
        else if (statOverMax < 699)
        {
            statOverMax = 699;
        }
        else if (statOverMax < 799)
        {
            statOverMax = 799;
        }
        else if (statOverMax < 899)
        {
            statOverMax = 899;
        }
        else if (statOverMax < 999)
        {
            statOverMax = 999;
        }
        
        foreach(GameObject statProgress in arrStatGauge)
        {
            GameObject.Destroy(statProgress);            
        }
        arrStatGauge.Clear();

        GameObject prefabGauge = Resources.Load("Gauge/statGauge") as GameObject;
        labelActorName.text = actor.actorName;
        GameObject actorFirstGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-256, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorFirstGauge.GetComponent<GaugeControl>().Init( PPUtil.GetStatName((eStat)actorAbility1), Color.black, false, statOverMax, (int)actorValue1, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorFirstGauge);

        GameObject actorSecondGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-166, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorSecondGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility2), Color.black, false, statOverMax, (int)actorValue2, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorSecondGauge);
        
        GameObject actorThirdGauge = PPUtil.AddPrefabsObject(prefabGauge, labelActorName.transform.parent, new Vector3(-76, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        actorThirdGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility3), Color.black, false, statOverMax, (int)actorValue3, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(actorThirdGauge);


        labelNPCName.text = currentNPC.name;

        GameObject npcFirstGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(76, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcFirstGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility1), Color.black, false, statOverMax, (int)npcAbility1, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcFirstGauge);

        GameObject npcSecondGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(166, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcSecondGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility2), Color.black, false, statOverMax, (int)npcAbility2, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcSecondGauge);
        
        GameObject npcThirdGauge = PPUtil.AddPrefabsObject(prefabGauge, labelNPCName.transform.parent, new Vector3(256, -410, -15), new Vector3(prefabGauge.transform.localScale.x, prefabGauge.transform.localScale.y, prefabGauge.transform.localScale.z));
        npcThirdGauge.GetComponent<GaugeControl>().Init(PPUtil.GetStatName((eStat)actorAbility3), Color.black, false, statOverMax, (int)npcAbility3, 0, 0, true, 0.0f, 0, -1, 0, 0.0f, game.aniSpeed);
        arrStatGauge.Add(npcThirdGauge);
        prefabGauge = null;
		
        if (_isArena == false && !_isTutorialBattle) {
			switch(_winCount){
				case 0: {
                        SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("첫 경기는 {0} {1} 입니다!", "진행위원"), PPUtil.PPJOSA(actor.actorName, "와"), currentNPC.name), 36, "talkCloseCallback");
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("그럼 시작해 주세요!", "진행위원"), 36, "talkCloseCallback");
					}
					break;	
				case 1: {
                        SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("본선의 상대는 [{0}] 입니다!", "진행위원"), currentNPC.name), 36, "talkCloseCallback");
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("자 시작해 주세요!", "진행위원"), 36, "talkCloseCallback");
					}
					break;
				case 2: {
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), string.Format(PPUtil.NSLocalizedString("결승전은 {0} {1} 입니다!", "진행위원"), PPUtil.PPJOSA(actor.actorName, "와"), currentNPC.name), 36, "talkCloseCallback");
						SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", string.Empty), PPUtil.NSLocalizedString("자 시작해 주세요!", "진행위원"), 36, "talkCloseCallback");
					}	
					break;
			}
		}

        // The start banner gets 1 for an arena and 2 otherwise, plus the 1-based round number.
        if (!_isTutorialBattle) {
            SLMgr.ShowBattleStart(_isArena ? 1 : 2, _winCount + 1);
        }
		
		if(actorValue1 > 600){
			actorValue1 = 600;
		}
		if(actorValue2 > 600){
			actorValue2 = 600;
		}
		if(actorValue3 > 600){
			actorValue3 = 600;
		}
		if(npcAbility1 > 600){
			npcAbility1 = 600;
		}
		if(npcAbility2 > 600){
			npcAbility2 = 600;
		}
		if(npcAbility3 > 600){
			npcAbility3 = 600;
		}
		
		float actorAbilityPercent = (actorValue1 + actorValue2 + actorValue3) / 2997.0f * 100;
		float npcAbilityPercent = (npcAbility1 + npcAbility2 + npcAbility3) / 2997.0f * 100;
		Debug.Log(string.Format("actorValue : {0}, npcValue : {1}", actorAbilityPercent, npcAbilityPercent));
		switch(actorBattleType){
			case 0: {
					ChangeAnimation(actorAniObject, "actor_battle_00", 1, null, 80, 299);	
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetMartialRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("여기서 이렇게 만나서 반가워!", "카산드라 라이온하트"), 4, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("아무리 친한사이라지만 봐주진 않을꺼야!", "카산드라 라이온하트"), 4, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty), PPUtil.NSLocalizedString("우랏차차!", "카산드라 라이온하트"), 4, "talkCloseCallback");
						}
                        // A rival always plays with the strongest AI and number range, whatever
                        // level init received.
                        npcLevel = 3;
                        ChangeAnimation(npcAniObject, "actor_battle_03", 1, null, 244, 299);	
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_06", 1, null, 244, 299);	
					}
				}
				break;
			case 1: {
					ChangeAnimation(actorAniObject, "actor_battle_09", 1, null, 67, 315);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetCookingRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("여기서 만날줄은 몰랐습니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("기회가 좋다고 생각합니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty), PPUtil.NSLocalizedString("이번에야 말로 실력으로 직접 승부를 내겠습니다.", "미미롱 쉐이커"), 5, "talkCloseCallback");
						}
                        npcLevel = 3;
                        ChangeAnimation(npcAniObject, "actor_battle_12", -1, null, 251, 315);
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_15", -1, null, 251, 315);	
					}
				}
				break;
			case 2: {
					ChangeAnimation(actorAniObject, "actor_battle_42", -1, null, 80, 299);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetArtsRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("널 여기서 봐서 그렇게 반갑지는 않아.", "아트리온 카나"), 6, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("절대로 네가 날 이기는 일은 없을 거야.", "아트리온 카나"), 6, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("아트리온 카나", string.Empty), PPUtil.NSLocalizedString("먼저 시작한다!", "아트리온 카나"), 6, "talkCloseCallback");
						}
                        npcLevel = 3;
                        ChangeAnimation(npcAniObject, "actor_battle_44", 1, null, 244, 299);	
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_46", 1, null, 244, 299);	
					}
				}
				break;
			case 3: {
					ChangeAnimation(actorAniObject, "actor_battle_48", -1, "danceActorInitCallback", 80, 299);
					if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty))){
						if(actor.GetEventCount(eEventType.MeetDanceRival) > 0){
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("호호호 여기서 만날줄은 몰랐네요.", "프리티아 터너"), 7, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("지금까지는 잘 이겨왔어도 이번에는 안될 거예요.", "프리티아 터너"), 7, "talkCloseCallback");
							SLMgr.ShowTalk(PPUtil.NSLocalizedString("프리티아 터너", string.Empty), PPUtil.NSLocalizedString("어디 한번 실력을 볼까요?", "프리티아 터너"), 7, "talkCloseCallback");
						}
                        npcLevel = 3;
                        ChangeAnimation(npcAniObject, "actor_battle_51", 1, "danceNPCInitCallback", 244, 299);	
					}else{
                        ChangeAnimation(npcAniObject, "actor_battle_54", 1, "danceNPCInitCallback", 244, 299);	
					}	
				}
				break;
		}
		
		// Same hand-size bands as in RunBattleRival; the tutorial again forces three cards.
		if(actorAbilityPercent <= 15 || _isTutorialBattle){
			actorCommandCount = 3;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 30){
			actorCommandCount = 4;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 45){
			actorCommandCount = 5;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 60){
			actorCommandCount = 6;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}else if(actorAbilityPercent <= 100){
			actorCommandCount = 7;
			actorSuperCommandPercent = 5;
			actorCounterCommandPercent = 5;
		}
		actorCommandArray.Clear();
		initCommandButton(ref actorCommandArray, actorCounterCommandPercent, actorSuperCommandPercent, actorCommandCount, false);
		showActorCommandButton();
		
		if(npcAbilityPercent <= 15){
			npcCommandCount = 3;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 30){
			npcCommandCount = 4;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 45){
			npcCommandCount = 5;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 60){
			npcCommandCount = 6;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}else if(npcAbilityPercent <= 100){
			npcCommandCount = 7;
			npcSuperCommandPercent = 5;
			npcCounterCommandPercent = 5;
		}
		npcCommandArray.Clear();
		initCommandButton(ref npcCommandArray, npcCounterCommandPercent, npcSuperCommandPercent, npcCommandCount, true);
		showNPCCommandButton();
		
		doingBattle = false;
		balance = 1000;
		spriteLifeBar.transform.localPosition = new Vector3(0, spriteLifeBar.transform.localPosition.y, spriteLifeBar.transform.localPosition.z);
		showWinType();

        // Tutorial mode shows the first step's instructions once both hands are on screen.
        if (_isTutorialBattle) {
            game.tutorialMgr.showTutorialWithScene(this, ePP_TUTORIAL_INDEX.BATTLE_TIER0, battleSceneScript != null ? 1 : 2);
        }
	}
	
	/// <summary>
	/// Ends the actor's one-shot dance intro by switching to its looping idle.
	/// </summary>
	void danceActorInitCallback() {
        ChangeAnimation(actorAniObject, "actor_battle_49", -1, null, 80, 299);	
	}
	/// <summary>
	/// Ends the NPC's dance intro with the rival's loop or the generic one, chosen by the localized
	/// name.
	/// </summary>
	void danceNPCInitCallback() {
		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_52", 1, null, 244, 299);	
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_55", 1, null, 244, 299);	
		}
    }
	
	/// <summary>
	/// Finds the first counter card in the actor's hand and records its slot in
	/// currentActorCounterIndex, which later shows and refills that card. When there is none it
	/// returns false and leaves the index unchanged.
	/// </summary>
	bool isActorHaveCounterCommand(){
		for(int i = 0 ; i < actorCommandArray.Count ; i++) {
			CCommand cCommand = (CCommand)actorCommandArray[i];
			if(cCommand.color == (int)ActorCounterCommand.ACTOR_COUNTER){
				currentActorCounterIndex = i;
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// NPC counterpart of isActorHaveCounterCommand, recording the slot in currentNPCCounterIndex.
	/// </summary>
	bool isNPCHaveCounterCommand(){
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand cCommand = (CCommand)npcCommandArray[i];
			if(cCommand.color == (int)NPCCounterCommand.NPC_COUNTER){
				currentNPCCounterIndex = i;
				return true;
			}
		}
		return false;
	}

    /// <summary>
    /// Fades the flash effect back out after it has faded in; it clears the callback so the chain
    /// stops here.
    /// </summary>
    void updateBalanceProgressCallback(){
        TweenColor effectTweenColor = TweenColor.Begin(spriteLifeEffect, 0.25f, new Color(1, 1, 1, 0));
        effectTweenColor.from = new Color(1, 1, 1, 1);
        effectTweenColor.eventReceiver = null;
        effectTweenColor.callWhenFinished = null;
    }

    /// <summary>
    /// Adds value to the balance and slides the life bar to match. The bar's x is ((percent * 2.74
    /// + 23) * 2) - 320, so 0 percent gives -274, 50 gives 0 and 100 gives 274. Only the percent is
    /// clamped; the balance itself can pass 2000 or go below 0, and checkBattleEnd clamps it the
    /// same way. The flash effect is mirrored by the sign of value, then faded in and out.
    /// </summary>
    void updateBalanceProgress(float value){
		Debug.Log(string.Format("updateBalanceProgress updateValue: {0}" , value));
		balance += value;
		
		float percent = (balance / 2000.0f) * 100;
		
		if(percent > 100){
			percent = 100;
		}
		
		if(percent < 0){
			percent = 0;
		}

		Debug.Log(string.Format("updateBalanceProgress percent:{0} balance:{1}" , percent, balance));

		if(value > 0){
			spriteLifeEffect.transform.localScale = new Vector3(spriteLifeEffect.transform.localScale.x > 0 ? 
                                        spriteLifeEffect.transform.localScale.x * -1 : spriteLifeEffect.transform.localScale.x, 
                                        spriteLifeEffect.transform.localScale.y, spriteLifeEffect.transform.localScale.z);
		}else{
			spriteLifeEffect.transform.localScale = new Vector3(spriteLifeEffect.transform.localScale.x > 0 ? 
                                        spriteLifeEffect.transform.localScale.x : spriteLifeEffect.transform.localScale.x * -1, 
                                        spriteLifeEffect.transform.localScale.y, spriteLifeEffect.transform.localScale.z);
		}

        TweenColor effectTweenColor = TweenColor.Begin(spriteLifeEffect, 0.25f, new Color(1, 1, 1, 1));
        effectTweenColor.from = new Color(1, 1, 1, 0);
        effectTweenColor.eventReceiver = this.gameObject;
        effectTweenColor.callWhenFinished = "updateBalanceProgressCallback";
        
        Hashtable hash = new Hashtable();
		hash.Add("x", (((percent * 2.74f) + 23.0f) * 2) - 320.0f);
		hash.Add("time", 0.5f);
        hash.Add("islocal", true);
		hash.Add("ease", iTween.EaseType.easeOutSine);
		iTween.MoveTo(spriteLifeBar, hash);
	}
	
	/// <summary>
	/// Close handler of the result message. When CloseMessage reports false it returns without
	/// leaving. Otherwise all three animations are cleared and the result goes to exactly one
	/// owner: the rival scene with the contest type, else the battle scene, else the festival
	/// scene, the last two with the NPC index.
	/// </summary>
	void closeCallback() {
		if(!SLMgr.CloseMessage()){
			return;
		}
        ClearAnimation(actorAniObject);
        ClearAnimation(npcAniObject);
        ClearAnimation(angelAniObject);
        if (battleRivalSceneScript != null) {
		    battleRivalSceneScript.popBattleScene(battleOverIndex, actorBattleType);
        }
        else if (battleSceneScript != null) {
            battleSceneScript.popBattleScene(battleOverIndex, currentNPCIndex);
        }
        else {
            battleFestivalScene.popBattleScene(battleOverIndex, currentNPCIndex);
        }
    }
	
	/// <summary>
	/// Close handler for talk dialogs; it only closes the message.
	/// </summary>
	void talkCloseCallback() {
		if(!SLMgr.CloseMessage()){
			return;
		}
	}
	
	/// <summary>
	/// Close handler that also refreshes the board mode after the dialog closes.
	/// </summary>
	void bingoCloseCallback() {
		if(!SLMgr.CloseMessage()){
			return;
		}
		
		showWinType();
	}
	
	/// <summary>
	/// Celebrates a completed line by pulsing its three auras one after another. The 1-based slot
	/// numbers and the colors, which select aura sprites 20 to 22, are stored in fields for the
	/// completion callbacks. Each aura scales down from twice its size over 0.5 s before the next
	/// one starts, and the third one's end runs showBingoAnimationThirdComplete.
	/// </summary>
	void showBingoAnimation(int firstNumber, int secondNumber, int thirdNumber, int firstColor, int secondColor, int thirdColor) {
		bingoFirstNumber = firstNumber;		
		bingoSecondNumber = secondNumber;		
		bingoThirdNumber = thirdNumber;
		
		bingoFirstColor = firstColor;		
		bingoSecondColor = secondColor;		
		bingoThirdColor = thirdColor;
		
		string text = string.Empty;
        
		
		switch(bingoFirstColor){
			case 0:
				text = "ui_battle_20";
				break;
			case 1:
				text = "ui_battle_21";
				break;
			case 2:
				text = "ui_battle_22";
				break;
		}

        bingoBallAuras[bingoFirstNumber - 1].SetActiveRecursively(true);
        bingoBallAuras[bingoFirstNumber - 1].GetComponentInChildren<UISprite>().spriteName = text;
        // If the aura still has a TweenColor, such as the fade-out started by
        // updateBingoArrayAuraCallback, its target is set to white so the tween doesn't leave the
        // aura transparent.
        if (bingoBallAuras[bingoFirstNumber - 1].GetComponent<TweenColor>() != null)
        {
            bingoBallAuras[bingoFirstNumber - 1].GetComponent<TweenColor>().to = Color.white;
        }

        bingoBallAuras[bingoFirstNumber - 1].GetComponentInChildren<UISprite>().color = Color.white;

		Hashtable hash = new Hashtable();
		hash.Add("scale", new Vector3(bingoBallAuras[bingoFirstNumber - 1].transform.localScale.x * 2, bingoBallAuras[bingoFirstNumber - 1].transform.localScale.y * 2, bingoBallAuras[bingoFirstNumber - 1].transform.localScale.z));
		hash.Add("time", 0.5f);
        hash.Add("islocal", true);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "showBingoAnimationFirstComplete");
		iTween.ScaleFrom(bingoBallAuras[bingoFirstNumber - 1].GetComponentInChildren<UISprite>().gameObject, hash);
	}
	
	/// <summary>
	/// Pulses the second aura of the line the same way and chains to the third.
	/// </summary>
	void showBingoAnimationFirstComplete() {
		string text = string.Empty;
		switch(bingoSecondColor){
			case 0:
				text = "ui_battle_20";
				break;
			case 1:
				text = "ui_battle_21";
				break;
			case 2:
				text = "ui_battle_22";
				break;
		}

        bingoBallAuras[bingoSecondNumber - 1].GetComponentInChildren<UISprite>().spriteName = text;
        bingoBallAuras[bingoSecondNumber - 1].GetComponentInChildren<UISprite>().color = Color.white;

		Hashtable hash = new Hashtable();
        hash.Add("scale", new Vector3(bingoBallAuras[bingoSecondNumber - 1].transform.localScale.x * 2, bingoBallAuras[bingoSecondNumber - 1].transform.localScale.y * 2, bingoBallAuras[bingoSecondNumber - 1].transform.localScale.z));
		hash.Add("time", 0.5f);
        hash.Add("islocal", true);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "showBingoAnimationSecondComplete");
		iTween.ScaleFrom(bingoBallAuras[bingoSecondNumber - 1].GetComponentInChildren<UISprite>().gameObject, hash);
	}
	/// <summary>
	/// Pulses the third aura and chains to the step that applies the line's effect.
	/// </summary>
	void showBingoAnimationSecondComplete() {
		string text = string.Empty;
		switch(bingoThirdColor){
			case 0:
				text = "ui_battle_20";
				break;
			case 1:
				text = "ui_battle_21";
				break;
			case 2:
				text = "ui_battle_22";
				break;
		}

        bingoBallAuras[bingoThirdNumber - 1].GetComponentInChildren<UISprite>().spriteName = text;
        bingoBallAuras[bingoThirdNumber - 1].GetComponentInChildren<UISprite>().color = Color.white;

        Hashtable hash = new Hashtable();
        hash.Add("scale", new Vector3(bingoBallAuras[bingoThirdNumber - 1].transform.localScale.x * 2, bingoBallAuras[bingoThirdNumber - 1].transform.localScale.y * 2, bingoBallAuras[bingoThirdNumber - 1].transform.localScale.z));
		hash.Add("time", 0.5f);
        hash.Add("islocal", true);
		hash.Add("oncompletetarget", this.gameObject);
		hash.Add("oncomplete", "showBingoAnimationThirdComplete");
		iTween.ScaleFrom(bingoBallAuras[bingoThirdNumber - 1].GetComponentInChildren<UISprite>().gameObject, hash);
	}
	
	/// <summary>
	/// Applies the line's effect once all three auras have pulsed. A bingo flips winType and adds
	/// 700 to the balance, and an anti-bingo flips it and subtracts 700, so 1000 becomes 1700 or
	/// 300; this holds whichever side's card completed the line. Then the two banners play, the
	/// auras are cleared and the board is redrawn, with the line's slots already empty. The turn
	/// continues as checkBingo does when no line forms.
	/// </summary>
	void showBingoAnimationThirdComplete() {
        // Banner positions per contest type, in the same half-scale units as ChangeAnimation (x *
        // 2 - 320, y * 2 - 480).
        Vector2 spriteBingo0Pos = Vector2.zero;
        Vector2 spriteBingo1Pos = Vector2.zero;
		switch(actorBattleType){
			case 0: {
					spriteBingo0Pos = new Vector2(58, 380);
					spriteBingo1Pos = new Vector2(58, 284);
				}
				break;
			case 1: {
					spriteBingo0Pos = new Vector2(68, 380);
					spriteBingo1Pos = new Vector2(68, 300);
				}
				break;
			case 2: {
					spriteBingo0Pos = new Vector2(50, 380);
					spriteBingo1Pos = new Vector2(50, 284);
				}
				break;
			case 3: {
					spriteBingo0Pos = new Vector2(70, 380);
					spriteBingo1Pos = new Vector2(70, 284);
				}
				break;
		}
        
        if(isBingo){
            this.winType = winType == 0 ? 1 : 0;
            updateBalanceProgress(700);
            showWinType();
		}
		
		if(isAntiBingo){
            this.winType = winType == 0 ? 1 : 0;
            updateBalanceProgress(-700);
            showWinType();

            // On an anti-bingo the banners are mirrored across the 320-wide half-scale field,
            // toward the NPC's x positions: x 58 becomes 262.
            switch(actorBattleType){
                case 0: {
                        spriteBingo0Pos.x = 320 - spriteBingo0Pos.x;
                        spriteBingo1Pos.x = 320 - spriteBingo1Pos.x;
                    }
                    break;
                case 1: {
                        spriteBingo0Pos.x = 320 - spriteBingo0Pos.x;
                        spriteBingo1Pos.x = 320 - spriteBingo1Pos.x;
                    }
                    break;
                case 2: {
                        spriteBingo0Pos.x = 320 - spriteBingo0Pos.x;
                        spriteBingo1Pos.x = 320 - spriteBingo1Pos.x;
                    }
                    break;
                case 3: {
                        spriteBingo0Pos.x = 320 - spriteBingo0Pos.x;
                        spriteBingo1Pos.x = 320 - spriteBingo1Pos.x;
                    }
                    break;
            }
        }
        
        // spriteBingo0 rises 100 units while fading out over 1 s; spriteBingo1 is reset to 523 by
        // 580 and doubles in 0.5 s while it fades.
        if (spriteBingo0){
            spriteBingo0.transform.localPosition = new Vector3(spriteBingo0Pos.x * 2 - 320, spriteBingo0Pos.y * 2 - 480, spriteBingo0.transform.localPosition.z);
            spriteBingo0.GetComponent<UISprite>().color = Color.white;            
            
            iTween.MoveBy(spriteBingo0, iTween.Hash("y",100,"time",0.5f, "islocal", true));
            
            TweenColor tweenColor = null;
            tweenColor = TweenColor.Begin(spriteBingo0, 1.0f, new Color(1, 1, 1, 0));
            tweenColor.from = new Color(1, 1, 1, 1);
            tweenColor.method = UITweener.Method.EaseOut;
            tweenColor.eventReceiver = null;
            tweenColor.callWhenFinished = null;
        }
        
        if (spriteBingo1){
            spriteBingo1.transform.localPosition = new Vector3(spriteBingo1Pos.x * 2 - 320, spriteBingo1Pos.y * 2 - 480, spriteBingo1.transform.localPosition.z);
            spriteBingo1.GetComponent<UISprite>().color = Color.white;
            spriteBingo1.transform.localScale = new Vector3(523, 580, 1);
                        
            iTween.ScaleTo(spriteBingo1, iTween.Hash("scale", new Vector3(1046, 1160, 1), "time", 0.5f, "islocal", true));
                       
            TweenColor tweenColor = null;
            tweenColor = TweenColor.Begin(spriteBingo1, 1.0f, new Color(1, 1, 1, 0));
            tweenColor.from = new Color(1, 1, 1, 1);
            tweenColor.method = UITweener.Method.EaseOut;
            tweenColor.eventReceiver = null;
            tweenColor.callWhenFinished = null;
        }

        // Hides the three auras now that their pulse is done.
        bingoBallAuras[bingoFirstNumber - 1].GetComponentInChildren<UISprite>().color = Color.clear;
        bingoBallAuras[bingoSecondNumber - 1].GetComponentInChildren<UISprite>().color = Color.clear;
        bingoBallAuras[bingoThirdNumber - 1].GetComponentInChildren<UISprite>().color = Color.clear;
        
        showBingo();
        
        
        // Continues the turn: a line found while placing the actor's number goes on to the NPC's
        // number, and one found on the NPC's number ends the turn.
        if(!isNPCCommandProc){
	        updateNPCCommandToBingo();
		}else{
	        checkBattleEnd();
		}		        
	}
	
	/// <summary>
	/// Looks for a finished line after a ball is placed. The eight lines are the slot triples
	/// (0,2,3), (0,1,4), (0,5,8), (0,6,7), (3,4,5), (1,3,7), (1,2,8) and (2,4,6), that is numbers
	/// 1-3-4, 1-2-5, 1-6-9, 1-7-8, 4-5-6, 2-4-8, 2-3-9 and 3-5-7. Three equal colors make a bingo
	/// and three different colors an anti-bingo. The first match of each kind, in this order, is
	/// emptied at once and animated; its effect applies when the animation ends.
	/// </summary>
	void checkBingo(){
		isBingo = false;
		isAntiBingo = false;
		
		// A bingo needs the empty test on only one slot, since the other two equal it; the
		// anti-bingo checks below must test all three slots.
		if(bingo[0].color == bingo[2].color && bingo[2].color == bingo[3].color && bingo[0].color != -1){
			Debug.Log("빙고 빙고 0, 2, 3");
			showBingoAnimation(4, 1, 3, bingo[3].color, bingo[0].color, bingo[2].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[3].color = -1;
			bingo[3].number = -1;
			isBingo = true;
		}else if(bingo[0].color == bingo[1].color && bingo[1].color == bingo[4].color && bingo[0].color != -1){
			Debug.Log("빙고 빙고 0, 1, 4");
			showBingoAnimation(2, 1, 5, bingo[1].color, bingo[0].color, bingo[4].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			isBingo = true;
		}else if(bingo[0].color == bingo[5].color && bingo[5].color == bingo[8].color && bingo[0].color != -1){
			Debug.Log("빙고 빙고 0, 5, 8");
			showBingoAnimation(6, 1, 9, bingo[5].color, bingo[0].color, bingo[8].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[5].color = -1;
			bingo[5].number = -1;
			bingo[8].color = -1;
			bingo[8].number = -1;
			isBingo = true;
		}else if(bingo[0].color == bingo[6].color && bingo[6].color == bingo[7].color && bingo[0].color != -1){
			Debug.Log("빙고 빙고 0, 6, 7");
			showBingoAnimation(8, 1, 7, bingo[7].color, bingo[0].color, bingo[6].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[6].color = -1;
			bingo[6].number = -1;
			bingo[7].color = -1;
			bingo[7].number = -1;
			isBingo = true;
		}else if(bingo[3].color == bingo[4].color && bingo[4].color == bingo[5].color && bingo[3].color != -1){
			Debug.Log("빙고 빙고 3, 4, 5");
			showBingoAnimation(4, 6, 5, bingo[3].color, bingo[5].color, bingo[4].color);
			bingo[3].color = -1;
			bingo[3].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			bingo[5].color = -1;
			bingo[5].number = -1;
			isBingo = true;
		}else if(bingo[1].color == bingo[3].color && bingo[3].color == bingo[7].color && bingo[1].color != -1){
			Debug.Log("빙고 빙고 1, 3, 7");
			showBingoAnimation(4, 8, 2, bingo[3].color, bingo[7].color, bingo[1].color);
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[3].color = -1;
			bingo[3].number = -1;
			bingo[7].color = -1;
			bingo[7].number = -1;
			isBingo = true;
		}else if(bingo[1].color == bingo[2].color && bingo[2].color == bingo[8].color && bingo[1].color != -1){
			Debug.Log("빙고 빙고 1, 2, 8");
			showBingoAnimation(2, 9, 3, bingo[1].color, bingo[8].color, bingo[2].color);
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[8].color = -1;
			bingo[8].number = -1;
			isBingo = true;
		}else if(bingo[2].color == bingo[4].color && bingo[4].color == bingo[6].color && bingo[2].color != -1){
			showBingoAnimation(5, 7, 3, bingo[4].color, bingo[6].color, bingo[2].color);
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			bingo[6].color = -1;
			bingo[6].number = -1;
			Debug.Log("빙고 빙고 2, 4, 6");
			isBingo = true;
		}
		
		if(bingo[0].color != bingo[2].color && bingo[2].color != bingo[3].color && bingo[3].color != bingo[0].color && 
			bingo[0].color != -1 && bingo[2].color != -1 && bingo[3].color != -1){
			Debug.Log("안티빙고 안티빙고 0, 2, 3");
			showBingoAnimation(4, 1, 3, bingo[3].color, bingo[0].color, bingo[2].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[3].color = -1;
			bingo[3].number = -1;
			isAntiBingo = true;
		}else if(bingo[0].color != bingo[1].color && bingo[1].color != bingo[4].color && bingo[4].color != bingo[0].color && 
			bingo[0].color != -1 && bingo[1].color != -1 && bingo[4].color != -1){
			Debug.Log("안티빙고 안티빙고 0, 1, 4");
			showBingoAnimation(2, 1, 5, bingo[1].color, bingo[0].color, bingo[4].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			isAntiBingo = true;
		}else if(bingo[0].color != bingo[5].color && bingo[5].color != bingo[8].color && bingo[8].color != bingo[0].color && 
			bingo[0].color != -1 && bingo[5].color != -1 && bingo[8].color != -1){
			Debug.Log("안티빙고 안티빙고 0, 5, 8");
			showBingoAnimation(6, 1, 9, bingo[5].color, bingo[0].color, bingo[8].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[5].color = -1;
			bingo[5].number = -1;
			bingo[8].color = -1;
			bingo[8].number = -1;
			isAntiBingo = true;
		}else if(bingo[0].color != bingo[6].color && bingo[6].color != bingo[7].color && bingo[7].color != bingo[0].color && 
			bingo[0].color != -1 && bingo[6].color != -1 && bingo[7].color != -1){
			Debug.Log("안티빙고 안티빙고 0, 6, 7");
			showBingoAnimation(8, 1, 7, bingo[7].color, bingo[0].color, bingo[6].color);
			bingo[0].color = -1;
			bingo[0].number = -1;
			bingo[6].color = -1;
			bingo[6].number = -1;
			bingo[7].color = -1;
			bingo[7].number = -1;
			isAntiBingo = true;
		}else if(bingo[3].color != bingo[4].color && bingo[4].color != bingo[5].color && bingo[5].color != bingo[3].color && 
			bingo[3].color != -1 && bingo[4].color != -1 && bingo[5].color != -1){
			Debug.Log("안티빙고 안티빙고 3, 4, 5");
			showBingoAnimation(4, 6, 5, bingo[3].color, bingo[5].color, bingo[4].color);
			bingo[3].color = -1;
			bingo[3].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			bingo[5].color = -1;
			bingo[5].number = -1;
			isAntiBingo = true;
		}else if(bingo[1].color != bingo[3].color && bingo[3].color != bingo[7].color && bingo[7].color != bingo[1].color && 
			bingo[1].color != -1 && bingo[3].color != -1 && bingo[7].color != -1){
			Debug.Log("안티빙고 안티빙고");
			showBingoAnimation(4, 8, 2, bingo[3].color, bingo[7].color, bingo[1].color);
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[3].color = -1;
			bingo[3].number = -1;
			bingo[7].color = -1;
			bingo[7].number = -1;
			isAntiBingo = true;
		}else if(bingo[1].color != bingo[2].color && bingo[2].color != bingo[8].color && bingo[8].color != bingo[1].color && 
			bingo[1].color != -1 && bingo[2].color != -1 && bingo[8].color != -1){
			Debug.Log("안티빙고 안티빙고 1, 2, 8");
			showBingoAnimation(2, 9, 3, bingo[1].color, bingo[8].color, bingo[2].color);
			bingo[1].color = -1;
			bingo[1].number = -1;
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[8].color = -1;
			bingo[8].number = -1;
			isAntiBingo = true;
		}else if(bingo[2].color != bingo[4].color && bingo[4].color != bingo[6].color && bingo[6].color != bingo[2].color && bingo[2].color != -1 && bingo[4].color != -1 && bingo[6].color != -1){
			Debug.Log("안티빙고 안티빙고 2, 4, 6");
			showBingoAnimation(5, 7, 3, bingo[4].color, bingo[6].color, bingo[2].color);
			bingo[2].color = -1;
			bingo[2].number = -1;
			bingo[4].color = -1;
			bingo[4].number = -1;
			bingo[6].color = -1;
			bingo[6].number = -1;
			isAntiBingo = true;
		}
		
		// With no line there is no animation, so the next step runs here: the NPC's number during
		// the actor phase, otherwise the end-of-turn check.
		if(!isBingo && !isAntiBingo){
	        if(!isNPCCommandProc){
		        updateNPCCommandToBingo();
			}else{
		        checkBattleEnd();
			}
		}
	}
	
	/// <summary>
	/// Resolves a turn between actor slot actorCommandIndex and NPC slot npcCommandIndex. Two
	/// supers cancel, and a super beats a number card unless the other side holds a counter
	/// anywhere in its hand. Number cards follow the mode, reversed when the losing side holds a
	/// counter, and equal numbers draw. A win gives 300 for numbers or 360 for supers, times the
	/// winner's hand size minus the loser's (at least 1), positive for the actor; a 7-card actor
	/// beating a 4-card NPC gives 300 * 3 = 900.
	/// </summary>
	void processBattle(int actorCommandIndex, int npcCommandIndex){
        // Counter slots start at -1 each turn; the counter searches below set them only for the
        // side whose counter fires.
        currentActorCounterIndex = -1;
        currentNPCCounterIndex = -1;
		
		Debug.Log(string.Format("actorCommandIndex:{0}, npcCommandIndex:{1}", actorCommandIndex, npcCommandIndex));
		
		currentActorCommandIndex = actorCommandIndex;
		currentNPCCommandIndex = npcCommandIndex;
		
		CCommand actorCommand = (CCommand)actorCommandArray[currentActorCommandIndex];
		CCommand npcCommand = (CCommand)npcCommandArray[currentNPCCommandIndex];
		
		
		bool isActorWin = false;
		bool isNPCWin = false;
		
		if(actorCommand.color == (int)ActorCounterCommand.ACTOR_SUPER && npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
			Debug.Log("서로 논파를 내서 깨짐");
		}else if(actorCommand.color == (int)ActorCounterCommand.ACTOR_SUPER && npcCommand.color != (int)NPCCounterCommand.NPC_SUPER){
			if(isNPCHaveCounterCommand()){
				Debug.Log("내가 낸 논파가 반격에 반격 당함");
				isNPCWin = true;
				// A smaller NPC hand still costs at least one unit: with 4 NPC cards against 7,
				// this is -360 * max(-3, 1) = -360.
				updateDamage = -360 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
			}else{
				isActorWin = true;
				updateDamage = 360 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
				Debug.Log("내가 낸 논파 공격 들어감");
			}
		}else if(actorCommand.color != (int)ActorCounterCommand.ACTOR_SUPER && npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
			if(isActorHaveCounterCommand()){
				Debug.Log("NPC가 낸 논파에 반격함");
				isActorWin = true;
				updateDamage = 360 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
			}else{
				Debug.Log("NPC가 낸 논파에 당함");
				isNPCWin = true;
				updateDamage = -360 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
			}
		}else{
			// In mode 1 the comparisons are swapped, so a lower actor number wins; the log texts
			// are the same as in mode 0.
			if(winType == 0){
				if(actorCommand.number > npcCommand.number){
					if(isNPCHaveCounterCommand()){
						Debug.Log(string.Format("내가 더 높은 숫자를 냈는데 반격 당함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));

						isNPCWin = true;
						updateDamage = -300 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
					}else{
						Debug.Log(string.Format("내가 더 높은 숫자를 내서 이김 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
						
						isActorWin = true;
						updateDamage = 300 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
					}
				}else if(actorCommand.number < npcCommand.number){
					if(isActorHaveCounterCommand()){
						Debug.Log(string.Format("NPC가 더 높은 숫자를 낸것을 내가 반격함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
						
						isActorWin = true;
						updateDamage = 300 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
					}else{
						Debug.Log(string.Format("NPC가 더 높은 숫자를 낸것에 당함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
							
						isNPCWin = true;
						updateDamage = -300 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
					}
				}else{
					Debug.Log(string.Format("같은 숫자를 내서 깨졌다. ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
				}	
			}else{
				if(actorCommand.number < npcCommand.number){
					if(isNPCHaveCounterCommand()){
						Debug.Log(string.Format("내가 더 높은 숫자를 냈는데 반격 당함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));

						isNPCWin = true;
						updateDamage = -300 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
					}else{
						Debug.Log(string.Format("내가 더 높은 숫자를 내서 이김 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
						
						isActorWin = true;
						updateDamage = 300 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
					}
				}else if(actorCommand.number > npcCommand.number){
					if(isActorHaveCounterCommand()){
						Debug.Log(string.Format("NPC가 더 높은 숫자를 낸것을 내가 반격함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
						
						isActorWin = true;
						updateDamage = 300 * Mathf.Max((actorCommandCount - npcCommandCount), 1);
					}else{
						Debug.Log(string.Format("NPC가 더 높은 숫자를 낸것에 당함 ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
							
						isNPCWin = true;
						updateDamage = -300 * Mathf.Max((npcCommandCount - actorCommandCount), 1);
					}
				}else{
					Debug.Log(string.Format("같은 숫자를 내서 깨졌다. ACTOR({0}/{1}), NPC({2}/{3})",
							actorCommand.color, actorCommand.number, npcCommand.color, npcCommand.number ));
				}
			}
		}

		// Starts the winner's clip for the contest type, and the clip's end callback applies
		// updateDamage through updateBalanceProgress. A draw starts no clip, so the balance stays
		// where it is.
		switch(actorBattleType){
			case 0: {
					if(isActorWin && !isNPCWin){
                        ChangeAnimation(actorAniObject, "actor_battle_01", 1, "actorMartialWinCallback", 156, 319);
					}else if(!isActorWin && isNPCWin){
                        if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
                            ChangeAnimation(npcAniObject, "actor_battle_04", 1, "npcMartialWinCallback", 167, 319);
						}else{
                            ChangeAnimation(npcAniObject, "actor_battle_07", 1, "npcMartialWinCallback", 167, 319);
						}
					}else{
						
					}
				}
				break;
			// Both cooks animate on a decided turn, but only npcCookingActionCallback applies the
			// damage, so it is counted once.
			case 1: {
					if(isActorWin && !isNPCWin){
                        ChangeAnimation(actorAniObject, "actor_battle_10", 1, "actorCookingActionCallback", 67, 315);
						if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty))){
                            ChangeAnimation(npcAniObject, "actor_battle_14", -1, "npcCookingActionCallback", 251, 315);
						}else{
                            ChangeAnimation(npcAniObject, "actor_battle_17", -1, "npcCookingActionCallback", 251, 315);
						}
					}else if(!isActorWin && isNPCWin){
                        ChangeAnimation(actorAniObject, "actor_battle_11", 1, "actorCookingActionCallback", 67, 315);
						if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty))){
                            ChangeAnimation(npcAniObject, "actor_battle_13", -1, "npcCookingActionCallback", 251, 315);
						}else{
                            ChangeAnimation(npcAniObject, "actor_battle_16", -1, "npcCookingActionCallback", 251, 315);
						}
					}else{
					}	
				}
				break;
			// In art battles the angel appears over the winner's side and the art light is shown,
			// with a different rotation when the NPC wins.
			case 2: {
					if(isActorWin && !isNPCWin){
                        ChangeAnimation(actorAniObject, "actor_battle_43", -1, "actorArtWinCallback", 80, 299);
                        angelAniObject.SetActiveRecursively(true);
                        ChangeAnimation(angelAniObject, "actor_battle_60", 1, "angelCallback", 80, 319);
						angelAniObject.transform.localPosition = new Vector3(-142, 158, angelAniObject.transform.localPosition.z);
						spriteArtLight.GetComponent<UISprite>().color = Color.white;
						spriteArtLight.transform.localRotation = new Quaternion(0, 0, 0, 0);
					}else if(!isActorWin && isNPCWin){
						if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty))){
                            ChangeAnimation(npcAniObject, "actor_battle_45", 1, "npcArtWinCallback", 244, 299);
						}else{
                            ChangeAnimation(npcAniObject, "actor_battle_47", 1, "npcArtWinCallback", 244, 299);
						}
                        angelAniObject.SetActiveRecursively(true);
                        ChangeAnimation(angelAniObject, "actor_battle_60", -1, "angelCallback", 244, 319);
						angelAniObject.transform.localPosition = new Vector3(186, 158, angelAniObject.transform.localPosition.z);
						spriteArtLight.GetComponent<UISprite>().color = Color.white;
						spriteArtLight.transform.localRotation = new Quaternion(0, 180, 0, 0);
					}else{
						
					}	
				}
				break;
			case 3: {
					if(isActorWin && !isNPCWin){
                        ChangeAnimation(actorAniObject, "actor_battle_50", -1, "actorDanceWinCallback", 80, 299);
						spriteDanceLight.GetComponent<UISprite>().color = Color.white;
						spriteDanceLight.transform.localRotation = new Quaternion(0, 0, 0, 0);
					}else if(!isActorWin && isNPCWin){
						if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty))){
                            ChangeAnimation(npcAniObject, "actor_battle_53", 1, "npcDanceWinCallback", 244, 299);
						}else{
                            ChangeAnimation(npcAniObject, "actor_battle_56", 1, "npcDanceWinCallback", 244, 299);
						}
						spriteDanceLight.GetComponent<UISprite>().color = Color.white;
						spriteDanceLight.transform.localRotation = new Quaternion(0, 180, 0, 0);
					}else{
						
					}	
				}
				break;
		}
        
		// The cards are revealed alongside these clips; the reveal chain, not the clips, carries
		// the turn forward.
		showBattleSprite();
	}
	
	/// <summary>
	/// Returns the actor to the cooking idle loop after a decided turn.
	/// </summary>
	void actorCookingActionCallback() {
        ChangeAnimation(actorAniObject, "actor_battle_09", 1, null, 67, 315);
	}
	
	/// <summary>
	/// Returns the NPC to its idle loop and applies the turn's damage; npcLevel is set to 3 again
	/// when the NPC is the cooking rival.
	/// </summary>
	void npcCookingActionCallback() {
		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("미미롱 쉐이커", string.Empty))){
			npcLevel = 3;
            ChangeAnimation(npcAniObject, "actor_battle_12", -1, null, 251, 315);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_15", -1, null, 251, 315);
		}
		updateBalanceProgress(updateDamage);
	}

    /// <summary>
    /// Clears and hides the angel when its clip ends; the init overloads call it too, to start with
    /// no angel.
    /// </summary>
    void angelCallback() {
        ClearAnimation(angelAniObject);
        angelAniObject.SetActiveRecursively(false);
    }
	
	/// <summary>
	/// After the actor's martial win clip: plays follow-up clips on both fighters, each returning
	/// to idle by callback, and applies the damage.
	/// </summary>
	void actorMartialWinCallback() {
        ChangeAnimation(actorAniObject, "actor_battle_57", 1, "actorMartialIdleCallback", 156, 319);
		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_05", 1, "npcMartialIdleCallback", 244, 299);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_08", 1, "npcMartialIdleCallback", 244, 299);
		}
		updateBalanceProgress(updateDamage);
	}
	
	/// <summary>
	/// After the NPC's martial win clip: plays follow-up clips on both fighters, which return to
	/// idle by callback, and applies the damage.
	/// </summary>
	void npcMartialWinCallback() {
		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_58", 1, "npcMartialIdleCallback", 167, 319);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_59", 1, "npcMartialIdleCallback", 167, 319);
		}
        ChangeAnimation(actorAniObject, "actor_battle_02", 1, "actorMartialIdleCallback", 80, 299);
		updateBalanceProgress(updateDamage);
	}

	/// <summary>
	/// Martial idle loop for the actor, used as the end of its follow-up clips.
	/// </summary>
	void actorMartialIdleCallback() {
        ChangeAnimation(actorAniObject, "actor_battle_00", 1, null, 80, 299);
	}
	/// <summary>
	/// Martial idle loop for the NPC, the rival's own or the generic one, chosen by the localized
	/// name.
	/// </summary>
	void npcMartialIdleCallback() {
		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("카산드라 라이온하트", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_03", 1, null, 244, 299);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_06", 1, null, 244, 299);
		}
	}
	
	/// <summary>
	/// After the actor's art win clip: fades the art light out, returns the actor to idle and
	/// applies the damage.
	/// </summary>
	void actorArtWinCallback() {
        TweenColor spriteArtLightTweenColor = TweenColor.Begin(spriteArtLight, 0.5f, new Color(1, 1, 1, 0));
        spriteArtLightTweenColor.from = new Color(1, 1, 1, 1);
        spriteArtLightTweenColor.eventReceiver = this.gameObject;
        spriteArtLightTweenColor.callWhenFinished = "artCompleteCallback";

        ChangeAnimation(actorAniObject, "actor_battle_42", -1, null, 80, 299);
		
		updateBalanceProgress(updateDamage);
	}
	/// <summary>
	/// After the NPC's art win clip: fades the art light out, returns the NPC to its idle and
	/// applies the damage.
	/// </summary>
	void npcArtWinCallback() {
        TweenColor spriteArtLightTweenColor = TweenColor.Begin(spriteArtLight, 0.5f, new Color(1, 1, 1, 0));
        spriteArtLightTweenColor.from = new Color(1, 1, 1, 1);
        spriteArtLightTweenColor.eventReceiver = this.gameObject;
        spriteArtLightTweenColor.callWhenFinished = "artCompleteCallback";

        if(currentNPC.name.Equals(PPUtil.NSLocalizedString("아트리온 카나", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_44", 1, null, 244, 299);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_46", 1, null, 244, 299);
		}

		updateBalanceProgress(updateDamage);
	}

    /// <summary>
    /// Hides the art light once its fade has finished.
    /// </summary>
    void artCompleteCallback() {
        spriteArtLight.GetComponent<UISprite>().color = Color.clear;
	}

    void danceCompleteCallback() {
        spriteDanceLight.GetComponent<UISprite>().color = Color.clear;
	}
	/// <summary>
	/// After the actor's dance win clip: fades the dance light out, returns the actor to its dance
	/// loop and applies the damage.
	/// </summary>
	void actorDanceWinCallback() {		
        TweenColor spriteDanceLightTweenColor = TweenColor.Begin(spriteDanceLight, 0.5f, new Color(1, 1, 1, 0));
        spriteDanceLightTweenColor.from = new Color(1, 1, 1, 1);
        spriteDanceLightTweenColor.eventReceiver = this.gameObject;
        spriteDanceLightTweenColor.callWhenFinished = "danceCompleteCallback";

        ChangeAnimation(actorAniObject, "actor_battle_49", -1, null, 80, 299);
        updateBalanceProgress(updateDamage);
	}
	/// <summary>
	/// After the NPC's dance win clip: fades the dance light out, switches the NPC to a looping
	/// clip and applies the damage.
	/// </summary>
	void npcDanceWinCallback() {
        TweenColor spriteDanceLightTweenColor = TweenColor.Begin(spriteDanceLight, 0.5f, new Color(1, 1, 1, 0));
        spriteDanceLightTweenColor.from = new Color(1, 1, 1, 1);
        spriteDanceLightTweenColor.eventReceiver = this.gameObject;
        spriteDanceLightTweenColor.callWhenFinished = "danceCompleteCallback";

		if(currentNPC.name.Equals(PPUtil.NSLocalizedString("프리티아 터너", string.Empty))){
            ChangeAnimation(npcAniObject, "actor_battle_52", 1, null, 244, 299);
		}else{
            ChangeAnimation(npcAniObject, "actor_battle_54", 1, null, 244, 299);
		}
		
		updateBalanceProgress(updateDamage);
	}
	
	/// <summary>
	/// Slot of the NPC's lowest number card, skipping special cards (color at or above NPC_SUPER,
	/// or number 0). Ties keep the first slot, and the start value of 10 lets any number below 10
	/// qualify. Returns -1 when the hand holds only special cards.
	/// </summary>
	int getMinNPCCommandIndex(){
		int minValue = 10;
		int currentMinIndex = -1;
		
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(npcCommand.number < minValue && npcCommand.color < (int)NPCCounterCommand.NPC_SUPER && npcCommand.number != 0){
				minValue = npcCommand.number;
				currentMinIndex = i;
			}
		}
		
		return currentMinIndex;
	}
	
	/// <summary>
	/// Slot of the NPC's highest number card under the same filter; ties keep the first slot, and
	/// it returns -1 when no number card is in the hand.
	/// </summary>
	int getMaxNPCCommandIndex(){
		int maxValue = 0;
		int currentMaxIndex = -1;
		
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(npcCommand.number > maxValue && npcCommand.color < (int)NPCCounterCommand.NPC_SUPER && npcCommand.number != 0){
				maxValue = npcCommand.number;
				currentMaxIndex = i;
			}
		}
		
		return currentMaxIndex;
	}
	
	/// <summary>
	/// Level-0 AI: plays slot 0, or slot 1 when slot 0 is a counter. In the tutorial the slot is
	/// fixed per step so the scripted cards meet as planned.
	/// </summary>
	void npcLevel1(int tag) {
		int idx = 0;
        if (_isTutorialBattle)
        {
            switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                case ePP_TUTORIAL_INDEX.BATTLE_TIER0:
                    idx = 0;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER1:
                    idx = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER2:
                    idx = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER3:
                    idx = 0;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER4:
                    idx = 1;
                    break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER5:
                    idx = 1;
                    break;
                default:
                    break;
            }
        }

        CCommand cCommand = (CCommand)npcCommandArray[idx];
        
        // A counter card is not played, so the next slot is taken; every hand has at least three
        // cards, so idx + 1 stays inside it.
        if (cCommand.color == (int)NPCCounterCommand.NPC_COUNTER) {
            idx++;
        }

        processBattle(tag, idx);
    }
	
	/// <summary>
	/// Level-1 AI: plays the first super it holds, otherwise its strongest card for the mode, the
	/// highest when higher wins and the lowest when lower wins.
	/// </summary>
	void npcLevel2(int tag){
		// 논파
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
				processBattle(tag, i);
				return;
			}
		}
		
		if(winType == 0){		
			int maxIdx = getMaxNPCCommandIndex();
			if(maxIdx >= 0){
				processBattle(tag, maxIdx);
				return;
			}
		}else{
			int minIdx = getMinNPCCommandIndex();
			if(minIdx >= 0){
				processBattle(tag, minIdx);
				return;
			}
		}	
	}
	
	/// <summary>
	/// Level-2 AI, tried in order. Against an actor super it plays its best number card if a
	/// counter will fire, or else its own super. Then it plays the first card that beats the
	/// actor's number in the current mode, then any super, then its best card if it holds a
	/// counter, then its best card. As a last resort it picks a random slot.
	/// </summary>
	void npcLevel3(int tag)
	{
		CCommand curActorCommand = (CCommand)actorCommandArray[tag];
		if(curActorCommand.color == (int)ActorCounterCommand.ACTOR_SUPER){
			if(isNPCHaveCounterCommand()){
				if(winType == 0){
					int maxIndex = getMaxNPCCommandIndex();
					if(maxIndex >= 0){
						Debug.Log(string.Format("counter maxValue : {0}", maxIndex));
						processBattle(tag, maxIndex);
						return;
					}
				}else{
					int minIndex = getMinNPCCommandIndex();
					if(minIndex >= 0){
						Debug.Log(string.Format("counter minValue : {0}", minIndex));
						processBattle(tag, minIndex);
						return;
					}
				}
			}
			
			for(int i = 0 ; i < npcCommandArray.Count ; i++){
				CCommand npcCommand = (CCommand)npcCommandArray[i];
				if(npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
					processBattle(tag, i);
					return;
				}
			}
		}
		
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(winType == 0){
				// Mode 0 needs no color test here: special cards have number 0 and can't exceed
				// any number.
				if(npcCommand.number > curActorCommand.number ){
					processBattle(tag, i);
					return;
				}
			}else{
				if(npcCommand.number < curActorCommand.number && npcCommand.color < (int)NPCCounterCommand.NPC_SUPER){
					processBattle(tag, i);
					return;
				}
			}
		}
				
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
				processBattle(tag, i);
				return;
			}
		}
		
		if(isNPCHaveCounterCommand()){
			if(winType == 0){
				int maxIndex = getMaxNPCCommandIndex();
				if(maxIndex >= 0){
					Debug.Log(string.Format("counter maxValue : {0}", maxIndex));
					processBattle(tag, maxIndex);
					return;
				}
			}else{
				int minIndex = getMinNPCCommandIndex();
				if(minIndex >= 0){
					Debug.Log(string.Format("counter minValue : {0}", minIndex));
					processBattle(tag, minIndex);
					return;
				}
			}
		}

		if(winType == 0){		
			int maxIndex = getMaxNPCCommandIndex();
			if(maxIndex >= 0){
				processBattle(tag, maxIndex);
				return;
			}
		}else{
			int minIndex = getMinNPCCommandIndex();
			if(minIndex >= 0){
				processBattle(tag, minIndex);
				return;
			}
		}
		
		Debug.Log("######## ERROR");
		// Random fallback when no rule found a card; npcCommandCount keeps the slot inside the
		// hand.
		processBattle(tag, PPUtil.GetRandom(0, npcCommandCount));
	}
	
	/// <summary>
	/// Level-3 AI: the same order as npcLevel3, except that when its counter will fire, or when
	/// nothing beats the actor, it plays its weakest card for the mode (the lowest while higher
	/// wins). Its strongest cards therefore stay in hand.
	/// </summary>
	void npcLevel4(int tag)
	{
		CCommand curActorCommand = (CCommand)actorCommandArray[tag];
		if(curActorCommand.color == (int)ActorCounterCommand.ACTOR_SUPER){
			if(isNPCHaveCounterCommand()){
				if(winType == 0){
					int minIndex = getMinNPCCommandIndex();
					if(minIndex >= 0){
						Debug.Log(string.Format("counter minValue : {0}", minIndex));
						processBattle(tag, minIndex);
						return;
					}
				}else{
					int maxIndex = getMaxNPCCommandIndex();
					if(maxIndex >= 0){
						Debug.Log(string.Format("counter maxValue : {0}", maxIndex));
						processBattle(tag, maxIndex);
						return;
					}
				}	
			}
			
			for(int i = 0 ; i < npcCommandArray.Count ; i++){
				CCommand npcCommand = (CCommand)npcCommandArray[i];
				if(npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
					processBattle(tag, i);
					return;
				}
			}
		}
		
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(winType == 0){
				if(npcCommand.number > curActorCommand.number ){
					processBattle(tag, i);
					return;
				}
			}else{
				if(npcCommand.number < curActorCommand.number && npcCommand.color < (int)NPCCounterCommand.NPC_SUPER){
					processBattle(tag, i);
					return;
				}
			}
		}
				
		for(int i = 0 ; i < npcCommandArray.Count ; i++){
			CCommand npcCommand = (CCommand)npcCommandArray[i];
			if(npcCommand.color == (int)NPCCounterCommand.NPC_SUPER){
				processBattle(tag, i);
				return;
			}
		}
		
		if(isNPCHaveCounterCommand()){
			if(winType == 0){
				int minIndex = getMinNPCCommandIndex();
				if(minIndex >= 0){
					Debug.Log(string.Format("counter minValue : {0}", minIndex));
					processBattle(tag, minIndex);
					return;
				}
			}else{
				int maxIndex = getMaxNPCCommandIndex();
				if(maxIndex >= 0){
					Debug.Log(string.Format("counter maxValue : {0}", maxIndex));
					processBattle(tag, maxIndex);
					return;
				}
			}
		}
		
		if(winType == 0){		
			int minIndex = getMinNPCCommandIndex();
			if(minIndex >= 0){
				processBattle(tag, minIndex);
				return;
			}
		}else{
			int maxIndex = getMaxNPCCommandIndex();
			if(maxIndex >= 0){
				processBattle(tag, maxIndex);
				return;
			}
		}

		Debug.Log("######## ERROR");
		processBattle(tag, PPUtil.GetRandom(0, npcCommandCount));
	}

	/// <summary>
	/// Button handlers for the seven hand slots; each passes its zero-based slot to
	/// menuItemCallback.
	/// </summary>
	void menuItem1Callback() {
		menuItemCallback(0);
	}
	void menuItem2Callback() {
		menuItemCallback(1);
	}
	void menuItem3Callback() {
		menuItemCallback(2);
	}
	void menuItem4Callback() {
		menuItemCallback(3);
	}
	void menuItem5Callback() {
		menuItemCallback(4);
	}
	void menuItem6Callback() {
		menuItemCallback(5);
	}
	void menuItem7Callback() {
		menuItemCallback(6);
	}
	
	/// <summary>
	/// Entry point of a turn. In the tutorial only the slot required by the current step is
	/// accepted, such as slot 0 at BATTLE_TIER0 and slot 1 at BATTLE_TIER1, and the instruction
	/// images are cleared. Otherwise, when no turn is running and no result exists, it marks the
	/// turn as running and hands the slot to the AI for npcLevel, which calls processBattle.
	/// </summary>
	void menuItemCallback(int tag) {
		Debug.Log(string.Format("selected command tag:{0}", tag));
        if (_isTutorialBattle) {
            switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                case ePP_TUTORIAL_INDEX.BATTLE_TIER0: if (tag != 0) { return; } break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER1: if (tag != 1) { return; } break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER2: if (tag != 2) { return; } break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER3: if (tag != 1) { return; } break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER4: if (tag != 2) { return; } break;
                case ePP_TUTORIAL_INDEX.BATTLE_TIER5: if (tag != 1) { return; } break;
                default:
                    break;
            }
            game.tutorialMgr.ClearTutorialImages();
        }
        CCommand actorCommand = (CCommand)actorCommandArray[tag];
        
		// Counter cards work only from the hand, when processBattle checks for them, so tapping
		// one does nothing.
		if(actorCommand.color == (int)ActorCounterCommand.ACTOR_COUNTER) {
			return;
		}
		if (doingBattle == false && battleOverIndex == 0) {
			doingBattle = true;
			
			// Counter slots are reset before the AI runs, since processBattle's counter searches
			// only set them.
			currentNPCCounterIndex = -1;
			currentActorCounterIndex = -1;
			
            PPSoundPlayer.Instance.PlaySound(ePPSoundType.Click);
		
			switch(npcLevel){
				case 0: {
						npcLevel1(tag);
					}
					break;
				case 1: {
						npcLevel2(tag);
					}
					break;
				case 2: {
						npcLevel3(tag);
					}
					break;
                case 3: {
						npcLevel4(tag);
					}
					break;
			}
            // The tutorial step advances right after the card is chosen, before any callback runs.
            // The refills and the instructions shown at the end of this turn therefore already
            // belong to the next step.
            if (_isTutorialBattle) {
                switch ((ePP_TUTORIAL_INDEX)_tutorialBattleTier) {
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER0:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER1;
                        break;
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER1:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER2;
                        break;
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER2:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER3;
                        break;
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER3:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER4;
                        break;
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER4:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER5;
                        break;
                    case ePP_TUTORIAL_INDEX.BATTLE_TIER5:
                        _tutorialBattleTier = (int)ePP_TUTORIAL_INDEX.BATTLE_TIER6;
                        break;
                    default:
                        break;
                }
            }
		}
	}
}
