// The ending and the gallery: what their scenes held that the code relies on.
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void EndingData()
		{
			Entry("EndingScene").Setup(root =>
			{
				// The ending's tweens call back to the Ending object, set in the Inspector.
				Ending ending = root.GetComponent<Ending>();
				foreach (Component widget in new Component[] { ending.afterYear, ending.Bg00, ending.Bg01, ending.SpriteEnding, ending.Fin, ending.Teamname })
					widget.GetComponent<TweenColor>().eventReceiver = root;
				// The two backgrounds sit on a panel of their own, which TeamTitleFadein destroys.
				GameObject panel = EngineLoop.CreateSceneObject("panelBG", root.transform);
				ending.Bg00.transform.parent = panel.transform;
				ending.Bg01.transform.parent = panel.transform;
			});
			// The group tabs, one per eGalleryDefines value, each telling the Gallery its group.
			Entry("GalleryScene").Setup(root =>
			{
				string[] tabs = { "tabAll", "tabTotal", "tabMartialArts", "tabHousework", "tabSocial", "tabArt" };
				for (int i = 0; i < tabs.Length; i++)
					EngineLoop.CreateSceneObject(tabs[i], root.transform).AddComponent<UIGalleryEvent>().eCurrent = (eGalleryDefines)i;
			});
			// The atlas cache: twelve empty slots that GalleryBigCard fills from the bundles.
			Entry("GalleryImageScene").Rule(typeof(GalleryImage), "atlasEnding", EngineLoop.Empty)
				.Setup(root => root.GetComponent<GalleryImage>().atlasEnding = new GameObject[12]);
		}
	}
}
