/*
 * Sends gameplay and shop events to Flurry as a named event plus a dictionary of string
 * parameters. Each method builds the dictionary and passes it to FlurryAgent.Instance.logEvent.
 * Numbers are turned into text with string.Format("{0}", ...). Most methods also add a snapshot of
 * the player read from MainGameData.Instance.actor at the moment of the call, such as gold, ruby,
 * age and purchase counts. LogScheduleGold is the one routing method: it maps a schedule index to
 * a label and a category, then forwards to LogGold.
 */
using UnityEngine;
using System;


using System.Collections.Generic;

public class PPFlurryAnalytics : MonoBehaviour 
{
	/// <summary>
	/// The only sender that reads no actor state, so it can be called before
	/// MainGameData.Instance.actor exists. The caller supplies the gold amount, and it is reported
	/// under the GameGold key.
	/// </summary>
	public static void LogGold(string eventID, string eventType, int gold)
	{
		// Collection initializers call Add, so a repeated key throws ArgumentException at runtime.
		// Every key added in this file must stay unique within its dictionary.
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "GameGold", string.Format( "{0}", gold ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	public static void LogTwitter(string eventID, string eventType)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "ReplayCount", string.Format( "{0}", MainGameData.Instance.actor.gameEndingCount ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
			{ "ItemCount", string.Format( "{0}", MainGameData.Instance.actor.ownGameItemArray.Count ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	public static void LogGameStart(string eventID, string eventType)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "EndingCount", string.Format( "{0}", MainGameData.Instance.actor.GetClearEndingCount() ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "ReplayCount", string.Format( "{0}", MainGameData.Instance.actor.gameEndingCount ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}
	
	/// <summary>
	/// Takes a raw int and casts it to eSchedule without any range check. An index that matches no
	/// case leaves item empty and eventIndex at 0, so nothing is logged.
	/// </summary>
	public static void LogScheduleGold(int scheduleItemIndex, int scheduleGold)
	{
		string item = string.Empty;
		int eventIndex = 0;
		
		switch( (eSchedule)scheduleItemIndex ){
		case eSchedule.tiRest:
			{
				item = "휴식";
				// Category 1 is recognised but falls into the empty case 1 of the second switch,
				// so resting produces no event.
				eventIndex = 1;
			}
			break;
		case eSchedule.tiVacation:
			{
				// Category 2 does not use item in the second switch; vacation logs its own fixed
				// type string instead.
				item = "휴가";
				eventIndex = 2;
			}
			break;			
		case eSchedule.tiCareFrog:
			{
				item = "개구리 돌보기";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiCareDog:
			{
				item = "강아지 돌보기";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiCareTiger:
			{
				item = "호랑이 돌보기";
				eventIndex = 3;
			}
			break;
			
		case eSchedule.tiEduElementary:
			{
				item = "초등 과외";
				eventIndex = 3;
			}
			break;	
		case eSchedule.tiEduMiddle:
			{
				item = "중등 과외";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiEduHigh:
			{
				item = "고등 과외";
				eventIndex = 3;
			}
			break;
			
		case eSchedule.tiHouseWatering:
			{
				item = "집안일 물주기";
				eventIndex = 3;
			}
			break;	
		case eSchedule.tiHouseClean:
			{
				item = "집안일 청소";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiHouseKnit:
			{
				item = "집안일 뜨게질";
				eventIndex = 3;
			}
			break;			
			
		case eSchedule.tiCookFriedEgg:
			{
				item = "계란 후라이";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiCookCurry:
			{
				item = "카레";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiCookBeef:
			{
				item = "스튜";
				eventIndex = 3;
			}
			break;
			
		case eSchedule.tiFarmWatering:
			{
				item = "농장 물주기";
				eventIndex = 3;
			}
			break;	
		case eSchedule.tiFarmMilking:
			{
				item = "젖짜기";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiFarmHarvest:
			{
				item = "수확";
				eventIndex = 3;
			}
			break;
			
		case eSchedule.tiBarClean:
			{
				item = "술집 청소";
				eventIndex = 3;
			}
			break;	
		case eSchedule.tiBarServing:
			{
				item = "서빙";
				eventIndex = 3;
			}
			break;
		case eSchedule.tiBarDance:
			{
				item = "댄스";
				eventIndex = 3;
			}
			break;
			
		// Category 4 covers the six education schedules from here to the end of the switch. They
		// log SPENDGOLD, while category 3 logs MAKEGOLD.
		case eSchedule.tiNaturalScience:
			{
				item = "자연과학 교육";
				eventIndex = 4;
			}
			break;
		case eSchedule.tiLanguage:
			{
				item = "언어 교육";
				eventIndex = 4;
			}
			break;
		case eSchedule.tiArts:
			{
				item = "예술 교육";
				eventIndex = 4;
			}
			break;
		case eSchedule.tiDance:
			{
				item = "무용 교육";
				eventIndex = 4;
			}
			break;
		case eSchedule.tiManner:
			{
				item = "예절 교육";
				eventIndex = 4;
			}
			break;
		case eSchedule.tiMartialArts:
			{
				item = "무예 교육";
				eventIndex = 4;
			}
			break;
		}

		// Turns the category into one LogGold call. For example, tiCookCurry sets item to "카레" and
		// category 3, giving LogGold("MAKEGOLD", "아르바이트:카레", scheduleGold). The same category and
		// gold for tiArts give LogGold("SPENDGOLD", "교육:예술 교육", scheduleGold).
		switch( eventIndex )
		{
		case 1:
			break;
		case 2:
			{
				LogGold("SPENDGOLD", "휴가", scheduleGold);
			}
			break;
		case 3:
			{
				LogGold("MAKEGOLD", "아르바이트:" + item, scheduleGold);
			}
			break;
		case 4:
			{
				LogGold("SPENDGOLD", "교육:" + item, scheduleGold);
			}
			break;
		}
	}

	
	public static void LogMarket(string eventID, string eventType)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		// This is the only call in the file that passes the extra true argument to logEvent.
		FlurryAgent.Instance.logEvent( eventID, articleParams, true );
	}

	
	public static void LogCash(string eventID, string eventType, string cashItemName, int cash)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", cashItemName },
			{ "Cash", string.Format( "{0}", cash ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	
	public static void LogMarketItem(string eventID, string eventType, string itemName, int itemGold)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", itemName },
			{ "Gold", string.Format( "{0}", itemGold ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	
	/// <summary>
	/// Sends buyGameGoldCount as GameGoldCount alongside the purchased gold. Callers should update
	/// that count before calling if the report should include this purchase.
	/// </summary>
	public static void LogMarketCashBuyGold(string eventID, string eventType, string buyItemName, int buyGold)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", buyItemName },
			{ "Gold", string.Format( "{0}", buyGold ) },
			{ "GameGoldCount", string.Format( "{0}", MainGameData.Instance.actor.buyGameGoldCount ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	
	public static void LogMarketCashBuyItem(string eventID, string eventType, string buyItemName)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", buyItemName },
			{ "ItemCount", string.Format( "{0}", MainGameData.Instance.actor.buyGameGoldCount ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	
	/// <summary>
	/// The ruby counterpart of LogMarketCashBuyGold. It reports buyGameRubyCount and current ruby
	/// but not current gold.
	/// </summary>
	public static void LogMarketCashBuyRuby(string eventID, string eventType, string buyItemName, int buyRuby)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", buyItemName },
			{ "Ruby", string.Format( "{0}", buyRuby ) },
			{ "GameRubyCount", string.Format( "{0}", MainGameData.Instance.actor.buyGameRubyCount ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}

	
	/// <summary>
	/// Sends both purchase counters, gold and ruby, since a set purchase is reported with both.
	/// </summary>
	public static void LogMarketCashBuySetItem(string eventID, string eventType, string buyItemName)
	{
		Dictionary<string, string> articleParams = new Dictionary<string, string>
		{
			{ "TYPE", eventType },
			{ "Name", buyItemName },
			{ "GameGoldCount", string.Format( "{0}", MainGameData.Instance.actor.buyGameGoldCount ) },
			{ "GameRubyCount", string.Format( "{0}", MainGameData.Instance.actor.buyGameRubyCount ) },
			{ "CurrentGold", string.Format( "{0}", MainGameData.Instance.actor.gameGold ) },
			{ "CurrentRuby", string.Format( "{0}", MainGameData.Instance.actor.gameRuby ) },
			{ "Age", string.Format( "{0}", MainGameData.Instance.actor.GetAge() ) },
		};
		
		FlurryAgent.Instance.logEvent( eventID, articleParams );
	}
}
