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
	// 상점 아이템 정보: CGameItem; the game reads gameItemArray[itemIndex], so the rows go in index order
	public void LoadGameItemArray(ref ArrayList gameItemArray)
	{
		gameItemArray = PrepareArray(gameItemArray);
		
		foreach(string[] cells in ReadTable("Data/GameItem"))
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
			gameItemArray.Add(gameItem);
		}
	}
	
	// 엔딩 목표 정보: CEndingGoalItem, list position == goalIndex
	public void LoadEndingGoalArray(ref ArrayList endingGoalArray)
	{
		endingGoalArray = PrepareArray(endingGoalArray);
		
		foreach(string[] cells in ReadTable("Data/EndingGoal"))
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
			endingGoalArray.Add(goalItem);
		}
	}
	
	// 일정정보: CScheduleStatItem, five stat slots a row
	public void LoadScheduleStatArray(ref ArrayList scheduleStatArray)
	{
		scheduleStatArray = PrepareArray(scheduleStatArray);
		
		foreach(string[] cells in ReadTable("Data/ScheduleStat"))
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
		
		foreach(string[] cells in ReadTable("Data/NPC"))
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
		array.Clear();
		return array;
	}
	
	// The rows of the table, each an array of its cells.
	private static ArrayList ReadTable(string path)
	{
		ArrayList rows = new ArrayList();
		TextAsset asset = Resources.Load(path) as TextAsset;
		foreach(string line in asset.text.Split('\n'))
		{
			if(line.Trim().Length == 0 || line.StartsWith("#"))
			{
				continue;
			}
			rows.Add(line.TrimEnd('\r').Split('\t'));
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
