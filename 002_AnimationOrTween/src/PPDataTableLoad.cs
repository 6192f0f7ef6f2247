using UnityEngine;
using System.Collections;
using System.Globalization;

/// <summary>
/// Loads the game's data tables from the text assets under Resources/Data. Each file holds one
/// record a line, its columns separated by tabs in the order of the record's constructor; lines
/// starting with '#' (the header naming the columns) and empty lines are skipped.
/// </summary>
public class PPDataTableLoad
{
	// 상점 아이템 정보: CGameItem, list position == itemIndex
	public void LoadGameItemArray(ref ArrayList gameItemArray)
	{
		gameItemArray = PrepareArray(gameItemArray);
		
		foreach(string[] cells in ReadTable("Data/GameItem", 14))
		{
			CGameItem gameItem = new CGameItem(
				ToInt(cells[0]),		// index
				cells[1],				// name
				cells[2],				// comment
				ToInt(cells[3]),		// ageLimit
				ToInt(cells[4]),		// abilityType0
				ToInt(cells[5]),		// abilityValue0
				ToInt(cells[6]),		// abilityType1
				ToInt(cells[7]),		// abilityValue1
				ToInt(cells[8]),		// sabilityType0
				ToInt(cells[9]),		// sabilityValue0
				ToInt(cells[10]),		// gold
				ToInt(cells[11]),		// iconIndex
				ToInt(cells[12]),		// itemType
				ToInt(cells[13]));		// itemSubType
			
			// The game reads gameItemArray[itemIndex], so each row must sit at its own index.
			if(gameItem.itemIndex != gameItemArray.Count)
			{
				Debug.LogError(string.Format("Data/GameItem: item {0} is at position {1}", gameItem.itemIndex, gameItemArray.Count));
			}
			gameItemArray.Add(gameItem);
		}
	}
	
	// 엔딩 목표 정보: CEndingGoalItem, list position == goalIndex
	public void LoadEndingGoalArray(ref ArrayList endingGoalArray)
	{
		endingGoalArray = PrepareArray(endingGoalArray);
		
		foreach(string[] cells in ReadTable("Data/EndingGoal", 10))
		{
			CEndingGoalItem goalItem = new CEndingGoalItem(
				ToInt(cells[0]),		// goalIndex
				cells[1],				// goalName
				ToInt(cells[2]),		// goalGradeType
				ToInt(cells[3]),		// goalDifficult1
				cells[4],				// goalNeedGrade1
				cells[5],				// goalNeedMemo1
				ToInt(cells[6]),		// goalDifficult2
				cells[7],				// goalNeedGrade2
				cells[8],				// goalNeedMemo2
				ToBool(cells[9]));		// isOpened
			
			if(goalItem.goalIndex != endingGoalArray.Count)
			{
				Debug.LogError(string.Format("Data/EndingGoal: goal {0} is at position {1}", goalItem.goalIndex, endingGoalArray.Count));
			}
			endingGoalArray.Add(goalItem);
		}
	}
	
	// 일정정보: CScheduleStatItem, five stat slots a row
	public void LoadScheduleStatArray(ref ArrayList scheduleStatArray)
	{
		scheduleStatArray = PrepareArray(scheduleStatArray);
		
		foreach(string[] cells in ReadTable("Data/ScheduleStat", 12))
		{
			scheduleStatArray.Add(new CScheduleStatItem(
				ToInt(cells[0]),		// scheduleType
				ToInt(cells[1]),		// scheduleGrade
				ToInt(cells[2]), ToFloat(cells[3]),
				ToInt(cells[4]), ToFloat(cells[5]),
				ToInt(cells[6]), ToFloat(cells[7]),
				ToInt(cells[8]), ToFloat(cells[9]),
				ToInt(cells[10]), ToFloat(cells[11])));
		}
	}
	
	// NPC 정보: CNPC, slots 0-3 are the rivals
	public void LoadNPCArray(ref ArrayList npcArray)
	{
		npcArray = PrepareArray(npcArray);
		
		foreach(string[] cells in ReadTable("Data/NPC", 15))
		{
			npcArray.Add(new CNPC(
				cells[0],				// name
				ToInt(cells[1]),		// staminaBase
				ToInt(cells[2]),		// strenghBase
				ToInt(cells[3]),		// intelligentBase
				ToInt(cells[4]),		// graceBase
				ToInt(cells[5]),		// charmBase
				ToInt(cells[6]),		// moralityBase
				ToInt(cells[7]),		// sensitivityBase
				ToInt(cells[8]),		// cookingBase
				ToInt(cells[9]),		// houseworkBase
				ToInt(cells[10]),		// mannersBase
				ToInt(cells[11]),		// artsBase
				ToInt(cells[12]),		// conversationBase
				ToInt(cells[13]),		// martialArtsBase
				ToInt(cells[14])));		// characterBase
		}
	}
	
	private static ArrayList PrepareArray(ArrayList array)
	{
		if(array == null)
		{
			return new ArrayList();
		}
		array.Clear();
		return array;
	}
	
	/// <summary>
	/// Returns the rows of the table as arrays of cells. A row with fewer cells than the record
	/// needs is reported and left out.
	/// </summary>
	private static ArrayList ReadTable(string path, int columnCount)
	{
		ArrayList rows = new ArrayList();
		
		TextAsset asset = Resources.Load(path) as TextAsset;
		if(asset == null)
		{
			Debug.LogError("PPDataTableLoad: no data table " + path);
			return rows;
		}
		
		string[] lines = asset.text.Split('\n');
		for(int i = 0; i < lines.Length; i++)
		{
			string line = lines[i].TrimEnd('\r');
			if(line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			
			string[] cells = line.Split('\t');
			if(cells.Length < columnCount)
			{
				Debug.LogError(string.Format("PPDataTableLoad: {0} line {1} has {2} columns, {3} needed", path, i + 1, cells.Length, columnCount));
				continue;
			}
			for(int c = 0; c < cells.Length; c++)
			{
				cells[c] = cells[c].Trim();
			}
			rows.Add(cells);
		}
		
		return rows;
	}
	
	private static int ToInt(string cell)
	{
		return int.Parse(cell, NumberStyles.Integer, CultureInfo.InvariantCulture);
	}
	
	private static float ToFloat(string cell)
	{
		return float.Parse(cell, NumberStyles.Float, CultureInfo.InvariantCulture);
	}
	
	private static bool ToBool(string cell)
	{
		return cell == "1" || cell.ToLowerInvariant() == "true";
	}
}
