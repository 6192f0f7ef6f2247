// The battle scene's data (arena, festival, rival): what the unwritten scene and prefabs held.
using System.Reflection;
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void BattleData()
		{
			// The round banner's prefab slid in by its own tween, which calls Move1; Move1-3 reuse
			// that tween and its receiver, and Move3 closes the banner.
			Resources.RegisterPrefab("System/BattleStartMessage", prefab =>
			{
				TweenPosition slide = prefab.AddComponent<TweenPosition>();
				slide.eventReceiver = prefab;
				slide.callWhenFinished = "Move1";
			});
			// The duel's seven card slots a side and nine bingo cells (the code's indexes).
			Entry("BattleScene")
				.Rule(typeof(BattleControlScene), "actorCards", 7)
				.Rule(typeof(BattleControlScene), "npcCards", 7)
				.Rule(typeof(BattleControlScene), "bingoBalls", 9)
				.Rule(typeof(BattleControlScene), "bingoBallAuras", 9)
				.Setup(root =>
				{
					// The arena's waiting rooms hold their labels, sprites and buttons, and hide them with them.
					BattleScene arena = root.GetComponent<BattleScene>();
					foreach (FieldInfo f in typeof(BattleScene).GetFields())
						foreach (string room in new[] { "WaitingRoom1", "WaitingRoom2" })
							if (f.Name.Contains(room) && f.FieldType != typeof(GameObject))
								((Component)f.GetValue(arena)).transform.parent = ((GameObject)typeof(BattleScene).GetField("goPanelArena" + room).GetValue(arena)).transform;
					// The festival opening's black fade ends in open3 (open2 only plays it).
					TweenColor fade = root.GetComponent<BattleFestivalScene>().goSpriteBlack.GetComponent<TweenColor>();
					fade.eventReceiver = root;
					fade.callWhenFinished = "open3";
					fade.enabled = false;
					// The duel panel of the mode that runs, and its card buttons' messages to it.
					int type = MainGameData.Instance.battleSceneType;
					GameObject panel = type == 0 ? root.GetComponent<BattleFestivalScene>().goPanelBattle
						: type == 1 ? root.GetComponent<BattleScene>().goPanelBattle : root.GetComponent<BattleRivalScene>().goPanelBattle;
					BattleControlScene duel = panel.GetComponent<BattleControlScene>();
					// The animated figures hand their clips' end (DoAnimationComplete) on to the duel.
					foreach (GameObject figure in new[] { duel.actorAniObject, duel.npcAniObject, duel.angelAniObject })
						figure.GetComponent<exAnimationCompleteCallback>().callbackOwner = panel;
					for (int i = 0; i < 7; i++)
					{
						UIButtonMessage message = duel.actorCards[i].GetComponent<UIButtonMessage>();
						message.target = panel;
						message.functionName = "menuItem" + (i + 1) + "Callback";
					}
				});
		}
	}
}
