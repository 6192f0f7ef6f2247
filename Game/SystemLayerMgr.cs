/*
 * Shows one modal system window at a time under this object, such as dialogs, talk boxes, stat
 * reports and item or schedule notices, and queues any request made while a window is open. Each
 * Show method, directly or through an overload, follows the same path. If mLocked is set, it packs
 * its arguments into an sMsgItem and appends it to the queue. Otherwise it locks, destroys the
 * previous window, records the message type and close callback, loads a prefab from Resources,
 * instantiates it as a child and fills it through its SystemMessageRef. CloseMessage is the only
 * place that clears the lock: it either finishes a typewriter effect, or destroys the window and
 * replays the head of the queue. Callbacks are method names sent to ownerGameObject, either by
 * buttons or by OnClick on the shared touch collider.
 */
using UnityEngine;
using System;
using System.Collections;

public class SystemLayerMgr : MonoBehaviour {
	
	/// <summary>
	/// Receives every callback by name: buttons are wired to it through SetButtonInfo, and OnClick
	/// calls SendMessage on it. A null owner makes OnClick send nothing.
	/// </summary>
	public GameObject ownerGameObject;
	/// <summary>
	/// Full-screen hit area that routes taps to OnClick; it must be assigned before Awake runs. It
	/// is enabled while a window is shown, and disabled again by CloseMessage only once the queue
	/// is empty.
	/// </summary>
	public Collider touchCollider;
	
	/// <summary>
	/// FIFO of sMsgItem values for requests that arrived while mLocked was true; index 0 is the
	/// next one CloseMessage replays.
	/// </summary>
	private ArrayList mMsgItemQueueArray = new ArrayList();

	// for lock message
	private bool mLocked;
	/// <summary>
	/// Lets a tap on the touch collider fire mLastCloseCallback; OnClick clears it after one send,
	/// so repeated taps before the next CloseMessage or Show reach the owner only once.
	/// </summary>
	private bool mCanFastTouch;	// 마지막 메시지에 빠른 닫기 가능.
	private GameObject mCurrentWindow;

	/// <summary>
	/// Typewriter component of the current talk window, or null for every other window;
	/// CloseMessage uses it to finish the text early.
	/// </summary>
	private PPTypewriterEffect mCurrentPPTypewriterEffect; // talk에서의 texteffect 동작여부때문에...
	/// <summary>
	/// False only while a talk window may still be typing; ClearCurrentWindow resets it to true, so
	/// every non-talk window can be closed on the first CloseMessage call.
	/// </summary>
	private bool mCurrentWindowTextEnd = true;		// talk/position, talk의 경우 ppeffect 동작여부 체크
	
	/// <summary>
	/// Type of the window now on screen, or msgNone after ClearCurrentWindow; OnClick uses it to
	/// decide whether a tap may fire the close callback.
	/// </summary>
	private eMsgType mLastMgsType;
	/// <summary>
	/// Name of the method OnClick sends to the owner; the OK/cancel, market, item, equip, birthday,
	/// battle and ruby windows set it to null.
	/// </summary>
	private string mLastCloseCallback;
	
	/// <summary>
	/// Default local positions used by the ShowSimpleMessage and ShowTalk overloads that take no
	/// position; Awake sets both to the origin.
	/// </summary>
	private Vector3 simpleMessageLocalPosition;
	private Vector3 talkMessageLocalPosition;
	
	// 현재 비교적 큰 Window
	public GameObject GetCurrentWindow()
	{
		// Returns null when no window is open.
		return mCurrentWindow;
	}

	void Awake()
	{
		simpleMessageLocalPosition = new Vector3(0,0,0);
		talkMessageLocalPosition = new Vector3(0,0,0);
		// Starts disabled so taps pass through until the first window is shown.
		touchCollider.enabled = false;
	}
	
	void OnClick()
	{
		// Only the listed types fire on tap; the others, such as OK/cancel dialogs, must be
		// dismissed through their own buttons. The callback is not sent when the window has no
		// close callback.
		if (mLocked && mCanFastTouch)
		{
			switch(mLastMgsType)
			{
			case eMsgType.msgDefaultClose:
			case eMsgType.msgTalkNormal:
			case eMsgType.msgTalkNormalPosition:
			case eMsgType.msgTalkAge:
			case eMsgType.msgStatReport:
			case eMsgType.msgDefaultSimpleClose:
			case eMsgType.msgScheduleInfo:
				if (mLastCloseCallback != null && ownerGameObject != null)
				{
					// Cleared before sending, so even if the owner's handler calls CloseMessage
					// several times, the tap is counted once until mCanFastTouch is set again.
					mCanFastTouch = false; // 한번만 인정(MessageBox 삭제는 버틴 times만큼 반복이 필요해서)
					ownerGameObject.SendMessage(mLastCloseCallback, null, SendMessageOptions.DontRequireReceiver);
				}
				
				break;
			}			
		}
	}

	public void SetOwerGameObject(GameObject go)
	{
		ownerGameObject = go;
	}
	
	/// <summary>
	/// Destroys the current window and resets every per-window field to its idle value. Every Show
	/// method calls it before building a new window, and CloseMessage calls it before replaying the
	/// queue.
	/// </summary>
	void ClearCurrentWindow()
	{
		if (mCurrentWindow)
		{
			// Destroy is deferred by Unity to the end of the frame, but the reference is dropped
			// at once so GetCurrentWindow returns null right away.
			GameObject.Destroy(mCurrentWindow);
			mCurrentWindow = null;
		}
		mLastMgsType = eMsgType.msgNone;
		mLastCloseCallback = null;
		mCurrentWindowTextEnd = true;
		mCurrentPPTypewriterEffect = null;
	}

	/// <summary>
	/// Wraps every occurrence of each word from MainGameData's word list in NGUI colour tags. For
	/// example, a word X becomes "[0000FF]X[-]", which shows it in blue. Used only for talk text.
	/// </summary>
	void ProcessColorWord(ref string text)
	{
		foreach (string word in MainGameData.Instance.wordArray)
		{
			text = text.Replace(word, "[0000FF]" + word + "[-]");
		}
	}

	/// <summary>
	/// Returns false when the call only finished a running typewriter, and true when the window was
	/// actually closed. In the false case the window stays, and the next call closes it, because
	/// mCurrentWindowTextEnd is then true.
	/// </summary>
	public bool CloseMessage()
	{
		// Closes when the window has no typing in progress, or when its typewriter has already
		// reached the end of the text.
		if (mCurrentWindowTextEnd || (mCurrentPPTypewriterEffect != null && mCurrentPPTypewriterEffect.isTextEnd))
		{
			// The lock is cleared before the queued item is replayed, so the Show call below
			// displays it instead of queueing it again.
			mLocked = false;
			ClearCurrentWindow();
			if (mMsgItemQueueArray.Count > 0)
			{
				// Replays the oldest request through its Show method, using the same sMsgItem
				// fields that method stored when queueing.
				sMsgItem item = (sMsgItem)mMsgItemQueueArray[0];
				switch ((eMsgType)item.msgType)
				{
				    // For these types the whole queue, including anything queued behind this item,
				    // is discarded after showing it, and the method returns at once without the
				    // RemoveAt and mCanFastTouch steps below.
				    case eMsgType.msgOkCancelNormal:
					ShowMessage(item.title, item.message, item.iconIndex, item.okCallback, item.cancelCallback);
					mMsgItemQueueArray.Clear();
					return true;
				    case eMsgType.msgOkCancelMarket:
					ShowMessageForMarket(item.title, item.message, item.iconIndex, item.okCallback, item.cancelCallback);
					mMsgItemQueueArray.Clear();
					return true;
				    case eMsgType.msgOkCancelZodiac:
					// Nothing is shown for this type; the queue is emptied and the method returns
					// true.
					mMsgItemQueueArray.Clear(); // 바로 Close해주고, 테이블 state refresh
					return true;
				// These types only break out of the switch: the item is removed from the queue
				// without a window being built, so the lock stays cleared.
				case eMsgType.msgDefaultNormal:
					break;
				case eMsgType.msgDefaultClose:
					ShowMessage(item.message, item.closeCallback);
					break;
				case eMsgType.msgTalkNormal:
					break;
				case eMsgType.msgTalkPosition:
					break;
				case eMsgType.msgTalkNormalPosition:
					// The ShowTalk overloads all queue under msgTalkNormalPosition, so stored
					// position and face index are replayed as given.
					ShowTalk(item.title, item.message, item.faceIndex, item.position, item.closeCallback);
					break;				
				case eMsgType.msgTalkAge:
					// faceIndex carries the age here, because ShowTalkAge stores it in that slot
					// when queueing.
					ShowTalkAge(item.title, item.faceIndex, item.closeCallback);
					break;
				    case eMsgType.msgScheduleInfo:
					// iconIndex holds the schedule index and boolValue the isUp flag, as stored by
					// ShowScheduleInfoWithIndex.
					ShowScheduleInfoWithIndex(item.iconIndex, item.boolValue, item.closeCallback);
					break;
				    case eMsgType.msgOkMarket:
					mMsgItemQueueArray.Clear(); // 바로 Close해주고, 테이블 state refresh
					return true;
				    case eMsgType.msgOkItem:
					ShowMessageForItem(item.title, item.message, item.iconIndex, item.okCallback);
					break;
				    case eMsgType.msgOkEquip:
					ShowMessageForItemEquip(item.boolValue, item.iconIndex, item.okCallback);
					mMsgItemQueueArray.Clear(); // 바로 Close해주고, 테이블 state refresh
					return true;
				    case eMsgType.msgStatReport:
					ShowStatReport(item.title, item.array, item.closeCallback);
					break;
				    case eMsgType.msgDefaultSimpleClose:
					ShowSimpleMessage(item.message, item.position, item.closeCallback);
					break;
				    case eMsgType.msgBuyBirthDayPresent:
					// closeCallback carries buy2Callback here; ShowBuyBirthDayPresent uses the
					// same slot when queueing, so the argument order matches.
					ShowBuyBirthDayPresent(item.message, item.okCallback, item.closeCallback, item.cancelCallback);
					mMsgItemQueueArray.Clear(); // 바로 Close해주고, 테이블 state refresh
					return true;
					case eMsgType.msgBattleStart:
					ShowBattleStart(item.iconIndex,item.faceIndex);
					break;
					case eMsgType.msgUseRuby:
					ShowUseRuby(item.iconIndex, item.closeCallback);
					break;
 				default:
					Debug.Log("CloseMessage default!!");
					break;
				}
				// Removed only after the Show call, which runs unlocked and therefore builds a
				// window rather than adding to the queue again.
				mMsgItemQueueArray.RemoveAt(0);
			}
			else
			{
				// Nothing left to show, so taps are no longer captured.
				touchCollider.enabled = false;
			}
			// Re-armed after every accepted close, so the next window's close callback can fire on
			// a tap.
			mCanFastTouch = true;
		}
		else 
		{
			if (mCurrentPPTypewriterEffect != null)
			{
				// The first call on a typing talk window only completes the text; the flag is set
				// so the next call passes the check above and closes the window.
				mCurrentPPTypewriterEffect.SetTextEnd();
				mCurrentWindowTextEnd = true;
			}
			mCanFastTouch = true;
			return false;
		}
		return true;
	}
	
	#region :: ShowMessage ::
	// 삭제해야되는것 있으면 자동 삭제
	public void ShowMessage(string message, string okCallback, string cancelCallback)
	{
		ShowMessage(string.Empty, message, -1, okCallback, cancelCallback);
	}
	public void ShowMessage(string title, string message, string okCallback, string cancelCallback)
	{
		ShowMessage(title, message, -1, okCallback, cancelCallback);
	}
	public void ShowMessage(string message, int iconIndex, string okCallback, string cancelCallback)
	{
		ShowMessage(string.Empty, message, iconIndex, okCallback, cancelCallback);
	}
	/// <summary>
	/// Generic OK/cancel dialog stored as msgOkCancelNormal. The type is not in OnClick's list and
	/// the close callback stays null, so the dialog closes only through its buttons.
	/// </summary>
	public void ShowMessage(string title, string message, int iconIndex, string okCallback, string cancelCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgOkCancelNormal;
			item.title = title;
			item.message = message;
			item.iconIndex = iconIndex;
			item.okCallback = okCallback;
			item.cancelCallback = cancelCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgOkCancelNormal;
		// No close callback, so a tap on the collider cannot dismiss this dialog.
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/SystemMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();

		// A null cancelCallback gives a single close button bound to okCallback. Otherwise OK and
		// Cancel are bound to their callbacks and the close button is hidden.
		if (cancelCallback == null)
		{			
			smr.buttonOK.SetActiveRecursively(false);
			smr.buttonCancel.SetActiveRecursively(false);			
			smr.buttonClose.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
		}
		else
		{
			smr.buttonOK.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
			smr.buttonCancel.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, cancelCallback);
			smr.buttonClose.SetActiveRecursively(false);
		}
		
		smr.labelTitle.GetComponent<UILabel>().text = title;

		// An iconIndex of -1 hides the icon and uses labelMessage2. Any other value shows the icon
		// named by its two-digit form, so 7 gives "07", with the text in labelMessage1.
		if (iconIndex != -1)
		{
			smr.labelMessage2.SetActiveRecursively(false);
			smr.spriteItemIcon.GetComponent<UISprite>().spriteName = string.Format("{0:d2}", iconIndex);
			smr.spriteItemIcon.GetComponent<UISprite>().MakePixelPerfect();
			smr.labelMessage1.GetComponent<UILabel>().text = message;
		}
		else
		{
			smr.labelMessage1.SetActiveRecursively(false);
			smr.spriteItemIcon.SetActiveRecursively(false);
			smr.labelMessage2.GetComponent<UILabel>().text = message;
		}
		smr.spriteNoti.SetActiveRecursively(false);
	}		
		
	// 삭제해야되는것 있으면 자동 삭제	
	public void ShowMessageForMarket(string message, int iconIndex, string okCallback)
	{
		ShowMessageForMarket(string.Empty, message, iconIndex, okCallback, null);
	}

	public void ShowMessageForMarket(string title, string message, int iconIndex, string okCallback)
	{
		ShowMessageForMarket(title, message, iconIndex, okCallback, null);
	}

	/// <summary>
	/// Same button layout as the OK/cancel dialog, but it always shows an icon and shrinks long
	/// text.
	/// </summary>
	public void ShowMessageForMarket(string title, string message, int iconIndex, string okCallback, string cancelCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgOkCancelMarket;
			item.title = title;
			item.message = message;
			item.iconIndex = iconIndex;
			item.okCallback = okCallback;
			item.cancelCallback = cancelCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgOkCancelMarket;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/SystemMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();

		if (cancelCallback == null)
		{			
			smr.buttonOK.SetActiveRecursively(false);
			smr.buttonCancel.SetActiveRecursively(false);			
			smr.buttonClose.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
		}
		else
		{
			smr.buttonOK.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
			smr.buttonCancel.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, cancelCallback);
			smr.buttonClose.SetActiveRecursively(false);
		}
		
		smr.labelTitle.GetComponent<UILabel>().text = title;

		string iconName;
		// Indexes from 1000000 up use the cash icon set, named by the remainder. For example,
		// 1000003 gives "ui_item_icon_cash_03" and 12 gives "12".
		if (iconIndex >= 1000000) // cash
		{
			iconName = string.Format("ui_item_icon_cash_{0:d2}", iconIndex % 1000000);
		}
		else
		{
			iconName = string.Format("{0:d2}", iconIndex);
		}
		smr.spriteItemIcon.GetComponent<UISprite>().spriteName = iconName;
		smr.spriteItemIcon.GetComponent<UISprite>().MakePixelPerfect();
		
		// Text of 120 characters or more scales labelMessage1 to 80% in x and y so it fits,
		// leaving z unchanged.
		if (message.Length >= 120)	// 5줄
		{
			smr.labelMessage1.GetComponent<UILabel>().transform.localScale = new Vector3(smr.labelMessage1.GetComponent<UILabel>().transform.localScale.x * 0.8f, 
				smr.labelMessage1.GetComponent<UILabel>().transform.localScale.y * 0.8f,
				smr.labelMessage1.GetComponent<UILabel>().transform.localScale.z);
		}
		
		smr.labelMessage1.GetComponent<UILabel>().text = message;
		smr.labelMessage2.SetActiveRecursively(false);
		smr.spriteNoti.SetActiveRecursively(false);
	}	
	
	/// <summary>
	/// Single-button item notice: okCallback is bound to the close button and OK/Cancel are hidden.
	/// Icon naming matches the market dialog.
	/// </summary>
	public void ShowMessageForItem(string title, string message, int iconIndex, string okCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgOkItem;
			item.title = title;
			item.message = message;
			item.iconIndex = iconIndex;
			item.okCallback = okCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgOkItem;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/SystemMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();

		smr.buttonOK.SetActiveRecursively(false);
		smr.buttonCancel.SetActiveRecursively(false);			
		smr.buttonClose.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
		
		smr.labelTitle.GetComponent<UILabel>().text = title;

		string iconName;
		if (iconIndex >= 1000000) // cash
		{
			iconName = string.Format("ui_item_icon_cash_{0:d2}", iconIndex % 1000000);
		}
		else
		{
			iconName = string.Format("{0:d2}", iconIndex);
		}
		smr.spriteItemIcon.GetComponent<UISprite>().spriteName = iconName;
		smr.spriteItemIcon.GetComponent<UISprite>().MakePixelPerfect();
		
		smr.labelMessage1.GetComponent<UILabel>().text = message;
		smr.labelMessage2.SetActiveRecursively(false);
		smr.spriteNoti.SetActiveRecursively(false);
	}

	/// <summary>
	/// Builds the equip/unequip notice for the item at itemIndex in MainGameData.gameItemArray,
	/// showing up to three stat changes. The prefab's close button carries okCallback.
	/// </summary>
	public void ShowMessageForItemEquip(bool isEquip, int itemIndex, string okCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgOkEquip;
			item.boolValue = isEquip;
			item.iconIndex = itemIndex;
			item.okCallback = okCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgOkEquip;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/ItemEquipMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();

		smr.buttonClose.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, okCallback);
		
		string iconName;
		if (itemIndex >= 1000000) // cash
		{
			iconName = string.Format("ui_item_icon_cash_{0:d2}", itemIndex % 1000000);
		}
		else
		{
			iconName = string.Format("{0:d2}", itemIndex);
		}
		smr.spriteItemIcon.GetComponent<UISprite>().spriteName = iconName;
		smr.spriteItemIcon.GetComponent<UISprite>().MakePixelPerfect();

		string message = string.Empty;
		// Index 0 and indexes past the end of the item list skip all text and stat filling,
		// leaving the prefab's labels as they are.
		if ((itemIndex > 0) && (MainGameData.Instance.gameItemArray.Count > itemIndex))
		{
			CGameItem item = (CGameItem)MainGameData.Instance.gameItemArray[itemIndex];
			if (isEquip)
			{
				// Sub-type 1 is checked before item type, so it wins over the type 4 and type 1
				// wordings.
				if (item.itemSubType == 1)
				{
					// PPJOSA receives the item name with the object particle so the localized
					// sentence can be built around it.
					message = string.Format(PPUtil.NSLocalizedString("{0} 방에 풀어놓으셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else if (item.itemType == 4) // room
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 장식하셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else if (item.itemType == 1) // costume
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 입으셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 설치했습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
			}
			else
			{
				if (item.itemSubType == 1)
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 방에서 내보내셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else if (item.itemType == 4) // room
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 치우셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else if (item.itemType == 1) // costume
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 벗으셨습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
				else
				{
					message = string.Format(PPUtil.NSLocalizedString("{0} 해제했습니다.",string.Empty), PPUtil.PPJOSA(item.itemName,"을"));
				}
			}
			smr.labelMessage1.GetComponent<UILabel>().text = message;
			
			// Walks up to three ability slots in order: ability 0, ability 1, then the special
			// ability, which is loaded at the end of pass 1. A type of -1 marks an empty slot and
			// is skipped.
			int type = item.itemAbilityType0;
			int value = item.itemAbilityValue0;
			int index = 0;
			// With isEquip false the loop stops after two passes, so the special ability is read
			// and shown only when equipping.
			int count = isEquip ? 3 : 2; // 스페셜은 isEquip이 false일 경우에만 노출 시킨다.
			for (int i = 0; i < count; i++)
			{
				if (type != -1)
				{
					string statName;
					// The third pass wraps the stat name in the localized monthly wording.
					if (i == 2)
					{
						statName = string.Format(PPUtil.NSLocalizedString("매달 {0}",string.Empty), PPUtil.GetStatName((eStat)type));
					}
					else
					{
						statName = PPUtil.GetStatName((eStat)type);
					}
					// index grows only for slots that are shown, so filled labels stay packed from
					// the first label slot with no gaps.
					smr.labelStatName[index].GetComponent<UILabel>().text = statName;
					if (! isEquip)
					{
						// Unequipping reverses each change. For example, an ability value of 3 is
						// shown as -3.
						value *= -1;
					}
					string valueColor;
					if (value > 0)
					{
						// Type 0 inverts the colours: a gain is red and a loss is green, while for
						// every other type a gain is green.
						if (type != 0) // tired
						{
							valueColor = PPUtil.GetUILabelColorString(Color.green);
						}
						else
						{
							valueColor = PPUtil.GetUILabelColorString(Color.red);
						}
					}
					else
					{
						if (type != 0) // tired
						{
							valueColor = PPUtil.GetUILabelColorString(Color.red);
						}
						else
						{
							valueColor = PPUtil.GetUILabelColorString(Color.green);
						}						
					}
					// The "+#;-#" format adds an explicit sign, so 3 becomes "+3" and -3 becomes
					// "-3".
					string statValue = valueColor + value.ToString("+#;-#") + PPUtil.GetUILabelColorCloseString();
					smr.labelStatValue[index].GetComponent<UILabel>().text = statValue;
					index++;
				}	
				if (i == 0)
				{
					type = item.itemAbilityType1;
					value = item.itemAbilityValue1;
				}
				else if (i == 1)
				{
					type = item.itemSAbilityType0;
					value = item.itemSAbilityValue0;
				}
			}			
		}
	}

	#endregion
	
	#region :: ShowMessage ::

	/// <summary>
	/// Buttonless centred notice; with msgDefaultClose in OnClick's list, a tap on the collider
	/// sends closeCallback to the owner.
	/// </summary>
	public void ShowMessage(string message, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgDefaultClose;
			item.message = message;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgDefaultClose;
		mLastCloseCallback = closeCallback;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/SystemMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		
		smr.buttonOK.SetActiveRecursively(false);
		smr.buttonCancel.SetActiveRecursively(false);
		smr.buttonClose.SetActiveRecursively(false);
		smr.spriteItemIcon.SetActiveRecursively(false);
		smr.labelTitle.GetComponent<UILabel>().text = string.Empty;
		smr.labelMessage1.SetActiveRecursively(false);
		
		// centering
		smr.labelMessage2.GetComponent<UILabel>().text = message;
		// A centre pivot with x set to 0 centres the text horizontally while keeping the prefab's
		// y and z.
		smr.labelMessage2.GetComponent<UILabel>().pivot = UIWidget.Pivot.Center;
		smr.labelMessage2.transform.localPosition = new Vector3(0, smr.labelMessage2.transform.localPosition.y, smr.labelMessage2.transform.localPosition.z);
		mCanFastTouch = true;
	}
	
	public void ShowSimpleMessage(string message)
	{
		ShowSimpleMessage(message, null);
	}
	
	public void ShowSimpleMessage(string message, string closeCallback)
	{
		ShowSimpleMessage(message, simpleMessageLocalPosition, closeCallback);
	}

	/// <summary>
	/// Small notice placed at the given local position. The collider is enabled only when there is
	/// a callback to fire, and the notification sprite is hidden otherwise.
	/// </summary>
	public void ShowSimpleMessage(string message, Vector3 position, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgDefaultSimpleClose;
			item.message = message;
			item.position = position;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgDefaultSimpleClose;
		mLastCloseCallback = closeCallback;
		// With a null callback the collider keeps its previous state, and OnClick would have no
		// callback to send.
		if (closeCallback != null)
		{
			touchCollider.enabled = true;
		}

		GameObject prefab = Resources.Load("System/SimpleSystemMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, position, prefab.transform.localScale);
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		smr.labelMessage1.GetComponent<UILabel>().text = message;
		if (closeCallback == null)
		{
			smr.spriteNoti.SetActiveRecursively(false);
		}
		mCanFastTouch = true;
	}

	public void ShowTalk(string title, string message, int faceIndex, string closeCallback)
	{
		ShowTalk(title, message, faceIndex, talkMessageLocalPosition, closeCallback);
	}
	
	public void ShowTalk(string title, string message, int faceIndex)
	{
		ShowTalk(title, message, faceIndex, talkMessageLocalPosition, null);
	}
	
	public void ShowTalk(string title, string message, int faceIndex, Vector3 position)
	{
		ShowTalk(title, message, faceIndex, position, null);
	}
	
	public void ShowTalk(string title, string message, string closeCallback)
	{
		ShowTalk(title, message, -1, talkMessageLocalPosition, closeCallback);
	}
	
	public void ShowTalk(string title, string message, Vector3 position, string closeCallback)
	{
		ShowTalk(title, message, -1, position, closeCallback);
	}
	
	/// <summary>
	/// Typed talk window; the full overload that the shorter ones forward to, using
	/// talkMessageLocalPosition or -1 for the face where not given.
	/// </summary>
	public void ShowTalk(string title, string message, int faceIndex, Vector3 position, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgTalkNormalPosition;
			item.title = title;
			item.message = message;
			item.faceIndex = faceIndex;
			item.position = position;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;			
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgTalkNormalPosition;
		// The collider follows the callback: enabled only when there is one to fire. Both branches
		// record the callback.
		if (closeCallback == null)
		{
			mLastCloseCallback = closeCallback;
			touchCollider.enabled = false;
		}
		else
		{
			mLastCloseCallback = closeCallback;
			touchCollider.enabled = true;
		}		
		// Marks the window as still typing so the first CloseMessage call finishes the text
		// instead of closing.
		mCurrentWindowTextEnd = false;
		ProcessColorWord(ref message);
		
		GameObject prefab = Resources.Load("System/TalkMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, position, prefab.transform.localScale);
		prefab = null;
		
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		// -2 also hides the background. Being negative, it falls into the no-face layout below as
		// well.
		if (faceIndex == -2) // no bg
		{
			smr.spriteBG.SetActiveRecursively(false);
		}
		
		smr.labelTitle.GetComponent<UILabel>().text = title;
		// A negative faceIndex hides the portrait, moves the title to x = -230 and types into
		// labelMessage2. Otherwise the portrait uses the two-digit face name and the text types
		// into labelMessage1.
		if (faceIndex < 0)
		{
			smr.spriteNPC.SetActiveRecursively(false);
			smr.labelTitle.transform.localPosition = new Vector3(-230, smr.labelTitle.transform.localPosition.y, smr.labelTitle.transform.localPosition.z);
			smr.labelMessage1.SetActiveRecursively(false);
			mCurrentPPTypewriterEffect = smr.labelMessage2.GetComponent<PPTypewriterEffect>();
			mCurrentPPTypewriterEffect.SetText(message);
		}
		else
		{
			smr.spriteNPC.GetComponent<UISprite>().spriteName = string.Format("{0:d2}", faceIndex);
			smr.spriteNPC.GetComponent<UISprite>().MakePixelPerfect();
			mCurrentPPTypewriterEffect = smr.labelMessage1.GetComponent<PPTypewriterEffect>();
			smr.labelMessage2.SetActiveRecursively(false);
			mCurrentPPTypewriterEffect.SetText(message);
		}
		mCanFastTouch = true;
	}
	#endregion
	
	#region :: Show Talk ::
	/// <summary>
	/// Age-up window; when queued, the age is stored in faceIndex and the actor name in title.
	/// </summary>
	public void ShowTalkAge(string actorName, int age, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgTalkAge;
			item.title = actorName;
			item.faceIndex = age;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgTalkAge;
		mLastCloseCallback = closeCallback;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/AgeUpMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;

		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();

		smr.labelActorAgeNumber.GetComponent<UILabel>().text = age.ToString();			
		smr.labelActorName.GetComponent<UILabel>().text = actorName;
		// The age replaces the {0} placeholder in the localized sentence.
		smr.labelMessage1.GetComponent<UILabel>().text = string.Format(PPUtil.NSLocalizedString("{0}세가 되었습니다.",@"나이를 먹다"), age);
		mCanFastTouch = true;
	}

	/// <summary>
	/// Schedule notice filled from PPSchedule.GetScheduleInfo for the current actor. isUp plays the
	/// level-up sound and keeps the grade-up sprite visible.
	/// </summary>
	public void ShowScheduleInfoWithIndex(int scheduleIndex, bool isUp, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgScheduleInfo;
			item.iconIndex = scheduleIndex;
			item.boolValue = isUp;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgScheduleInfo;
		mLastCloseCallback = closeCallback;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/ScheduleInfoMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;
		
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		
		string title = string.Empty, memo = string.Empty;
		int iconIndex = 0, difficulty = 0, increaseValue = 0, grade = 0;
		PPSchedule.GetScheduleInfo(MainGameData.Instance.actor, 
		                           (eSchedule)scheduleIndex, ref title,ref memo, ref iconIndex, 
		                           ref grade,
		                           ref difficulty, ref increaseValue,
		                           isUp);
		smr.spriteScheduleIcon.GetComponent<UISprite>().spriteName = string.Format("{0:d2}", iconIndex);
		// A title with a parenthesised part is split around it. For example, "Cook(B)" shows
		// "Cook" as the title and the grade prefix followed by "B" in labelMessage1. Without
		// parentheses the grade text is emptied and the grade icon disabled.
		smr.labelTitle.GetComponent<UILabel>().text = title.Split('(')[0];
		if (title.Split('(').Length > 1)
		{
			smr.labelMessage1.GetComponent<UILabel>().text = PPUtil.NSLocalizedString("등급:",string.Empty) + title.Split('(')[1].Split(')')[0];
			smr.spriteScheduleGradeIcon.GetComponent<UISprite>().spriteName = string.Format("ui_schedule_item_grade_{0:d2}", grade);
		}
		else
		{
			smr.labelMessage1.GetComponent<UILabel>().text = string.Empty;			
			smr.spriteScheduleGradeIcon.GetComponent<UISprite>().enabled = false;
		}
		if (isUp)
		{
			PPSoundPlayer.Instance.PlaySound(ePPSoundType.LevelUp);
		}
		else
		{
			smr.spriteScheduleGradeUp.SetActiveRecursively(false);
		}
		mCanFastTouch = true;
	}
	#endregion
	
	/// <summary>
	/// Bar chart of stat changes. array needs at least 20 entries: indexes 0 to 18 are stats drawn
	/// as gauges when non-zero, and index 19 is gold, shown as text.
	/// </summary>
	public void ShowStatReport(string title, ArrayList array, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgStatReport;
			item.title = title;
			item.closeCallback = closeCallback;
			item.array = array;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgStatReport;
		mLastCloseCallback = closeCallback;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/StatReportMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;
		
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		smr.labelTitle.GetComponent<UILabel>().text = title;

		// The first pass counts the non-zero stats and finds the largest gain; the scale and
		// layout below depend on both.
		int cnt = 0;
		int max = 0, min = 0;
		// 유도값 20개 (20번 == Gold)
		for (int i = 0; i < 19; i++)
		{
			int value = Convert.ToInt32(array[i]);
			if (value != 0)
			{
				cnt++;
				if (value > 0)
				{
					if (value > max)
					{
						max = value;
					}							  
				}
				else
				{
					if (value < min)
						min = value;
				}
			}
		}
		// Pads the largest gain to a multiple of 5 at least 10 above it, and makes the range
		// symmetric. For example, a largest gain of 12 gives 12 / 5 = 2.4, truncated to 2, plus 2
		// gives 4, times 5 gives 20; min is -20, for a total span of 40.
		max = (int)(max / 5f) + 2;
		max *= 5;
		min = max * -1;
		Transform gauge = smr.gaugeStat.transform;
		float gaugeHeight = 0;
		// One bar keeps the template's position and a spacing of 0.
		if (cnt == 1)
		{
			// center
		}
		else if (cnt >= 2 && cnt <= 5)
		{
			// For 2 to 5 bars, spacing is 640 / (cnt + 3). For example, with 3 bars the spacing is
			// 640 / 6 = 106.7 and the first bar sits at 213.3 - 320 = -106.7.
			gauge.localPosition = new Vector3(640 / ((float)(cnt + 3)) * 2 - 320, gauge.localPosition.y, gauge.localPosition.z);
			gaugeHeight = 640 / ((float)(cnt + 3));
		}
		else
		{
			// From 6 bars up, they start at -250 and share 480 units. For example, 7 bars are
			// spaced 480 / 6 = 80 apart. A count of 0 also lands here, but no bar is made.
			gauge.localPosition = new Vector3(-250, gauge.localPosition.y, gauge.localPosition.z);
			gaugeHeight = 480 / ((float)(cnt - 1));
		}

		int cnt2 = 0;
		// 유도값 20개 (20번 == Gold)
		for (int i = 0; i < 19; i++)
		{
			int value = Convert.ToInt32(array[i]);
			if (value != 0)
			{
				cnt2++;
				// Each gauge is shifted by |min| so negative values fit a range starting at zero.
				// With min = -20, a value of -5 is drawn as 15 of 40. Start delays grow by 0.1 per
				// bar so they animate in turn.
				GameObject gaugeBar = PPGauge.MakeStatGauge(PPUtil.GetStatName(i), Color.white, false, max + Mathf.Abs(min), value + Mathf.Abs(min), 0, 0, true, 0.1f * cnt2, Mathf.Abs(min), 0, value, 0.1f * cnt2, MainGameData.Instance.aniSpeed * 1.0f);
				gaugeBar.transform.parent = mCurrentWindow.transform;
				gaugeBar.transform.localPosition = gauge.localPosition;
				gaugeBar.transform.localScale = gauge.localScale;
				// The template transform serves as a cursor, advanced by the spacing after each
				// bar; it is hidden once all bars are placed.
				gauge.localPosition = new Vector3(gauge.localPosition.x + gaugeHeight, gauge.localPosition.y, gauge.localPosition.z);
			}
		}
		smr.gaugeStat.SetActiveRecursively(false);
		int gold = Convert.ToInt32(array[19]);
		// Positive gold gets an explicit "+". Negative values keep their own sign, and zero is
		// shown as "0".
		smr.labelGold.GetComponent<UILabel>().text = (gold > 0 ? "+" : string.Empty) + gold;	
		mCanFastTouch = true;
	}
	
	/// <summary>
	/// Gift purchase window: the prefab's OK and close buttons are swapped for item icon buttons
	/// showing the items at indexes 59 and 60, bound to buy1Callback and buy2Callback. Cancel keeps
	/// cancelCallback.
	/// </summary>
	public void ShowBuyBirthDayPresent(string message, string buy1Callback, string buy2Callback, string cancelCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgBuyBirthDayPresent;
			item.message = message;
			item.okCallback = buy1Callback;
			item.closeCallback = buy2Callback;
			item.cancelCallback = cancelCallback;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgBuyBirthDayPresent;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/BuyBirthdayPresentMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;
		
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		smr.labelMessage1.GetComponent<UILabel>().text = message;

		GameObject itemIconButtonBox = Resources.Load("Item/ItemIconButtonBox") as GameObject;
		
		CGameItem item1 = (CGameItem)MainGameData.Instance.gameItemArray[59];
		GameObject buttonOk = smr.buttonOK;
		// The reference in SystemMessageRef is replaced by the new icon button, which takes the
		// old button's position and scale; the old one is only deactivated.
		smr.buttonOK = PPUtil.AddPrefabsObject(itemIconButtonBox, mCurrentWindow.transform, buttonOk.transform.localPosition, buttonOk.transform.localScale);
		smr.buttonOK.GetComponent<ItemIconBoxControl>().Init(item1, 1, Color.white, false, true);
		buttonOk.SetActiveRecursively(false);
		smr.buttonOK.GetComponent<ItemButtonControl>().SetButtonInfo(ownerGameObject, buy1Callback);

		CGameItem item2 = (CGameItem)MainGameData.Instance.gameItemArray[60];
		GameObject buttonClose = smr.buttonClose;
		smr.buttonClose = PPUtil.AddPrefabsObject(itemIconButtonBox, mCurrentWindow.transform, buttonClose.transform.localPosition, buttonClose.transform.localScale);
		smr.buttonClose.GetComponent<ItemIconBoxControl>().Init(item2, 1, Color.white, false, true);
		buttonClose.SetActiveRecursively(false);
		smr.buttonClose.GetComponent<ItemButtonControl>().SetButtonInfo(ownerGameObject, buy2Callback);
		
		smr.buttonCancel.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, cancelCallback);
		
		itemIconButtonBox = null;
	}
	
	/// <summary>
	/// Battle intro window. Type and round travel in iconIndex and faceIndex when queued, and there
	/// are no callbacks. The window's own control receives this manager through Init.
	/// </summary>
	public void ShowBattleStart(int type, int round)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgBattleStart;
			item.iconIndex = type;
			item.faceIndex = round;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgBattleStart;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/BattleStartMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;
		
		mCurrentWindow.GetComponent<BattleStartMessageControl>().Init(this,type,round);
	
	}

	/// <summary>
	/// Ruby use notice showing the spent count. The close button fires closeCallback, while taps on
	/// the collider fire nothing, because mLastCloseCallback stays null.
	/// </summary>
	public void ShowUseRuby(int iUseRubyCount, string closeCallback)
	{
		if (mLocked)
		{
			sMsgItem item;
			item = new sMsgItem();
			item.msgType = (int)eMsgType.msgUseRuby;
			item.iconIndex = iUseRubyCount;
			item.closeCallback = closeCallback;
			mMsgItemQueueArray.Add(item);
			return;
		}
		mLocked = true;
		ClearCurrentWindow();
		mLastMgsType = eMsgType.msgUseRuby;
		mLastCloseCallback = null;
		touchCollider.enabled = true;
		
		GameObject prefab = Resources.Load("System/UseRubyMessage") as GameObject;
		mCurrentWindow = PPUtil.AddPrefabsObject(prefab, transform, prefab.transform.localPosition, prefab.transform.localScale);
		prefab = null;
		
		SystemMessageRef smr = mCurrentWindow.GetComponent<SystemMessageRef>();
		smr.labelMessage1.GetComponent<UILabel>().text = PPUtil.NSLocalizedString("고귀한 루비가 사용되었습니다.", string.Empty);
		smr.labelMessage2.GetComponent<UILabel>().text = string.Format("- {0}",iUseRubyCount);
		smr.buttonClose.GetComponent<ButtonControl>().SetButtonInfo(ownerGameObject, closeCallback);
	}
}
