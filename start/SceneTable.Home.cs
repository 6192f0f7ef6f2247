// The scene data of the home (DefaultScene) and its panels: what the unwritten scene and prefabs held.
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void HomeData()
		{
			// The HUD layers every home and work scene adds.
			Resources.RegisterPrefab("Panel/PanelTopLayer", prefab => prefab.AddComponent<PanelTopControl>());
			Resources.RegisterPrefab("Panel/PanelBottomLayer", prefab => prefab.AddComponent<PanelBottomControl>());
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
	}
}
