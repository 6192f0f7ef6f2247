// The market scene's data: its tab buttons, which Market finds by name or holds, and
// what its item icon prefabs hold.
using System.Linq;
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
			// The present window's item buttons (SystemLayerMgr.ShowBuyBirthDayPresent): an icon box and its button.
			Resources.RegisterPrefab("Item/ItemIconButtonBox", typeof(ItemIconBoxControl), typeof(ItemButtonControl));
			// The tabs Market finds by name stand before it in the scene, so they know the market
			// (UIMarketEvent.Start) before Market.Start lights one of them.
			Entry("MarketScene")
				.Rule(typeof(Market), "itemIcon", EngineLoop.Empty)
				.Rule(typeof(Market), "cashItemIcon", EngineLoop.Empty)
				.Rule(typeof(Market), "simpleItemIcon", EngineLoop.Empty)
				.Before(() =>
				{
					MarketTab(EngineLoop.CreateSceneObject("Funiture Button"), PPMarketMenuIndex.Funiture);
					MarketTab(EngineLoop.CreateSceneObject("Cloth Button"), PPMarketMenuIndex.Cloth);
					MarketTab(EngineLoop.CreateSceneObject("Gear Button"), PPMarketMenuIndex.Gear);
				})
				.Setup(root =>
				{
					// Each icon prefab holds one icon box and the button, which tests which box it has.
					Market market = root.GetComponent<Market>();
					market.itemIcon = EngineLoop.CreatePrefab("itemIcon", typeof(ItemIconBoxControl), typeof(ItemButtonControl));
					market.cashItemIcon = EngineLoop.CreatePrefab("cashItemIcon", typeof(CashItemIconBoxControl), typeof(ItemButtonControl));
					market.simpleItemIcon = EngineLoop.CreatePrefab("simpleItemIcon", typeof(SimpleItemIconBoxControl), typeof(ItemButtonControl));
					// Every tab's target is the market; the Cash tab is Market.CashButton.
					MarketTab(market.CashButton, PPMarketMenuIndex.Cash);
					foreach (UIMarketEvent tab in new[] { "Funiture Button", "Cloth Button", "Gear Button" }.Select(n => GameObject.Find(n).GetComponent<UIMarketEvent>()).Append(market.CashButton.GetComponent<UIMarketEvent>()))
						tab.target = root;
				});
		}

		static void MarketTab(GameObject button, PPMarketMenuIndex menu)
		{
			button.AddComponent<UIMarketEvent>().eCurrent = menu;
		}
	}
}
