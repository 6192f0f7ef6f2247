/*
 * Partial scene class that runs story events by stacking full-screen UI layers, with scene changes
 * and stat rewards run from message callbacks. Each layer object is kept in g_goEventImages at the
 * slot given by its eEventLayer value, so Add, Remove and Reset all work through that shared
 * array. Most callbacks go on only when SLMgr.CloseMessage() returns true. Timed sequences are
 * chained through iTween and TweenColor, and iTween completion calls reach the next step by method
 * name on this gameObject.
 */
using System;
using UnityEngine;

public partial class DefaultScene : MonoBehaviour
{
		private void CloseRivalFightCallback ()
		{
				// Nothing happens while CloseMessage() returns false. Otherwise the battle setup
				// is written to MainGameData before the scene load, so BattleScene can read it.
				// The rival path writes battleSceneType 2, while FestivalOkCallback writes 0.
				if (SLMgr.CloseMessage ()) {
						ForceStop ();
						MainGameData.Instance.battleType = lastRivalBattleType;
						MainGameData.Instance.battleSceneType = 2;
						Application.LoadLevel ("BattleScene");
				}
		}

		private void RivalTalkCompleteCallback ()
		{
				if (!SLMgr.CloseMessage ()) {
						return;
				}

				// -999 is passed as the stress argument. What it does to the stat depends on
				// SetAbility, whose code is not in this file.
				actor.SetAbility (eStat.aStress, -999);

				// The achievement is sent only when each of the four rival meeting events has a
				// count above zero. It is sent on every completed rival talk that meets this test,
				// not just the first.
				if (   actor.GetEventCount (eEventType.MeetMartialRival)   > 0
				    && actor.GetEventCount (eEventType.MeetCookingRival)   > 0
				    && actor.GetEventCount (eEventType.MeetArtsRival)   > 0
				    && actor.GetEventCount (eEventType.MeetDanceRival)   > 0) {
						MainGameData.Instance.pmangPlus.updateArchievement(4014L);			

				}

		
				// Indices 0 to 3 each give one assessment stat a value of 10. Any other index
				// changes no stat, but CheckNewWork still runs.
				switch (lastMeetRivalIndex) {
				
				case 0 :
						actor.SetAbility (eStat.aMartialArtsAssessment, 10);
						break;
				
				case 1 :
						actor.SetAbility (eStat.aHouseworkAssessment, 10);
						break;
				
				case 2 :
						actor.SetAbility (eStat.aSocialityAssessment, 10);
						break;
				
				case 3 :
						actor.SetAbility (eStat.aArtsAssessment, 10);
						break;
				}
		
				CheckNewWork ();

				return;
		}

		private void FestivalOkCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						ForceStop ();
						MainGameData.Instance.battleSceneType = 0;
						Application.LoadLevel ("BattleScene");
				}
		}

		/// <summary>
		/// When the festival is declined, control goes to CheckMission and no scene change happens.
		/// </summary>
		private void FestivalCancelCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						CheckMission ();
				}
		}

		/// <summary>
		/// Unlike the callbacks around it, this does not check CloseMessage, so it loads the
		/// festival scene at once.
		/// </summary>
		private void GoFestivalFromScheduleScene ()
		{
				ForceStop ();
				Application.LoadLevel ("BattleFestivalScene");
		}

		/// <summary>
		/// The prefab is loaded from Resources under Default/UI_Default/ and parented to
		/// panelEvent. Its layer value sets both the z offset and the UITexture depth, so higher
		/// layers draw in front. For example, a layer whose value is 3 gets z = -3 and depth 3. The
		/// new object is written into its slot without touching what was there, which is why
		/// ShowEventImage removes the old one first.
		/// </summary>
		private GameObject AddEventLayer (string prefabName, eEventLayer eventLayer)
		{
				GameObject go = PPUtil.AddPrefabsObject (Resources.Load ("Default/UI_Default/" + prefabName) as GameObject, panelEvent.transform);
				go.transform.localPosition = new Vector3 (0, 0, -1.0f * (int)eventLayer);
				go.GetComponent<UITexture> ().depth = (int)eventLayer;
				g_goEventImages [(int)eventLayer] = go;
				return go;
		}

		private void RemoveEventLayer (eEventLayer eventLayer)
		{
				GameObject go = g_goEventImages [(int)eventLayer];

				// An empty slot is skipped, so removing the same layer twice is harmless. The slot
				// is set back to null so that later null checks see it as free.
				if (go != null) {
						go.SetActiveRecursively (false);
						UnityEngine.Object.Destroy (go);
						g_goEventImages [(int)eventLayer] = null;

						PPUtil.TryMemoryClear ();
				}
		}

		private void ResetEventLayer ()
		{
				// Each slot from 0 up to, but not including, _End is cleared. TryMemoryClear runs
				// once after the loop, not once per object as in RemoveEventLayer.
				for (int i=0; i<(int)eEventLayer._End; i++) {
						GameObject go = g_goEventImages [i];
		
						if (go != null) {
								go.SetActiveRecursively (false);
								UnityEngine.Object.Destroy (go);
								g_goEventImages [i] = null;
						}
				}

				PPUtil.TryMemoryClear ();
		}

		private void ShowBlackImage ()
		{
				AddEventLayer ("ui_default_black", eEventLayer.BG1);
		}

		/// <summary>
		/// White sits on BG1 and two copies of the vortex sit above it, scaled to 1.2 and 0.8. A
		/// black BG2 fades from opaque to clear over 1.5 seconds to reveal them.
		/// </summary>
		private void ShowVortex ()
		{

				AddEventLayer ("ui_default_white", eEventLayer.BG1);
		
				GameObject go1 = AddEventLayer ("ui_default_vortex", eEventLayer.Vortex1);
				GameObject go2 = AddEventLayer ("ui_default_vortex", eEventLayer.Vortex2);
				
				go1.transform.localScale = new Vector3 (go1.transform.localScale.x * 1.2f, go1.transform.localScale.y * 1.2f, 1.0f);
				go2.transform.localScale = new Vector3 (go2.transform.localScale.x * 0.8f, go2.transform.localScale.y * 0.8f, 1.0f);
				
				GameObject go3 = AddEventLayer ("ui_default_black", eEventLayer.BG2);
				
				TweenColor tc = TweenColor.Begin (go3, 1.5f, new Color (1.0f, 1.0f, 1.0f, 0.0f));
				tc.from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				
				// These rotations add -36000 and -18000 degrees over 3600 seconds. That is 10 and
				// 5 degrees per second, so the two vortexes turn at different speeds.
				iTween.RotateAdd (go1, iTween.Hash ("z", -36000f, "time", 3600.0f));
				iTween.RotateAdd (go2, iTween.Hash ("z", -18000f, "time", 3600.0f));
		}

		private void HideEventBGImage ()
		{
				// If the White slot holds an object, that object is faded out. If the slot is
				// empty, a new black BG2 is added and faded from opaque to clear over 1.5 seconds.
				GameObject go = g_goEventImages [(int)eEventLayer.White];
				
				if (go == null) {
						go = AddEventLayer ("ui_default_black", eEventLayer.BG2);
				}
				
				TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 1.0f, 1.0f, 0.0f));
				tc.from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}

		private void HideEventBGImageCallback ()
		{
				if (!SLMgr.CloseMessage ()) {
						return;
				}

				HideEventBGImage ();
		}

		private void CloseEventBGImage ()
		{
				RemoveEventLayer (eEventLayer.BG1);
				RemoveEventLayer (eEventLayer.BG2);
		}

		private void ShowEventImage (string fileName)
		{		
				// The old image is destroyed before the new one is added, so the EventImage slot
				// never loses track of a live object.
				if (g_goEventImages [(int)eEventLayer.EventImage] != null) {
						RemoveEventLayer (eEventLayer.EventImage);
				}
		
				GameObject go = AddEventLayer (fileName, eEventLayer.EventImage);
		
				TweenColor.Begin (go, 0.5f, new Color (1.0f, 1.0f, 1.0f, 1.0f)).from = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		}

		private void ShowEventImageWithWhiteFadeOut (string fileName)
		{		
				if (g_goEventImages [(int)eEventLayer.EventImage] != null) {
						RemoveEventLayer (eEventLayer.EventImage);
				}
		
				GameObject go = AddEventLayer (fileName, eEventLayer.EventImage);
		
				// The new image fades in over 0.5 seconds while any White layer fades out over the
				// same time, giving a cross-fade.
				TweenColor.Begin (go, 0.5f, new Color (1.0f, 1.0f, 1.0f, 1.0f)).from = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		
				// White
				GameObject goWhite = g_goEventImages [(int)eEventLayer.White];
				if (goWhite != null) {
						TweenColor.Begin (goWhite, 0.5f, new Color (1.0f, 1.0f, 1.0f, 0.0f)).from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				}
		}

		private void HideEventImage ()
		{
				GameObject go = g_goEventImages [(int)eEventLayer.EventImage];
		
				// Unity's bool conversion treats a destroyed object as false, as well as null. The
				// image is only faded to clear here and stays in its slot until CloseEventImage
				// removes it.
				if (go) {
						TweenColor.Begin (go, 0.5f, new Color (1.0f, 1.0f, 1.0f, 0.0f)).from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				}
		}

		private void CloseEventImage ()
		{
				RemoveEventLayer (eEventLayer.EventImage);
		}

		private void ShowEventWhiteFadeInCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						RemoveEventLayer (eEventLayer.BG2);
						
						GameObject go = AddEventLayer ("ui_default_white", eEventLayer.BG2);
						
						TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 1.0f, 1.0f, 1.0f));
						
						tc.from = new Color (1.0f, 1.0f, 1.0f, 0.0f);
						
				}
		}

		private void ShowEventRedFadeInCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						RemoveEventLayer (eEventLayer.BG2);
						GameObject go = AddEventLayer ("ui_default_white", eEventLayer.BG2);
						// The texture is tinted red before the tween, and the tween keeps red
						// while moving alpha from 0 to 1 over 1.5 seconds.
						go.GetComponent<UITexture> ().color = Color.red;
						TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 0.0f, 0.0f, 1.0f));
						
						tc.from = new Color (1.0f, 0.0f, 0.0f, 0.0f);
				}
		}

		private void ShowEventWhiteFadeOutCallback ()
		{
		
				if (SLMgr.CloseMessage ()) {		
						GameObject go = g_goEventImages [(int)eEventLayer.White];
						
						if (go != null) {
								TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 1.0f, 1.0f, 0.0f));
								
								tc.from = new Color (1.0f, 1.0f, 1.0f, 1.0f);
						}
				}
		}

		/// <summary>
		/// A type of 0 leads to the time warp completion chain, and any other value leads to the
		/// rollback chain. Both vortexes move to local y -120 and double in scale over 3 seconds.
		/// </summary>
		private void TimeWarpOkCallback (int type)
		{
				if (SLMgr.CloseMessage ()) {
						TouchDisable ();
						ShowVortex ();
		
						float time = 3.0f;
		
			
						// Vortex1
						GameObject goVortex1 = g_goEventImages [(int)eEventLayer.Vortex1];
			
						iTween.MoveTo (goVortex1, iTween.Hash (
								"y", -120,
								"time", time, 
								"islocal", true));
			
						iTween.ScaleTo (goVortex1, iTween.Hash (
								"scale", new Vector3 (goVortex1.transform.localScale.x * 2.0f, goVortex1.transform.localScale.y * 2.0f, 1.0f), 
								"time", time));
			
						// Vortex2
						GameObject goVortex2 = g_goEventImages [(int)eEventLayer.Vortex2];
			
						iTween.MoveTo (goVortex2, iTween.Hash (
								"y", -120,
								"time", time, 
								"islocal", true));
			
						iTween.ScaleTo (goVortex2, iTween.Hash (
								"scale", new Vector3 (goVortex2.transform.localScale.x * 2.0f, goVortex2.transform.localScale.y * 2.0f, 1.0f), 
								"time", time));

						// BG2
						GameObject goBlack = AddEventLayer ("ui_default_black", eEventLayer.BG2);
						// This black layer is made invisible. Its ScaleTo below is given only a
						// delay and a completion callback, so it serves as a 3-second timer that
						// starts the next step.
						goBlack.GetComponent<UITexture> ().color = Color.clear;

						// The oncomplete values are method names called through iTween by message,
						// so renaming these methods breaks the chain silently.
						if (type == 0) {
								iTween.ScaleTo (goBlack, iTween.Hash (
								"delay", time, 
								"oncompletetarget", gameObject,
								"oncomplete", "TimeWarpOkCompleteCallback1"));
						} else {
								iTween.ScaleTo (goBlack, iTween.Hash (
								"delay", time, 
								"oncompletetarget", gameObject,
								"oncomplete", "TimerollbackOkCompleteCallback1"));
						}
				}
		}

		private void TimeWarpOkCompleteCallback1 ()
		{
				// The White slot's object fades from clear to opaque over 1.5 seconds. Then, after
				// a 2-second delay timer, TimeWarpOkCompleteCallback runs. The rollback version
				// below does the same but ends in TimerollbackOkCompleteCallback.
				GameObject go = g_goEventImages [(int)eEventLayer.White];
				
				TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 1.0f, 1.0f, 1.0f));
				
				tc.from = new Color (1.0f, 1.0f, 1.0f, 0.0f);
				
				iTween.ScaleTo (go, iTween.Hash (
							"delay", 2.0f, 
							"oncompletetarget", gameObject,
							"oncomplete", "TimeWarpOkCompleteCallback"));
		}

		private void TimerollbackOkCompleteCallback1 ()
		{
				GameObject go = g_goEventImages [(int)eEventLayer.White];
				
				TweenColor tc = TweenColor.Begin (go, 1.5f, new Color (1.0f, 1.0f, 1.0f, 1.0f));
				
				tc.from = new Color (1.0f, 1.0f, 1.0f, 0.0f);
				
				iTween.ScaleTo (go, iTween.Hash (
							"delay", 2.0f, 
							"oncompletetarget", gameObject,
							"oncomplete", "TimerollbackOkCompleteCallback"));
		}

		private void TimeWarpOkCompleteCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						ResetEventLayer ();

						// The day is set before Save and before the animation type is read again,
						// so the saved game and the actor's look both reflect the new day.
						actor.gameDay = 1826;

						game.Save ();
		
						game.currentActorAniType = actor.GetActorAniType (actor.GetAge ());
						currentActorAniType = game.currentActorAniType;

						ForceStop ();			
			
						DoIdle ();
			
						CheckEnding ();

				}
		}

		private void TimerollbackOkCompleteCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						ResetEventLayer ();
			
						int year = 0, month = 0, day = 0;

						PPUtil.GetCurrentDate (ref year, ref month, ref day);

						game.marketSale = 1.0f;						
						// The day becomes the first day of the current year. For example, year 3
						// gives 365 × 2 + 1 = 731. The expiry is set to the following year, so
						// year 3 gives 4.
						actor.gameDay = 365 * (year-1) + 1; 
						actor.timeRollbackExpireYear = year + 1;
						actor.timeRollbackCount ++;

						game.Save ();

						game.currentActorAniType = actor.GetActorAniType (actor.GetAge ());
						currentActorAniType = game.currentActorAniType;
			
						ForceStop ();
			
						DoIdle ();
			
						CheckEnding ();
			
				}
		}

		private void TimeWarpCancelCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						HideEventBGImage ();
						
						// The two talks are queued in order. Only the second one names
						// TimeWarpCancelCompleteCallback, so the layers are cleared after the
						// player reads both.
						SLMgr.ShowTalk (string.Empty, PPUtil.NSLocalizedString ("시간의 모래바퀴가 시공간속으로 빨려들어가버렸습니다.", string.Empty), "CloseCallback");
						SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("불안정한 상태를 견디지 못하고 시간의 모래바퀴가 사라져버렸습니다.", "집사"), (int)eActorType.Normal, "TimeWarpCancelCompleteCallback");
				}
		}

		private void TimeWarpCancelCompleteCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						ResetEventLayer ();
						// DontRequireReceiver keeps SendMessage from raising an error when no
						// component handles MonthReportCallback.
						gameObject.SendMessage ("MonthReportCallback", SendMessageOptions.DontRequireReceiver);
				}
		}

		private void UseTimewarp ()
		{
				// TimeWarpOkCallback checks CloseMessage itself, so these wrappers only pick the
				// type, 0 for warp and 1 for rollback.
				TimeWarpOkCallback (0);
		}
		
		private void UseTimerollback ()
		{
				TimeWarpOkCallback (1);
		}

		private void ShowEventImageCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						// The d2 format pads the index to at least two digits. Index 7 loads
						// ui_default_07, and index 123 loads ui_default_123.
						ShowEventImage (string.Format ("ui_default_{0:d2}", s_eventImageIndex));
				}
		}

		private void ShowEventImageCallback2 ()
		{
				if (SLMgr.CloseMessage ()) {
						ShowEventImage (string.Format ("ui_default_{0:d2}", s_eventImageIndex2));
				}
		}

		private void HideEventImageCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						HideEventImage ();
				}
		}

		private void ShowEventImageWithWhiteFadeOutCallback ()
		{
				if (SLMgr.CloseMessage ()) {
						ShowEventImageWithWhiteFadeOut (string.Format ("ui_default_{0:d2}", s_eventImageIndex));
				}
		}

		/// <summary>
		/// No-op method for places that need a callback name but no action.
		/// </summary>
		private void EmptyCallback ()
		{
		}
		
		
		private void EventFunitureCallback0 ()
		{
				if (!SLMgr.CloseMessage ()) {
						return;
				}
				// add new furniture
				actor.equipGameItemArray.Add (10);

				GameObject goFurniture = goBG_Funiture1.GetComponent<BG_Funiture1_Control> ().LoadBG ("bg_default_10", 332, 77);
				// The sprite starts fully transparent. ValueTo then drives onAlphaUpdate on the
				// furniture from 0 to 1 over 1 second, and calls EventFunitureCallback1 on this
				// object when it finishes.
				goFurniture.GetComponent<exSprite> ().color = new Color (1, 1, 1, 0);
				iTween.ValueTo (goFurniture, iTween.Hash ("from", 0.0f, "to", 1.0f, "time", 1.0f, 
						"onupdatetarget", goFurniture,
						"onupdate", "onAlphaUpdate",
						"oncompletetarget", gameObject,
						"oncomplete", "EventFunitureCallback1"));
		}

		private void EventFunitureCallback1 ()
		{
				if (!SLMgr.CloseMessage ()) {
						return;
				}
				ForceStop ();
				DoHappyAction ();
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("아주 편안해 보이는 소파네요. 앉으면 피로가 싹 풀릴거 같습니다.", "집사"), (int)eActorType.Normal, "EventFunitureCallback2");
		}

		private void EventFunitureCallback2 ()
		{
				if (!SLMgr.CloseMessage ()) {
						return;
				}
				// The equip message and the talks are queued in order. The last talk names
				// CheckEventCompleteCallback, which hands control back once the player has read
				// them all.
				SLMgr.ShowMessageForItemEquip (true, 10, "CloseCallback");
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("빨강소파가 방에 설치되어 있는 동안에는 영구적으로 스트레스가 20 감소된 상태가 유지됩니다.", "집사"), (int)eActorType.Normal, "CloseCallback");
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("모든 가구는 각각 특별한 능력을 가지고 있어서 방에 설치되어 있는 동안 아가씨의 능력치에 도움을 줍니다.", "집사"), (int)eActorType.Normal, "CloseCallback");
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("상점에서 구입한 가구와 선물받은 물건으로 방을 꾸며보세요.", "집사"), (int)eActorType.Normal, "CheckEventCompleteCallback");

				MainGameData.Instance.pmangPlus.updateArchievement (4076L);
		}

		private void RunEvent_FortuneTeller (bool isFreeCharge)
		{
				ShowBlackImage ();
				
				int year = 0, month = 0, day = 0;
				PPUtil.GetCurrentDate (ref year, ref month, ref day);
				
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("초인종", string.Empty), PPUtil.NSLocalizedString ("딩동~", "초인종 소리"), 15, "CloseCallback");
		
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("??? 이 시간에 누구일까요?", "집사"), (int)eActorType.Normal, "CloseCallback");
				SLMgr.ShowTalk (PPUtil.NSLocalizedString ("집사", string.Empty), PPUtil.NSLocalizedString ("미래를 예견한다는 점쟁이가 뵙기를 청합니다.", "집사"), (int)eActorType.Normal, "CloseCallback");
		
				// The flag is stored in a field so that FortuneOkCallback, which is reached later
				// through the message system, can tell a free visit from a paid one.
				if (isFreeCharge) {
						_fortuneFreeCharge = true;
						SLMgr.ShowTalk (PPUtil.NSLocalizedString ("점쟁이", string.Empty), PPUtil.NSLocalizedString ("저는 미래를 보는 점쟁이입니다. 곧 다가올 아름다운 아가씨의 미래에 대해 알려드리겠습니다.", "점쟁이"), (int)eActorType.Doubt, "FortuneOkCallback");
				} else {
						_fortuneFreeCharge = false;

						SLMgr.ShowTalk (PPUtil.NSLocalizedString ("점쟁이", string.Empty), PPUtil.NSLocalizedString ("저는 미래를 보는 점쟁이입니다. 아름다운 아가씨의 미래가 궁금하지 않으십니까?", "점쟁이"), (int)eActorType.Doubt, "CloseCallback");

						// The fee grows with the year from PPUtil.GetCurrentDate: year 1 costs
						// 200G and year 3 costs 600G. Accepting calls FortuneOkCallback and
						// declining calls FortuneCancelCallback.
						string message = string.Format (PPUtil.NSLocalizedString ("아가씨의 미래를 점쳐보시겠습니까? 복채는 {0}G입니다.", string.Empty), year*200);
						SLMgr.ShowMessage (message, "FortuneOkCallback", "FortuneCancelCallback");
				}
		}
}
