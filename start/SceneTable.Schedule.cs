// Scene data of the schedule part: what the schedule scene held beside its root script.
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void ScheduleData()
		{
			// The work scenes' speed button: its SpeedControl, and the button child whose SpeedButton hands the tap to it.
			Resources.RegisterPrefab("Work/SpeedButton", prefab => prefab.AddComponent<SpeedControl>().button.gameObject.AddComponent<SpeedButton>());
			Entry("ScheduleScene").Rule(typeof(ScheduleScene), "selectScene", EngineLoop.Empty)
				.Rule(typeof(ScheduleSelectPageScene), "parentScene", EngineLoop.Empty)
				.Rule(typeof(ScheduleSelectPageScene), "card", EngineLoop.Empty)
				.Rule(typeof(ButtonScehduleIcon), "parent", EngineLoop.Root).Setup(root =>
			{
				// The select page sits on "Anchor" (ButtonScehduleIcon finds it there), beside the objects both scripts find by name.
				GameObject anchor = GameObject.Find("Anchor");
				foreach (string name in new[] { "Calendar", "CalendarIcon", "SelectPage", "IconInfo", "Grid" })
					EngineLoop.CreateSceneObject(name, anchor.transform);
				ScheduleSelectPageScene page = anchor.AddComponent<ScheduleSelectPageScene>();
				page.parentScene = root.GetComponent<ScheduleScene>();
				root.GetComponent<ScheduleScene>().selectScene = page;
				// The card prefab: its picture's button turns a short press into a tap on the card, a long one into its info.
				page.card = EngineLoop.CreateAsset("ScheduleIcon");
				page.card.AddComponent<ButtonScheduleIconControl>().btnImage.gameObject.AddComponent<ButtonScehduleIcon>();
				// The info card prefab holds its script, started before the first long press reads it.
				(Resources.Load("Schedule/SelectPage/ScheduleIconInfo") as GameObject).GetComponent<ScheduleIconInfoControl>();
			});
		}
	}
}
