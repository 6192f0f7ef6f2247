// The market scene's data (issue 10): its tab buttons, which Market finds by name or holds, and
// what its item icon prefabs hold.
using UnityEngine;

namespace GameStart
{
	public static partial class SceneTable
	{
		static partial void MarketData()
		{
			// The item equip window (prefab System/ItemEquipMessage) has three stat rows.
			EngineLoop.SetFieldRule(typeof(SystemMessageRef), "labelStatName", 3);
			EngineLoop.SetFieldRule(typeof(SystemMessageRef), "labelStatValue", 3);
			Entry("MarketScene")
				.Rule(typeof(Market), "itemIcon", EngineLoop.Empty)
				.Rule(typeof(Market), "cashItemIcon", EngineLoop.Empty)
				.Rule(typeof(Market), "simpleItemIcon", EngineLoop.Empty)
				.Setup(root =>
				{
					// Each icon prefab holds one icon box and the button, which tests which box it has.
					Market market = root.GetComponent<Market>();
					market.itemIcon = EngineLoop.CreatePrefab("itemIcon", typeof(ItemIconBoxControl), typeof(ItemButtonControl));
					market.cashItemIcon = EngineLoop.CreatePrefab("cashItemIcon", typeof(CashItemIconBoxControl), typeof(ItemButtonControl));
					market.simpleItemIcon = EngineLoop.CreatePrefab("simpleItemIcon", typeof(SimpleItemIconBoxControl), typeof(ItemButtonControl));
					// Each tab carries a UIMarketEvent with its menu and the market as target; the Cash
					// tab is Market.CashButton. The others sit on the Anchor, started before the market,
					// whose Start lights one of them (UIMarketEvent.Start finds the market first).
					Transform anchor = GameObject.Find("Anchor").transform;
					MarketTab(EngineLoop.CreateSceneObject("Funiture Button", anchor), PPMarketMenuIndex.Funiture, root);
					MarketTab(EngineLoop.CreateSceneObject("Cloth Button", anchor), PPMarketMenuIndex.Cloth, root);
					MarketTab(EngineLoop.CreateSceneObject("Gear Button", anchor), PPMarketMenuIndex.Gear, root);
					MarketTab(market.CashButton, PPMarketMenuIndex.Cash, root);
				});
		}

		static void MarketTab(GameObject button, PPMarketMenuIndex menu, GameObject market)
		{
			UIMarketEvent tab = button.AddComponent<UIMarketEvent>();
			tab.eCurrent = menu;
			tab.target = market;
		}
	}
}
