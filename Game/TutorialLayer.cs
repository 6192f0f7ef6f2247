/*
 * Runs an in-game tutorial as an overlay of scripted dialogue, pointer arrows and highlighted
 * buttons on top of whichever scene created it. A manager calls initWithMgr and then
 * showTutorialWithIndex, which dims the screen and queues one or more talks or messages through
 * the system layer. Each talk names a method on this object as its callback, so the tutorial moves
 * forward one callback at a time. Every callback first closes the current message, then adds or
 * clears pointer images, enables touch handling or scene menus, and shows the next talk. The chain
 * ends by destroying this object, sometimes after notifying the scene.
 */
using UnityEngine;
using System.Collections;

public class TutorialLayer : MonoBehaviour {
	
	public GameObject blackLayer;					// 검은색 layer - no colider
	public GameObject tutorialImage;				// 튜토리얼 이미지 - no colider
	/// <summary>
	/// Every object created for the current step goes in here: pointer sprites and cloned battle
	/// widgets. ClearTutorialImages destroys them all together when the step moves on.
	/// </summary>
	ArrayList arrImages = new ArrayList();
	
	//	버튼
	public GameObject spriteButtonSchedule;
	public GameObject spriteButtonHelpBook;
	public GameObject spriteButtonMakeSchedule;
	public GameObject spriteButtonArena;
	public GameObject spriteButtonFestival;
	
	TutorialMgr _tutorialMgr;
	MonoBehaviour _sceneScript;
	MainGameData _game;
	/// <summary>
	/// Created in initWithMgr. Every talk, message and callback guard in this class goes through
	/// it, so nothing else works before initWithMgr has run.
	/// </summary>
	SystemLayerMgr SLMgr;
	
	/// <summary>
	/// Read only by showTutorialImage to build a two-digit sprite name; it stays 0 unless set
	/// elsewhere.
	/// </summary>
	int _imageIndex = 0;
	/// <summary>
	/// Grows by one on every arrow bounce in the actor-move step; its value mod 4 picks the side
	/// the arrow bounces on.
	/// </summary>
	int	tutorialActorMoveArrowAnimationCount = 0;
	
	int	_tutorialBattleNotificationType		= 0;// 0 : 카드, 1 : 기세, 2 : 빙고, 3 : 생명치, 4 : 왕관
	/// <summary>
	/// First-in, first-out list of notification types stored as strings. showTutorialWithIndex adds
	/// entries, and tutorialBattleNotificationCallback removes them from the front.
	/// </summary>
	ArrayList _tutorialBattleNotiTypeArray;
	
	/// <summary>
	/// 1 selects the arena texts, the talk value 26 and BattleScene. Any other value selects the
	/// festival texts, 36 and BattleFestivalScene.
	/// </summary>
	int _option = 0;
	#region cocos2d 코드
	/// <summary>
	/// Hides the tutorial image and all five highlight buttons at startup, so each appears only
	/// when a step turns it on.
	/// </summary>
	void Awake () {
		closeTutorialImage();
		spriteButtonSchedule.SetActiveRecursively(false);
		spriteButtonHelpBook.SetActiveRecursively(false);
		spriteButtonMakeSchedule.SetActiveRecursively(false);
		spriteButtonArena.SetActiveRecursively(false);
		spriteButtonFestival.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Same as the three-argument form with option 0, so battle tutorials started this way take the
	/// festival branch.
	/// </summary>
	public void initWithMgr(TutorialMgr mgr, MonoBehaviour sceneScript) {
		initWithMgr(mgr, sceneScript, 0);
	}
	
	/// <summary>
	/// Must run before showTutorialWithIndex, because the system layer and the game data reference
	/// are only set here.
	/// </summary>
	public void initWithMgr(TutorialMgr mgr, MonoBehaviour sceneScript, int option) {
		// Turns the layer's collider on. tutorialBattleNotificationCallback turns it off again
		// once a battle pointer is shown.
		collider.enabled = true;
		
		_tutorialMgr = mgr;
		_sceneScript = sceneScript;
		_game = MainGameData.Instance;
		_option	= option;
		_tutorialBattleNotiTypeArray = new ArrayList();

		// Fills SLMgr through the ref parameter.
		PPUtil.AddPanelSystemLayer(gameObject, ref SLMgr);
		
		SLMgr.gameObject.transform.parent = gameObject.transform;
		// Moves the message layer under this object and one unit toward negative z. The cloned
		// battle sprites below get the same offset.
		SLMgr.gameObject.transform.localPosition = new Vector3(SLMgr.gameObject.transform.localPosition.x, SLMgr.gameObject.transform.localPosition.y, SLMgr.gameObject.transform.localPosition.z - 1);		
	}
	
	void showBlackLayer() {
		blackLayer.SetActiveRecursively(true);	
	}
	
	void closeTutorialImage() {
		if (tutorialImage != null) {
			tutorialImage.SetActiveRecursively(false);	
		}
	}
	
	/// <summary>
	/// Restarts the single tutorial image with a sprite name padded to two digits; for example,
	/// _imageIndex 0 gives "ui_tutorial_00".
	/// </summary>
	void showTutorialImage() {
		closeTutorialImage();
		
		tutorialImage.SetActiveRecursively(true);
		tutorialImage.GetComponent<UISprite>().spriteName = string.Format("ui_tutorial_{0:d2}", _imageIndex);
		
		// Reset before Play makes the color tween start over from its beginning, even if it had
		// already finished.
		tutorialImage.GetComponent<TweenColor>().Reset();
		tutorialImage.GetComponent<TweenColor>().Play(true);
	}
	
	/// <summary>
	/// Used for talks in the middle of a sequence. As in every callback here, nothing more happens
	/// when CloseMessage returns false, and here nothing more follows even when it succeeds.
	/// </summary>
	void closeCallback() {
		if (!SLMgr.CloseMessage())	 return;
	}
	
	/// <summary>
	/// Ends the first-run chain. The layer is removed, and the scene gets "NoReportCallback";
	/// DontRequireReceiver means no error occurs when the scene has no such method.
	/// </summary>
	void tutorialFirstEndCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		// Unity's Destroy takes effect at the end of the frame, so the SendMessage on the next
		// line still runs.
		Destroy(gameObject);
		_sceneScript.gameObject.SendMessage("NoReportCallback", SendMessageOptions.DontRequireReceiver);
	}
	
	void tutorialEndCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		Destroy(gameObject);	
	}
	#endregion
	/// <summary>
	/// Entry point for one tutorial topic. It always shows the black layer first, then issues that
	/// topic's talks. Several ShowTalk calls in one case each carry their own callback: the middle
	/// ones use closeCallback, and the last names the method that continues the chain.
	/// </summary>
	public void showTutorialWithIndex(ePP_TUTORIAL_INDEX tutorialIndex) {
		showBlackLayer();
		
		switch (tutorialIndex) {
		case ePP_TUTORIAL_INDEX.RUN: {//0
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("처음 오신것을 환영합니다.", "집사"), 14, "closeCallback");
			// A brand-new game goes straight into the explanation. Otherwise a yes/no message lets
			// the player skip it, and no leads to tutorialRunCancelCallback.
			if (_game.isFirstCreateAndRun) {
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("게임에 대한 간단한 설명을 해드리겠습니다.", "집사"), 14, "tutorialRunOkCallback");
			}
			else {
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("게임에 대한 간단한 설명을 들으시겠습니까?", ""), "tutorialRunOkCallback", "tutorialRunCancelCallback");
			}
        }break;
        case ePP_TUTORIAL_INDEX.CAMERA_MOVE: {//1
        	// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4069);
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("먼저 화면이동에 대하여 알려드리겠습니다.", "집사"), 14, "tutorialCameraMoveCallback0");
        }break;
        case ePP_TUTORIAL_INDEX.ACTOR_MOVE: {//2
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("잘하셨습니다. 다음은 아가씨를 이동시키는 방법입니다.", "집사"), 14, "tutorialActorMoveCallback0");
        }break;
        case ePP_TUTORIAL_INDEX.RING_MENU: {//3
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("잘하셨습니다. 나중에 가구나 선물로 방안을 장식하시고 둘러보시면서 좋은 사진을 찍어보세요.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("다음은 원형 메뉴를 부르는 방법입니다.", "집사"), 14, "tutorialmenuOpenCallback0");
        }break;
        case ePP_TUTORIAL_INDEX.MENU_TOUCH: {//4
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("잘하셨습니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("원형 메뉴가 열려있는 동안에는 화면이동이나 아가씨를 이동시키는 동작은 할 수 없습니다.", "집사"), 14, "tutorialMenuTouchCallback0");
        }break;
        case ePP_TUTORIAL_INDEX.SCHEDULE1: {//5
        	// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4070);
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("아가씨의 한달 계획을 세우는 곳입니다.", "집사"), 14, "tutorialSchedule1Callback0");
        }break;
        case ePP_TUTORIAL_INDEX.SCHEDULE2: {//6
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("교육은 아가씨의 수치가 크게 오르지만, 돈이 많이 듭니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("아르바이트는 수치증가와 돈을 벌수 있지만, 스트레스가 증가합니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("스트레스가 높아지면 아르바이트가 실패할 확률이 올라가고, 불량상태가 되거나 병에 걸릴 수 있습니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("휴식은 스트레스를 낮춰줍니다. 여행은 비용이 들지만 스트레스가 대폭 감소합니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("각각 자세한 정보를 보실려면 아이콘을 계속 누르고 있어주세요.", "집사"), 14, "tutorialEndCallback");
        }break;
        case ePP_TUTORIAL_INDEX.STATUS: {//7
        	// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4071);
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("아가씨의 여러가지 정보가 기록되는 곳입니다.", "집사"), 14, "tutorialStatusCallback0");
        }break;
        case ePP_TUTORIAL_INDEX.INVEN: {//8
        	// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4072);
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("현재 소지중인 아이템과 사용중인 아이템이 표시됩니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("사용중인 아이템을 선택하시면 해제 할 수 있습니다.", "집사"), 14, "tutorialEndCallback");
        }break;
        case ePP_TUTORIAL_INDEX.MARKET: {//9
        	// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4073);
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("가구/의류/장비류 아이템을 구입하는 곳입니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("현재 가지고 있는 아이템을 선택하면 아이템을 팔 수 있습니다.", "집사"), 14, "tutorialEndCallback");
        }break;
        case ePP_TUTORIAL_INDEX.MAGIC_TOUCH: {//10
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("화면상에 그림을 그려 매직터치 아이템을 사용합니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("사용할수 있는 매직터치 아이템의 종류는 아래에 그림으로 표시됩니다.", "집사"), 14, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("원하시는 효과의 그림을 비슷하게 그려보세요.", "집사"), 14, "tutorialMagicTouchCallback0");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE: {//11
        	// Either way, yes starts the practice battle through tutorialBattleCallback0 and no
        	// simply ends the layer.
        	if (_option == 1) {
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("대련장에 처음 참가하시는군요. 참가 종목을 고르기 전에 경기 진행 방식에 대한 설명을 들으시겠습니까?", ""), "tutorialBattleCallback0", "tutorialEndCallback");
			}
			else {
				SLMgr.ShowMessage(PPUtil.NSLocalizedString("축제에 처음 참가하시는군요. 참가 종목을 고르기 전에 경기 진행 방식에 대한 설명을 들으시겠습니까?", ""), "tutorialBattleCallback0", "tutorialEndCallback");
			}
		} break;
		case ePP_TUTORIAL_INDEX.BATTLE_TIER0: {//12
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("경기 방식에 대한 간단한 설명을 시작하겠습니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			// Each Add is placed just before the talk whose callback is
			// tutorialBattleNotificationCallback. The callback removes entries from the front, so
			// the order of Adds must match the order of those talks. Here the list becomes
			// ["3","0"]: the life bar is shown first, then the card pointer.
			_tutorialBattleNotiTypeArray.Add("3");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("경기진행은 카드를 하나 선택한 후 상대와 비교해서 높거나 낮음으로 승패를 결정합니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("가운데는 기세를 표시하며 한쪽끝으로 몰리는 경우 경기가 끝납니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationEndCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("주어지는 카드의 최대수는 능력치에 의해 결정되며, 각 경기마다 필요로 하는 능력치가 다릅니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("지금은 연습이라 총 3장이지만 능력치가 높아지면 최대 7장까지 늘어납니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			_tutorialBattleNotiTypeArray.Add("0");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("자 이제 카드를 한장 골라 보세요.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER1: {//13
			_tutorialBattleNotiTypeArray.Add("4");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("지금은 '보통'상태라서 높은 숫자의 카드가 이기게 됩니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("서로 낸 카드는 위쪽 빙고판에 색깔과 숫자가 기록됩니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("같은 색깔로 3개를 한줄로 맞추면 나의 빙고, 모두 다른 색으로 3개를 맞추면 상대의 빙고입니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationEndCallback");
			_tutorialBattleNotiTypeArray.Add("1");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("빙고가 되면 기세가 크게 오릅니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER2: {//14
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("'빙고'가 되었습니다. 빙고가 되면 빙고판이 뒤집히면서 '거꾸로(Reverse)'상태가 됩니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			_tutorialBattleNotiTypeArray.Add("2");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("'거꾸로'상태에는 낮은 숫자가 높은 숫자를 이기게 됩니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER3: {//15
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("'상대 빙고'가 되어 기세가 크게 감소하였습니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("카드를 고르실때 빙고판에도 주의를 기울이시는 것이 좋습니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			_tutorialBattleNotiTypeArray.Add("1");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("이제 황금색 왕관 카드가 있습니다. 왕관 카드는 모든 카드를 이깁니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER4: {//16
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("창이 있으면 방패가 있겠죠?", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("마침 방패 카드가 나왔군요.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("방패 카드는 모든 지는 상황을 막아내 이기게 합니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			_tutorialBattleNotiTypeArray.Add("2");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("단, 스스로 고를 수 없으며 자동 발동됩니다.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER5: {//17
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("매 경기가 끝나면 일정량의 보상을 얻을수 있습니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("계속해서 도전하면 더 많은 보상을 받을 수 있지만 한번의 패배로 모든 것을 잃을 위험이 있습니다.", "진행위원"), _option == 1 ? 26 : 36, "closeCallback");
			_tutorialBattleNotiTypeArray.Add("1");
			SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("게다가 상대는 점점 강해집니다. 신중하게 결정하세요.", "진행위원"), _option == 1 ? 26 : 36, "tutorialBattleNotificationCallback");
		}break;
        case ePP_TUTORIAL_INDEX.BATTLE_TIER6: {//18
			if (_option == 1) {
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("각자 분야에서 강함을 겨루는 대련장!", "진행위원"), 26, "closeCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("당신은 어디까지 갈 수 있을까요?", "진행위원"), 26, "closeCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("그럼 무운을 빕니다!", "진행위원"), 26, "tutorialEndCallback");
			}
			else {
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("상대를 모두 3번 이기면 우승합니다.", "진행위원"), 36, "closeCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("우승자에게는 부와 명성이 기다리고 있습니다.", "진행위원"), 36, "closeCallback");
				SLMgr.ShowTalk(PPUtil.NSLocalizedString("진행위원", ""), PPUtil.NSLocalizedString ("그럼 건투를 빕니다!", "진행위원"), 36, "tutorialEndCallback");
			}
			// 업적 달성
			MainGameData.Instance.pmangPlus.updateArchievement(4075);			
		}break;
        // No talk for this index; the layer removes itself at once.
        case ePP_TUTORIAL_INDEX.FUNITURE: {//19
			tutorialEndCallback() ;
		}break;
		// An unknown index leaves the black layer shown with no talk queued.
		default:
			break;
		}
	}
	
	/// <summary>
	/// Clones the tutorialImage prefab under this object, sets its sprite, sizes it pixel-perfect
	/// and tracks it in arrImages for later clearing. The position is given in half-scale
	/// coordinates.
	/// </summary>
	GameObject addTutorialImage_SD(string name, Vector2 position_SD) {
		GameObject tutorial = PPUtil.AddPrefabsObject(tutorialImage, gameObject.transform);
		
		// Doubles each coordinate and shifts it, so the half-scale point (160,240) maps to the
		// local origin. For example, (160,400) becomes (0,320) and (90,250) becomes (-140,20).
		tutorial.transform.localPosition = new Vector3(position_SD.x * 2 - 320, position_SD.y * 2 - 480, tutorial.transform.localPosition.z);
		tutorial.GetComponent<UISprite>().spriteName = name;
		tutorial.GetComponent<UISprite>().MakePixelPerfect();
		
		arrImages.Add(tutorial);
		
		return tutorial;
	}
	
	/// <summary>
	/// Destroys every tracked object and empties the list, so the next step starts with no leftover
	/// pointers. Objects not created through arrImages, such as the highlight buttons, are left
	/// alone.
	/// </summary>
	public void ClearTutorialImages() {
		foreach (GameObject obj in arrImages) {
			Object.Destroy(obj);
		}
		
		arrImages.Clear();
	}
	
	#region run
	/// <summary>
	/// Switches the manager on and has it show the camera-move topic on the same scene.
	/// </summary>
	void tutorialRunOkCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		_tutorialMgr.on();
		_tutorialMgr.showTutorialWithScene(_sceneScript, ePP_TUTORIAL_INDEX.CAMERA_MOVE);
	}
	
	/// <summary>
	/// Declining switches the manager off, removes the layer and sends the same notification as the
	/// end of the first-run chain.
	/// </summary>
	void tutorialRunCancelCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		_tutorialMgr.off();
		
		Destroy(gameObject);
		_sceneScript.gameObject.SendMessage("NoReportCallback", SendMessageOptions.DontRequireReceiver);
	}
	#endregion
	#region cameraMove
	void tutorialCameraMoveCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		// These land at local (0,320) and (0,260).
		addTutorialImage_SD("ui_tutorial_00", new Vector2(160, 400));
		addTutorialImage_SD("ui_tutorial_01", new Vector2(160, 370));
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("배경을 터치하고 좌우로 이동하면 화면이동을 할수 있습니다.", "집사"), 14, "tutorialCameraMoveCallback1");
	}
	
	void tutorialCameraMoveCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		DefaultScene scene = (DefaultScene)_sceneScript;
		
		// Hands touch input to a Touch_Control on this object, using the layer's collider. The
		// three flags differ between the camera, actor and menu steps: the first is on here, the
		// second for actor move and the third for the menu. The last argument is the following
		// tutorial index as an int.
		gameObject.AddComponent<Touch_Control>();
		gameObject.GetComponent<Touch_Control>().myCollider = collider;
		gameObject.GetComponent<Touch_Control>().InitWithOwner(scene.gameObject, true, false, false, (int)ePP_TUTORIAL_INDEX.ACTOR_MOVE);		
	}
	#endregion
	#region actorMove
	void tutorialActorMoveCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		addTutorialImage_SD("ui_tutorial_03", new Vector2(160, 400));
		// The arrow created here replaces the tutorialImage reference, so the arrow animation
		// below moves this new object and not the prefab.
		tutorialImage = addTutorialImage_SD("ui_tutorial_02", new Vector2(160, 400));
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("이동하고자 하는 방향을 두번 터치하면 아가씨가 이동합니다.", "집사"), 14, "tutorialActorMoveCallback1");
	
		tutorialActorMoveArrowAnimation();
	}
	
	/// <summary>
	/// Bounces the arrow between two spots. The first call adds a TweenPosition that calls this
	/// method again each time it finishes, so the bouncing keeps going by itself. Each pass resets
	/// the tween and picks new end points.
	/// </summary>
	void tutorialActorMoveArrowAnimation() {
		tutorialActorMoveArrowAnimationCount++;
		
		TweenPosition tweenPosition = tutorialImage.GetComponent<TweenPosition>();
		if (tweenPosition == null) {
			tweenPosition = tutorialImage.AddComponent<TweenPosition>();
			tweenPosition.eventReceiver = gameObject;
			tweenPosition.duration = 0.5f;
			tweenPosition.callWhenFinished = "tutorialActorMoveArrowAnimation";
		}
		
		tweenPosition.Reset();
		
		// Counts 1 and 2 give left (x = -220); counts 3 and 4 (mod 0) give right (x = 220). So the
		// arrow bounces twice on each side in turn, moving from y = -120 down to y = -160.
		int indexOf4 = tutorialActorMoveArrowAnimationCount % 4;
		
		tweenPosition.from = (indexOf4 == 1 || indexOf4 == 2) ? new Vector3(-220, -120, 0) : new Vector3(220, -120, tutorialImage.transform.localPosition.z);
		tweenPosition.to = (indexOf4 == 1 || indexOf4 == 2) ? new Vector3(-220, -160, 0) : new Vector3(220, -160, tutorialImage.transform.localPosition.z);
		tweenPosition.Play(true);
	}
	
	void tutorialActorMoveCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		DefaultScene scene = (DefaultScene)_sceneScript;
		
		gameObject.AddComponent<Touch_Control>();
		gameObject.GetComponent<Touch_Control>().myCollider = collider;
		gameObject.GetComponent<Touch_Control>().InitWithOwner(scene.gameObject, false, true, false, (int)ePP_TUTORIAL_INDEX.RING_MENU);
	}
	#endregion
	#region menuOpen
	void tutorialmenuOpenCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		int arrowY = 0;
		// The arrow height depends on the actor's age: 17 or older gives 300, 15–16 gives 290, and
		// anything younger gives 280.
		int age = MainGameData.Instance.actor.GetAge();
		if(age >= 17)
			arrowY = 300;
		else if(age >= 15 && age <= 16)
			arrowY = 290;
		else
			arrowY = 280;
			
		GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(160, arrowY));
		// For arrowY 300 the arrow starts at local y 120 (300*2-480) and loops down to
		// (300-20)*2-480 = 80, a drop of 40 units. The x goes to 0, matching the half-scale x of
		// 160.
		TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(0, (arrowY - 20)*2 - 480, tutorial.transform.localPosition.z));
		tp.style = UITweener.Style.Loop;
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("아가씨를 터치하면 원형메뉴를 부르거나 닫을수 있습니다.", "집사"), 14, "tutorialmenuOpenCallback1");
	}
	
	void tutorialmenuOpenCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		DefaultScene scene = (DefaultScene)_sceneScript;
		
		gameObject.AddComponent<Touch_Control>();
		gameObject.GetComponent<Touch_Control>().myCollider = collider;
		gameObject.GetComponent<Touch_Control>().InitWithOwner(scene.gameObject, false, false, true, (int)ePP_TUTORIAL_INDEX.MENU_TOUCH);
	}
	#endregion	
	#region menuTouch
	void tutorialMenuTouchCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		// Shows the schedule button and pulses it to alpha 0 and back, drawing attention to it.
		spriteButtonSchedule.SetActiveRecursively(true);
		TweenColor tc = TweenColor.Begin(spriteButtonSchedule, 0.5f, new Color(1, 1, 1, 0));
		tc.style = UITweener.Style.PingPong;
		
		GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(160, 430));
		// The arrow starts at (0,380) from half-scale (160,430) and loops down to (0,340).
		TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(0, 340, tutorial.transform.localPosition.z));
		tp.style = UITweener.Style.Loop;
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("이제 '일정'을 선택한후 이번 달에 할 일 3가지를 선택해주시면 됩니다.", "집사"), 14, "closeCallback");
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("나중에 다른 메뉴들도 한번씩 눌러보시면 각각 도움말이 있습니다.", "집사"), 14, "tutorialMenuTouchCallback1");
	}
	
	void tutorialMenuTouchCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		// Hides the schedule button and clears its arrow before the help-book step, so only one
		// target is highlighted at a time.
		spriteButtonSchedule.SetActiveRecursively(false);
		
		ClearTutorialImages();
		
		spriteButtonHelpBook.SetActiveRecursively(true);
		// Pulses the help-book button between its current scale and twice that size.
		TweenScale ts = TweenScale.Begin(spriteButtonHelpBook, 0.5f, new Vector3(spriteButtonHelpBook.transform.localScale.x * 2, spriteButtonHelpBook.transform.localScale.y * 2, 1));
		ts.style = UITweener.Style.PingPong;
		
		// The last talk of the first-run chain ends with tutorialFirstEndCallback, which also
		// notifies the scene.
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("더 자세한 방법은 화면 상단의 도움말책을 참고하시면 됩니다.", "집사"), 14, "tutorialFirstEndCallback");
	}	
	#endregion
	#region schedule1
	void tutorialSchedule1Callback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		// This step and the next three each show one button with an arrow. Every following step
		// hides the previous button and clears its arrow first. Here the arrow starts at (140,20)
		// and loops to (140,-20).
		spriteButtonMakeSchedule.SetActiveRecursively(true);
		
		GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(230, 250));
		TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(140, -20, tutorial.transform.localPosition.z));
		tp.style = UITweener.Style.Loop;
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("'일정을 선택합니다'를 선택해서 한달에 3가지의 일정을 정할 수 있습니다.", "집사"), 14, "tutorialSchedule1Callback1");
	}
	
	void tutorialSchedule1Callback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		spriteButtonMakeSchedule.SetActiveRecursively(false);
		
		ClearTutorialImages();
		
		spriteButtonArena.SetActiveRecursively(true);
		
		GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(90, 250));
		// Mirrors the previous arrow on the left: it starts at (-140,20) and loops to (-140,-20).
		TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(-140, -20, tutorial.transform.localPosition.z));
		tp.style = UITweener.Style.Loop;
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("'대련에 참가합니다'를 선택하면 대련장에서 아가씨의 능력을 시험해볼수 있습니다.", "집사"), 14, "closeCallback");
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("대련장에서 승리하게 되면 명성이 높아져서 좀더 좋은 직업을 구할수 있게 됩니다.", "집사"), 14, "tutorialSchedule1Callback2");
	}
	
	void tutorialSchedule1Callback2() {
		if (!SLMgr.CloseMessage())	 return;
		
		spriteButtonArena.SetActiveRecursively(false);
		
		ClearTutorialImages();
		
		spriteButtonFestival.SetActiveRecursively(true);
		
		GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(160, 200));
		// Flips the arrow vertically by negating the y scale. It starts at (0,-80) and loops up to
		// (0,-40).
		tutorial.transform.localScale = new Vector3(tutorial.transform.localScale.x, tutorial.transform.localScale.y * -1, tutorial.transform.localScale.z);
		TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(0, -40, tutorial.transform.localPosition.z));
		tp.style = UITweener.Style.Loop;
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("10월에는 축제에 참가할수 있습니다.", "집사"), 14, "closeCallback");
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("축제에서는 대련장보다 더 많은 명성을 얻을수 있습니다.", "집사"), 14, "tutorialSchedule1Callback3");
	}
	
	void tutorialSchedule1Callback3() {
		if (!SLMgr.CloseMessage())	 return;
		
		spriteButtonFestival.SetActiveRecursively(false);
		
		ClearTutorialImages();
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("이제 일정을 작성해보세요.", "집사"), 14, "tutorialEndCallback");
	}
	#endregion
	#region status
	void tutorialStatusCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		((StatusScene)_sceneScript).ChangeMenu(ePPStatusMenuIndex.Figure);
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("수치정보에는 아가씨의 현재 수치들이 표시됩니다.", "집사"), 14, "closeCallback");
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("수치정보에서는 가구나 옷에 의해 증가/감소되는 능력치도 확인할수 있습니다. ", "집사"), 14, "closeCallback");
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("정보들 중에서 장래희망과 관련되어 있는 항목들은 노란색 테두리로 되어있습니다.", "집사"), 14, "tutorialStatusCallback1");
	}
	
	void tutorialStatusCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		((StatusScene)_sceneScript).ChangeMenu(ePPStatusMenuIndex.Estimation);
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("평가정보에는 아가씨의 장래희망에 대한 가이드가 표시됩니다.", "집사"), 14, "tutorialStatusCallback2");
	}
	
	void tutorialStatusCallback2() {
		if (!SLMgr.CloseMessage())	 return;
		
		((StatusScene)_sceneScript).ChangeMenu(ePPStatusMenuIndex.Basic);
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("각 정보는 아래의 메뉴를 이용해서 선택할수 있습니다.", "집사"), 14, "tutorialEndCallback");
	}
	#endregion
	#region battle
	/// <summary>
	/// Removes the layer and starts the practice battle on the scene type chosen by _option. Later
	/// battle topics need a fresh layer, since this one is destroyed here.
	/// </summary>
	void tutorialBattleCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		Object.Destroy(gameObject);
		
		if (_option == 1) {
			((BattleScene)_sceneScript).beginTutorialBattle();
		}
		else {
			((BattleFestivalScene)_sceneScript).beginTutorialBattle();
		}
	}
	
	/// <summary>
	/// Removes every tracked image for types 0 to 4. Any other stored type leaves the images in
	/// place.
	/// </summary>
	void tutorialBattleNotificationEndCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		switch (_tutorialBattleNotificationType) {
		case 0: //카드
		case 1: //기세
		case 2: //빙고
			ClearTutorialImages();			
			break;
		case 3: //생명치
			ClearTutorialImages();			
			break;
		case 4: //왕관
			ClearTutorialImages();
			break;
		}
	}
	
	/// <summary>
	/// Takes the next type off the front of the queue and shows the matching highlight on the
	/// battle screen. With an empty queue it only closes the message and leaves the collider on.
	/// The scene script must be a BattleControlScene; the cast throws otherwise.
	/// </summary>
	void tutorialBattleNotificationCallback() {
		if (!SLMgr.CloseMessage())	 return;
		
		if (_tutorialBattleNotiTypeArray.Count == 0) {
			return;
		}
		
		// Entries are stored as strings, so a value that is not a number would make int.Parse
		// throw.
		_tutorialBattleNotificationType = int.Parse((string)_tutorialBattleNotiTypeArray[0]);
		_tutorialBattleNotiTypeArray.RemoveAt(0);
		
		BattleControlScene controlScene = (BattleControlScene)_sceneScript;
		
		switch (_tutorialBattleNotificationType) {
		case 0: { //카드
			// Types 0, 1 and 2 use the same flipped arrow at different x. Half-scale (40,110)
			// gives (-240,-260), and it loops up to y -240. Types 1 and 2 start at x -166 and -90.
			GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(40, 110));
			tutorial.transform.localScale = new Vector3(tutorial.transform.localScale.x, tutorial.transform.localScale.y * -1, tutorial.transform.localScale.z);
			TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(-240, -240, tutorial.transform.localPosition.z));
			tp.style = UITweener.Style.Loop;
			} break;
		case 1: { //기세
			GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(77, 110));
			tutorial.transform.localScale = new Vector3(tutorial.transform.localScale.x, tutorial.transform.localScale.y * -1, tutorial.transform.localScale.z);
			TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(-166, -240, tutorial.transform.localPosition.z));
			tp.style = UITweener.Style.Loop;
			} break;
		case 2: { //빙고
			GameObject tutorial = addTutorialImage_SD("ui_tutorial_02", new Vector2(115, 110));
			tutorial.transform.localScale = new Vector3(tutorial.transform.localScale.x, tutorial.transform.localScale.y * -1, tutorial.transform.localScale.z);
			TweenPosition tp = TweenPosition.Begin(tutorial, 0.5f, new Vector3(-90, -240, tutorial.transform.localPosition.z));
			tp.style = UITweener.Style.Loop;
			} break;
		case 3: { //생명치
			// Copies the scene's life frame and life bar under this layer, one unit toward
			// negative z, and tracks both copies. The bar copy then fades between full and half
			// alpha.
			GameObject life = controlScene.spriteLife;
			GameObject lifeBack = PPUtil.AddPrefabsObject(life, gameObject.transform);
			lifeBack.transform.localPosition = new Vector3(lifeBack.transform.localPosition.x, lifeBack.transform.localPosition.y, lifeBack.transform.localPosition.z - 1);
			arrImages.Add(lifeBack);
			
			GameObject lifeBar = controlScene.spriteLifeBar;
			GameObject tutorial = PPUtil.AddPrefabsObject(lifeBar, gameObject.transform);
			tutorial.transform.localPosition = new Vector3(tutorial.transform.localPosition.x, tutorial.transform.localPosition.y, tutorial.transform.localPosition.z - 1);
			arrImages.Add(tutorial);
			
			TweenColor tc = TweenColor.Begin(tutorial, 0.5f, new Color(1, 1, 1, 0.5f));
			tc.from = new Color(1, 1, 1, 1);
			tc.style = UITweener.Style.PingPong;
			
			// Slides the bar copy 100 units to each side of its position, once per second, back
			// and forth. For a bar at x 0 that is -100 to 100.
			TweenPosition tp = TweenPosition.Begin(tutorial, 1.0f, new Vector3(tutorial.transform.localPosition.x + 100, tutorial.transform.localPosition.y, tutorial.transform.localPosition.z));
			tp.from = new Vector3(tutorial.transform.localPosition.x - 100, tutorial.transform.localPosition.y, tutorial.transform.localPosition.z);
			tp.style = UITweener.Style.PingPong;
			} break;
		case 4: { //왕관
			// Copies whichever bingo board matches the scene's current win type (0 gives
			// bingoBoard0, anything else bingoBoard1) and pulses it between full and half alpha.
			GameObject bingoBoard = controlScene.GetWinType() == 0 ? controlScene.bingoBoard0 : controlScene.bingoBoard1;
			GameObject tutorial = PPUtil.AddPrefabsObject(bingoBoard, gameObject.transform);
			tutorial.transform.localPosition = new Vector3(tutorial.transform.localPosition.x, tutorial.transform.localPosition.y, tutorial.transform.localPosition.z - 1);
			arrImages.Add(tutorial);
			
			TweenColor tc = TweenColor.Begin(tutorial, 0.5f, new Color(1, 1, 1, 0.5f));
			tc.style = UITweener.Style.PingPong;
			} break;
		default:
			break;
		}
		
		// Once a highlight is shown, the layer's collider is switched off.
		collider.enabled = false;
	}
	#endregion
	#region magicTouch
	/// <summary>
	/// Only adds one more talk before the magic-touch panel is created.
	/// </summary>
	void tutorialMagicTouchCallback0() {
		if (!SLMgr.CloseMessage())	 return;
		
		string cbStr = string.Empty ;
		
		cbStr = "tutorialMagicTouchCallback1";
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("매직터치 아이템은 상점에서 구입할 수 있습니다.", "집사"), 14, cbStr);
	}
	
	void tutorialMagicTouchCallback1() {
		if (!SLMgr.CloseMessage())	 return;
		
		DefaultScene scene = (DefaultScene)_sceneScript;
		
		// Removes any existing magic-touch panel first, so only one exists after this step.
		if (scene.panelMagicTouch != null) {
			Object.Destroy(scene.panelMagicTouch.gameObject);
			scene.panelMagicTouch = null;
		}
		
		// Loads the panel prefab from Resources and places it beside panelActor, under the same
		// parent, at z -600 with unit scale. Init(true) runs before the next talk is shown.
		scene.panelMagicTouch = PPUtil.AddPrefabsObject(Resources.Load("Default/MagicTouch/panelMagicTouch") as GameObject, scene.panelActor.transform.parent, new Vector3(0, 0, -600), new Vector3(1, 1, 1)).GetComponent<UIPanel>();
		
		scene.panelMagicTouch.GetComponent<panelMagicTouch_Control>().Init(true);
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("제가 가지고 있던 매직터치 아이템을 하나 드릴테니 시험해보세요.", "집사"), 14, "tutorialMagicTouchCallback2");
	}
	
	void tutorialMagicTouchCallback2() {
		if (!SLMgr.CloseMessage())	 return;
		
		DefaultScene scene = (DefaultScene)_sceneScript;
		
		// Unity's object test also treats a destroyed panel as missing, so the sample is drawn
		// only when a live panel exists.
		if (scene.panelMagicTouch) {
			scene.panelMagicTouch.GetComponent<panelMagicTouch_Control>().drawTutorialSample();
		}
		
		SLMgr.ShowTalk(PPUtil.NSLocalizedString("집사", ""), PPUtil.NSLocalizedString ("화면 중앙에 천천히 동그라미를 그려보세요.", "집사"), 14, "tutorialEndCallback");
	}
	#endregion	
}
