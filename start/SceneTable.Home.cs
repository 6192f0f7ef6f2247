// The scene data of the home (DefaultScene) and its panels: what the unwritten scene and prefabs held.
using System.Linq;
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void HomeData()
		{
			// The HUD layers every home and work scene adds.
			Resources.RegisterPrefab("Panel/PanelTopLayer", prefab => prefab.AddComponent<PanelTopControl>());
			// The bottom layer shows the job's group or the mission's, each holding its labels.
			Resources.RegisterPrefab("Panel/PanelBottomLayer", prefab =>
			{
				PanelBottomControl bottom = prefab.AddComponent<PanelBottomControl>();
				foreach (UILabel label in new[] { bottom.labelJob, bottom.labelGradeType1, bottom.labelGradeType2 })
					label.transform.parent = bottom.groupJob.transform;
				bottom.labelMission.transform.parent = bottom.groupMission.transform;
			});
			// The report opens with a scale tween that calls openCallback, which draws it.
			Resources.RegisterPrefab("Default/panelReport", prefab =>
			{
				prefab.AddComponent<panelReport_Control>();
				TweenScale open = prefab.AddComponent<TweenScale>();
				open.duration = 0.3f;
				open.eventReceiver = prefab;
				open.callWhenFinished = "openCallback";
			});
			// The options: each check box reports its tap to the panel's handler; two buttons.
			Resources.RegisterPrefab("Default/panelOption", prefab =>
			{
				panelOption_Control options = prefab.AddComponent<panelOption_Control>();
				options.checkBoxMusicOn.functionName = "BgmONCallback";
				options.checkBoxMusicOff.functionName = "BgmOFFCallback";
				options.checkBoxSoundOn.functionName = "SoundONCallback";
				options.checkBoxSoundOff.functionName = "SoundOFFCallback";
				Button(prefab, "buttonClose", "CloseCallback");
				Button(prefab, "buttonGoIntroMenu", "GoIntroMenuCallback");
			});
			// The help book: its index, page buttons and close button; a swipe on the book turns pages.
			Resources.RegisterPrefab("Helpbook/Helpbook", prefab =>
			{
				prefab.AddComponent<HelpbookControl>();
				for (int i = 0; i <= 5; i++) Button(prefab, "buttonMenu" + i, "Menu" + i + "Callback");
				Button(prefab, "buttonNext", "MoveNextPageCallback");
				Button(prefab, "buttonPrev", "MovePrevPageCallback");
				Button(prefab, "buttonClose", "CloseCallback");
			});
			// The magic-touch panel: Close sends the home the message that opened it (which turns the
			// mode off), Market the panel's own marketCallback.
			Resources.RegisterPrefab("Default/MagicTouch/panelMagicTouch", prefab =>
			{
				panelMagicTouch_Control panel = prefab.AddComponent<panelMagicTouch_Control>();
				panel.goButtonClose.AddComponent<UIButtonMessage>().functionName = "PlayCallback";
				UIButtonMessage market = panel.goButtonMarket.AddComponent<UIButtonMessage>();
				market.target = prefab;
				market.functionName = "marketCallback";
			});
			// The home's season window and room builders carry their scripts, which furnish the room
			// as the home starts. Its pet (goPet) carries Pet_Control, which starts with the home,
			// and its touch collider child _saoPet carries saoPet_Control, as the actor's saoActor does.
			// The ring menu round the daughter has a button for each page it opens, sent to the home.
			Entry("DefaultScene").Setup(root =>
			{
				DefaultScene home = root.GetComponent<DefaultScene>();
				home.goBG_Window.AddComponent<BG_Window_Control>();
				home.goBG_Wall.AddComponent<BG_Wall_Control>();
				home.goBG_Funiture1.AddComponent<BG_Funiture1_Control>();
				home.goBG_Funiture2.AddComponent<BG_Funiture2_Control>();
				home.goBGF.AddComponent<BGF_Control>();
				home.goPet.AddComponent<Pet_Control>()._saoPet.AddComponent<saoPet_Control>();
				panelMenu_Control ring = home.panelMenu.GetComponent<panelMenu_Control>();
				ring.buttonMenus = new[] { "Status", "System", "OpenHelpbook", "Social" }.Select(page =>
				{
					GameObject button = EngineLoop.CreateSceneObject("button" + page, ring.transform);
					button.AddComponent<buttonMenu_Control>().targetFunctionName = page + "Callback";
					return button;
				}).ToArray();
			});
			// The sick daughter's marker (a child, which its script moves by the ear item) and the
			// runaway's banner carry their scripts.
			Resources.RegisterPrefab("Default/actor_sick", prefab => prefab.transform.Find("marker").gameObject.AddComponent<actor_sick_Control>());
			Resources.RegisterPrefab("Status/bg_status_out", prefab => prefab.AddComponent<StatusOut>());
			// The spring and winter windows make falling petals and snowflakes (an asset each, not a child).
			EngineLoop.SetFieldRule(typeof(AniControl), "prefAniObject", EngineLoop.Empty);
			FallingPieces("Default/Window/spring", "cherryBlossom", typeof(CherryBlossomsControl));
			FallingPieces("Default/Window/winter", "snowflake", typeof(SnowflakeControl));
			// The status scene's tabs: each tab's content is a prefab with its script; the tab
			// buttons send to the scene (the scene sets which message each sends).
			Resources.RegisterPrefab("Status/statusBasic", prefab => prefab.AddComponent<StatusBasic>());
			Resources.RegisterPrefab("Status/statusFigure", prefab => prefab.AddComponent<StatusFigure>());
			Resources.RegisterPrefab("Status/statusEstimation", prefab => prefab.AddComponent<StatusEstimation>());
			Entry("StatusScene").Setup(root =>
			{
				StatusScene status = root.GetComponent<StatusScene>();
				foreach (UIImageButton tab in new[] { status.buttonStatusBasic, status.buttonStatusFigure, status.buttonStatusEstimation })
					tab.GetComponent<UIButtonMessage>().target = root;
			});
		}

		// A season window's AniControl copies a falling piece, whose own tween destroys it once it has fallen.
		static void FallingPieces(string window, string piece, System.Type script)
		{
			Resources.RegisterPrefab(window, prefab =>
			{
				GameObject falling = EngineLoop.CreateAsset(piece);
				falling.AddComponent(script);
				falling.AddComponent<TweenPosition>().eventReceiver = falling;
				prefab.AddComponent<AniControl>().prefAniObject = falling;
			});
		}
	}
}
