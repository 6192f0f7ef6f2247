/*
 * Drives the market, inventory, paid-item and home-screen flows end to end through Play, which
 * loads scenes, sends messages, clicks and reads back what the screen shows. Each test starts from
 * NewGame, which builds and saves a child and sets its day, gold and items. It then opens a screen
 * through Market or Play.Load. It checks the captions, the actor fields, the StoreBilling and
 * PmangPlusFacade records, and often the saved state through Reload. Several tests also require
 * EngineLoop.Errors to stay empty, so anything recorded there during the flow fails them.
 */
using System;
using System.Linq;
using GameStart;
using UnityEngine;
using Xunit;

namespace GameTests
{
	// The market, the inventory, paid items and the portal.
	public class MarketTests
	{
		// A saved daughter of 15 on 1 March with that much gold and those items, tutorials done, the
		// portal logged in.
		static MainGameData NewGame(int gold, params int[] items)
		{
			Play.Start("MainMenu");
			Play.Do("wait 1");
			MainGameData game = MainGameData.Instance;
			// Born 5/21 with 40 in each of the 19 abilities. The day set below, 2 * 365 + 60 =
			// 790, is day 60 of the third year, and 31 + 28 + 1 = 60 makes it 1 March.
			game.Create("하나", 5, 21, Enumerable.Repeat(40f, 19).ToArray(), true);
			game.tutorialMgr.off();
			game.actor.gameDay = 2 * 365 + 60;
			game.actor.canEvent = false;
			// A first visit home pays what the portal's earlier achievements left to pay.
			Play.Do("wait 1");
			Play.Load("DefaultScene");
			Play.Do("wait 1");
			// Gold, login time and items are set after the home scene has loaded, so whatever that
			// first visit paid is overwritten and each test starts with exactly the gold it asks
			// for.
			game.actor.gameGold = gold;
			// A login time of now keeps the daily bonus from being due on later home visits, since
			// that needs 24 hours to have passed.
			game.actor.recentLoginDT = game.pmangPlus.GetCurrentLoginDT();
			foreach (int item in items) game.actor.ownGameItemArray.Add(item);
			// Saved here so that Reload can bring these values back.
			game.Save();
			return game;
		}

		static string Market(string menuCallback)
		{
			// Loads the home scene first, so the menu always opens from a fresh home screen
			// whatever scene the test was in.
			Play.Load("DefaultScene");
			return Play.Do("send " + menuCallback, "wait 1", "show");
		}

		static int[] Own(MainGameData game)
		{
			return game.actor.ownGameItemArray.Cast<int>().ToArray();
		}

		// What the save holds: the game loaded back over changed values.
		static void Reload(MainGameData game)
		{
			// The -1 values and empty lists cannot pass the later asserts unless Load puts the
			// saved values back.
			game.actor.gameGold = -1;
			game.actor.gameRuby = -1;
			game.actor.ownGameItemArray.Clear();
			game.actor.equipGameItemArray.Clear();
			Assert.True(game.Load());
		}

		[Fact]
		public void ShopListsTheTabsAndBuysWithGoldAtTheSalePrice()
		{
			MainGameData game = NewGame(10000);
			game.marketSale = 0.9f;
			Assert.Contains("회색 생쥐", Market("MarketCallback"));
			Assert.Contains("여름옷", Play.Do("click Cloth Button", "show"));
			Assert.Contains("여름옷 구입하시겠습니까?", Play.Do("send ItemClick 2", "show"));
			Assert.Contains("구입이 완료되었습니다.", Play.Do("click buttonOK", "show"));
			Reload(game);
			// 720 is item 2 at the 0.9 sale, which means a listed price of 800.
			Assert.Equal(10000 - 720, game.actor.gameGold);
			Assert.Equal(new[] { 2 }, Own(game));
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void ShopRefusesWithoutGoldAndAnOwnedNonConsumable()
		{
			// Gold 1000 is too little for item 88; item 2 is owned and not consumable, and item 0
			// is owned and consumable.
			MainGameData game = NewGame(1000, 2, 0);
			Market("MarketCallback");
			Assert.Contains("골드가 부족해서 구입할수없습니다", Play.Do("send ItemClick 88", "show"));
			Assert.Contains("이미 가지고 있는 아이템입니다.", Play.Do("click buttonClose", "send ItemClick 2", "show"));
			// The refusal offers only a close button, with no OK to confirm.
			Assert.DoesNotContain("buttonOK", Play.Do("show"));
			// A consumable owned may be bought again.
			Assert.Contains("추가로 구입하시겠습니까?", Play.Do("click buttonClose", "send ItemClick 0", "show"));
			// None of the three attempts changed the gold or the items.
			Assert.Equal(1000, game.actor.gameGold);
			Assert.Equal(new[] { 2, 0 }, Own(game));
		}

		[Fact]
		public void SellGivesBackSeventyPercentAndUnequipsTheLastCopy()
		{
			// Two copies of item 26 with one equipped and no gold, so every gold coin at the end
			// comes from the two sales.
			MainGameData game = NewGame(0, 26, 26);
			game.actor.equipGameItemArray.Add(26);
			Market("MarketCallback");
			// The owned row: a tap on a copy's icon offers to sell it.
			Assert.Contains("1050 골드에 판매하시겠습니까?", Play.Do("click Gear Button", "click simpleItemIcon(Clone)", "show"));
			Assert.Contains("판매 완료되었습니다.", Play.Do("click buttonOK", "show"));
			// The first sale keeps item 26 equipped because one copy is still owned.
			Assert.Equal(new[] { 26 }, game.actor.equipGameItemArray.Cast<int>());
			Play.Do("click PanelSystemLayer(Clone)", "click simpleItemIcon(Clone)", "click buttonOK");
			Assert.Contains("무기 26을 해제했습니다.", Play.Do("show"));
			Assert.Empty(EngineLoop.Errors);
			Reload(game);
			// 2100 is 2 * 1050, and 1050 is seventy percent of a 1500 price.
			Assert.Equal(2100, game.actor.gameGold);
			Assert.Empty(Own(game));
			Assert.Empty(game.actor.equipGameItemArray);
		}

		[Fact]
		public void InventoryListsWhatIsOwnedAndEquipsInTheSameSlot()
		{
			MainGameData game = NewGame(0, 25, 26, 2);
			game.actor.equipGameItemArray.Add(25);
			string screen = Market("InvenCallback");
			// The inventory lists only owned items and has no cash tab.
			Assert.DoesNotContain("회색 생쥐", screen);
			Assert.DoesNotContain("CashButton", screen);
			screen = Play.Do("click Gear Button", "show");
			Assert.Contains("무기 26", screen);
			Assert.DoesNotContain("여름옷", screen);
			// Item 26 goes in the slot item 25 holds, so equipping it asks to replace 25.
			Assert.Contains("무기 25와  교체하시겠습니까?", Play.Do("send ItemClick 26", "show"));
			Play.Do("click buttonOK");
			Reload(game);
			Assert.Equal(new[] { 26 }, game.actor.equipGameItemArray.Cast<int>());
			Assert.Contains("장비를 해제하시겠습니까?", Play.Do("click buttonClose", "click buttonClose", "send ItemClick 26", "show"));
			Play.Do("click buttonOK");
			// Checked without a Reload, so this is only the state in memory.
			Assert.Empty(game.actor.equipGameItemArray);
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TimeWarpItemGoesHomeToAgeEighteen()
		{
			MainGameData game = NewGame(0, 58);
			Market("InvenCallback");
			Play.Do("click Gear Button", "send ItemClick 58", "click buttonOK", "wait 10");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			// 1826 = 5 * 365 + 1 is the first day at age index 5, which NewCharacterFinalScene
			// shows as 13 + 5 = 18.
			Assert.Equal(1826, game.actor.gameDay);
			Assert.Empty(Own(game));
			Assert.Empty(EngineLoop.Errors);
		}

		[Fact]
		public void TimeRollbackBoughtWithGoldGoesHomeToJanuary()
		{
			MainGameData game = NewGame(130000);
			Market("MarketCallback");
			Play.Do("click Gear Button", "send ItemClick 114", "click buttonOK", "click PanelSystemLayer(Clone)");
			Assert.Contains("사용하시겠습니까?", Play.Do("show"));
			Play.Do("click buttonOK", "wait 10");
			Assert.Equal("DefaultScene", Application.loadedLevelName);
			// From day 790 back to 2 * 365 + 1 = 731, the first day of the same year.
			Assert.Equal(2 * 365 + 1, game.actor.gameDay);
			Assert.Equal(1, game.actor.timeRollbackCount);
			Assert.Equal(4, game.actor.timeRollbackExpireYear);
			Assert.Equal(new[] { 75, 75, 75, 75 }, Own(game));
			// Once the new year's talks are read, the back key closes the help book again, and does not ask to quit.
			Play.TapThrough();
			Play.Do("click saoActor", "wait 0.1", "click buttonOpenHelpbook", "key Escape", "wait 0.1");
			Assert.Null(GameObject.Find("DefaultSceneHelpBook"));
		}

		[Fact]
		public void TimeRollbackIsRefusedInJanuaryAndTwiceAYear()
		{
			MainGameData game = NewGame(0, 75);
			// Day 731 is the first day of a year, so it falls in January.
			game.actor.gameDay = 2 * 365 + 1;
			Market("InvenCallback");
			Play.Do("click Gear Button", "send ItemClick 75", "click buttonOK");
			Assert.Contains("지금이 1월이기 때문에", Play.Do("show"));
			// Back in March, with the expiry year set to 4, the value the previous test saw after
			// a rollback from this same year.
			game.actor.gameDay = 2 * 365 + 60;
			game.actor.timeRollbackExpireYear = 4;
			Play.Do("click PanelSystemLayer(Clone)", "send ItemClick 75", "click buttonOK");
			Assert.Contains("이번년도에 이미 시간의 되돌림 아이템을 사용하셨습니다.", Play.Do("show"));
			// A refused use stays in the market and keeps the item.
			Assert.Equal("MarketScene", Application.loadedLevelName);
			Assert.Equal(new[] { 75 }, Own(game));
		}

		[Fact]
		public void RubyItemAddsRubiesAtOnce()
		{
			MainGameData game = NewGame(10000);
			Market("MarketCallback");
			Play.Do("click Gear Button", "send ItemClick 112", "click buttonOK", "click PanelSystemLayer(Clone)");
			Assert.Contains("루비 아이템을 바로 충전합니다.", Play.Do("show"));
			Play.Do("click PanelSystemLayer(Clone)");
			Reload(game);
			Assert.Equal(37, game.actor.gameRuby);
			Assert.Equal(0, game.actor.gameGold);
			Assert.Empty(Own(game));
		}

		// Unpaid: nothing credited and the shop unlocked (the next request goes out); paid: the
		// requested item credited, and a Google purchase finished.
		[Theory]
		[InlineData(ePPMarketProvider.GoogleJapan, 48, 12, "com.evtevik.imo.ppclientu_jp_gp_006")]
		[InlineData(ePPMarketProvider.PmangPlusMOP, 31, 10, "2997")]
		[InlineData(ePPMarketProvider.TStoreSK, 31, 10, "0900540048")]
		public void CashItemCreditsOnlyAPaidRequest(ePPMarketProvider provider, int cashItem, int rubies, string product)
		{
			MainGameData game = NewGame(0);
			game.mMaketProvider = provider;
			Market("MarketCallback");
			Play.Do("click CashButton", "send ItemClick " + cashItem, "click buttonOK", "wait 1");
			// The first request is not answered as paid, so the rubies stay at the 30 a new game
			// holds.
			Assert.Equal(30, game.actor.gameRuby);
			StoreBilling.AnswerNextPurchasePaid();
			Play.Do("send ItemClick " + cashItem, "click buttonOK", "wait 1");
			Assert.Contains("결제가 완료되었습니다.", Play.Do("show"));
			Assert.Equal(30 + rubies, game.actor.gameRuby);
			// The unpaid and the paid request each carry that provider's product id.
			Assert.Equal(new[] { product, product }, StoreBilling.Requests);
			// Only the GoogleJapan provider records a finished purchase.
			Assert.Equal(provider == ePPMarketProvider.GoogleJapan ? 1 : 0, StoreBilling.Finished.Count);
		}

		[Fact]
		public void HomePaysTheLoginBonusOnceADay()
		{
			MainGameData game = NewGame(0);
			DateTime login = game.pmangPlus.GetCurrentLoginDT();
			// 25 hours before now is past the 24-hour limit, so the bonus is due.
			game.actor.recentLoginDT = login.AddHours(-25);
			Play.Load("DefaultScene");
			Assert.Contains("지원금 10,000G", Play.Do("wait 2", "show"));
			Assert.Equal(10000, game.actor.gameGold);
			Assert.Equal(login.ToFileTimeUtc(), game.actor.recentLoginDT.ToFileTimeUtc());
			// Within 24 hours of the last one, none.
			game.actor.recentLoginDT = login.AddHours(-23);
			Play.Load("DefaultScene");
			Assert.DoesNotContain("지원금", Play.Do("wait 2", "show"));
			// A visit that pays nothing leaves the login time as it was.
			Assert.Equal(login.AddHours(-23), game.actor.recentLoginDT);
		}

		[Fact]
		public void AchievementsOfAPurchaseArePaidAtHome()
		{
			MainGameData game = NewGame(800);
			Play.Load("DefaultScene");
			// Counted before the purchase, so the reward covers only the achievements this
			// purchase sends.
			int sent = PmangPlusFacade.Achievements.Count;
			Play.Do("send MarketCallback", "wait 1", "click Gear Button", "send ItemClick 40", "click buttonOK", "wait 1");
			Assert.Contains(4026, PmangPlusFacade.Achievements);
			// 4019, 4020 (spent 1000), 4026 (item 40), each 100 G, when not sent before.
			int reward = 100 * (PmangPlusFacade.Achievements.Count - sent);
			// Gold is set to 500 before going home, so the payment shows as the difference from
			// 500.
			game.actor.gameGold = 500;
			Play.Load("DefaultScene");
			Assert.Contains("업적 달성을 축하하며 상금 " + reward + "G", Play.Do("wait 2", "show"));
			Assert.Equal(500 + reward, game.actor.gameGold);
		}

		[Fact]
		public void SocialMenuOpensThePortalForTheMember()
		{
			NewGame(0);
			Play.Load("DefaultScene");
			Play.Do("wait 1", "click saoActor", "wait 0.1", "click buttonSocial");
			Assert.DoesNotContain("피망플러스외부업체경고문", Play.Do("show"));
			Assert.Equal("openHome", PmangPlusFacade.Opened.Last());
		}

		[Fact]
		public void BirthdayPresentsAreSoldInTheBirthMonth()
		{
			// Born on 5/21: in March none; in May both presents are on the gear list.
			NewGame(10000);
			Assert.DoesNotContain("생일선물", Market("MarketCallback") + Play.Do("click Gear Button", "send NextItem", "wait 1", "send NextItem", "wait 1", "show"));
			// 2 * 365 + 121 = 851 is day 121 of the year; since 31 + 28 + 31 + 30 = 120, that day
			// is 1 May, the birth month.
			MainGameData.Instance.actor.gameDay = 2 * 365 + 121;
			Market("MarketCallback");
			// They come after the gear's 24 items: on the third page.
			string gear = Play.Do("click Gear Button", "send NextItem", "wait 1", "send NextItem", "wait 1", "show");
			Assert.Contains("생일선물(보통)", gear);
			Assert.Contains("생일선물(고급)", gear);
		}

		[Fact]
		public void TheHanokSetOnTheAppleListTellsWhatItHolds()
		{
			MainGameData game = NewGame(0);
			game.mMaketProvider = ePPMarketProvider.Apple;
			Market("MarketCallback");
			Assert.Contains("한옥용 벽지, 바닥, 병풍, 침대, 방석이 포함되어 있는 세트입니다.", Play.Do("click CashButton", "send ItemClick 18", "show"));
		}
	}
}
