using UnityEngine;
using System.Collections;

/// <summary>
/// The daughter's current goal (mission). DefaultScene makes one at a month start when no event
/// fires and none is set, and checks it at each month start: done is a success with its reward,
/// past its time a failure; either way it is then cleared. It belongs to the actor it was made with
/// and is saved with the game as PPSaveData06.sav.
/// The talk type (Defines.MISSION_TALK_TYPE_*) picks the daughter's line: 0 wins in the arena,
/// 1 a schedule to do more, 2 a stat of her dream job to raise, 3-7 a stat that mends her mood
/// (sick, out, showing off, princess, fat), 8 stamina, 9 morality.
/// </summary>
public class PPMission
{
	private const int ARENA_WIN_GOAL = 3;
	private const int SCHEDULE_GOAL = 2;		// blocks of the schedule
	private const int STAT_GOAL = 30;
	private const int MISSION_DAYS = 90;

	private PPActor actor;

	private int talkType;		// -1: no mission
	private int scheduleIndex;
	private int abilityIndex;
	private int startValue;		// the masterly or stat when the mission was made
	private int goalValue;		// what it must gain (arena: the wins)
	private int limitDay;		// the gameDay the mission must be done by

	public PPMission(PPActor actor)
	{
		this.actor = actor;
		ClearAllMission();
	}

	public bool IsMissionEmpty()
	{
		return talkType < 0;
	}

	public void ClearAllMission()
	{
		talkType = -1;
		scheduleIndex = 0;
		abilityIndex = 0;
		startValue = 0;
		goalValue = 0;
		limitDay = 0;
	}

	public void MakeNewMission()
	{
		ClearAllMission();

		// A troubled mood asks for the stat that mends it.
		switch (actor.currentGameActorStatus)
		{
		case eActorStatus.Sick:				SetStatMission(Defines.MISSION_TALK_TYPE_ILL, eStat.aStamina); break;
		case eActorStatus.Out:				SetStatMission(Defines.MISSION_TALK_TYPE_OUT, eStat.aGrace); break;
		case eActorStatus.OverIntelligent:	SetStatMission(Defines.MISSION_TALK_TYPE_M2, eStat.aCharacter); break;
		case eActorStatus.OverCharm:		SetStatMission(Defines.MISSION_TALK_TYPE_PRINCESS, eStat.aIntelligent); break;
		case eActorStatus.Fat:				SetStatMission(Defines.MISSION_TALK_TYPE_FAT, eStat.aCharm); break;
		case eActorStatus.Bad:				SetStatMission(Defines.MISSION_TALK_TYPE_MORAL, eStat.aMorality); break;
		default:
			switch (PPUtil.GetRandom(0, 4))
			{
			case 0:
				talkType = Defines.MISSION_TALK_TYPE_ARENA;
				goalValue = ARENA_WIN_GOAL;
				break;
			case 1:
				talkType = Defines.MISSION_TALK_TYPE_GOAL0;
				scheduleIndex = PickSchedule();
				startValue = actor.GetMasterly((eSchedule)scheduleIndex);
				goalValue = SCHEDULE_GOAL;
				break;
			case 2:
				SetStatMission(Defines.MISSION_TALK_TYPE_GOAL1, PickGoalStat());
				break;
			default:
				SetStatMission(Defines.MISSION_TALK_TYPE_STAMINA, eStat.aStamina);
				break;
			}
			break;
		}
		limitDay = actor.gameDay + MISSION_DAYS;
	}

	private void SetStatMission(int type, eStat stat)
	{
		talkType = type;
		abilityIndex = (int)stat;
		startValue = actor.GetAbility(stat);
		goalValue = STAT_GOAL;
	}

	// A lesson or a part-time work the daughter is old enough for.
	private int PickSchedule()
	{
		ArrayList allowed = new ArrayList();
		for (int i = (int)eSchedule.tiCareFrog; i < (int)eSchedule._End; i++)
		{
			int gold = 0;
			int iconIndex = 0;
			int needAge = 0;
			PPSchedule.GetScheduleInfo(actor, (eSchedule)i, ref iconIndex, ref gold, ref needAge, false);
			if (needAge <= actor.GetAge())
			{
				allowed.Add(i);
			}
		}
		return allowed.Count > 0 ? (int)allowed[PPUtil.GetRandom(0, allowed.Count)] : (int)eSchedule.tiHouseWatering;
	}

	// A stat that the dream job (the chosen ending) asks for; any stat when it asks for none.
	private eStat PickGoalStat()
	{
		ArrayList goalStats = new ArrayList();
		for (int i = (int)eStat.aStamina; i <= (int)eStat.aCharacter; i++)
		{
			eASGType asgType = eASGType.None;
			int goalStatValue = 0;
			int compareStatIndex = 0;
			if (PPEnding.GetGoalStatValuesWithStatIndex(actor.actorEndingIndex, (eStat)i, ref asgType, ref goalStatValue, ref compareStatIndex))
			{
				goalStats.Add(i);
			}
		}
		if (goalStats.Count == 0)
		{
			return (eStat)PPUtil.GetRandom((int)eStat.aStamina, (int)eStat.aCharacter + 1);
		}
		return (eStat)(int)goalStats[PPUtil.GetRandom(0, goalStats.Count)];
	}

	public int GetMissionTalkType()
	{
		return talkType;
	}

	public int GetMissionScheduleIndex()
	{
		return scheduleIndex;
	}

	public int GetMissionAbilityIndex()
	{
		return abilityIndex;
	}

	// The line under the HUD while the mission is set.
	public string GetMissionExplain()
	{
		if (talkType == Defines.MISSION_TALK_TYPE_ARENA)
		{
			return string.Format(PPUtil.NSLocalizedString("대련장에서 {0}승 하기"), goalValue);
		}
		if (talkType == Defines.MISSION_TALK_TYPE_GOAL0)
		{
			string scheduleName = string.Empty;
			string comment = string.Empty;
			int iconIndex = 0;
			PPSchedule.GetScheduleInfo(actor, (eSchedule)scheduleIndex, ref scheduleName, ref comment, ref iconIndex);
			return string.Format(PPUtil.NSLocalizedString("{0} {1}번 더 하기"), scheduleName, goalValue);
		}
		return string.Format(PPUtil.NSLocalizedString("{0} {1} 올리기"), MainGameData.GetStatName((eStat)abilityIndex), goalValue);
	}

	// Arena wins count from when the mission was made (DefaultScene resets its count then).
	public bool IsCompleteMission(int battleWinCount)
	{
		if (talkType == Defines.MISSION_TALK_TYPE_ARENA)
		{
			return battleWinCount >= goalValue;
		}
		if (talkType == Defines.MISSION_TALK_TYPE_GOAL0)
		{
			return actor.GetMasterly((eSchedule)scheduleIndex) - startValue >= goalValue;
		}
		return actor.GetAbility((eStat)abilityIndex) - startValue >= goalValue;
	}

	public bool IsTimeOver()
	{
		return actor.gameDay >= limitDay;
	}

	/// <summary>
	/// type 100 raises the four reputations by 2 each; any other type is an eStat and value is added
	/// to it: the arena and a schedule's reputation +10, a mood's or a body's mission stress -50.
	/// </summary>
	public void GetReward(ref int type, ref int value)
	{
		if (talkType == Defines.MISSION_TALK_TYPE_ARENA)
		{
			type = (int)eStat.aMartialArtsAssessment;
			value = 10;
		}
		else if (talkType == Defines.MISSION_TALK_TYPE_GOAL0)
		{
			type = (int)GetScheduleReputation((eSchedule)scheduleIndex);
			value = 10;
		}
		else if (talkType == Defines.MISSION_TALK_TYPE_GOAL1)
		{
			type = 100;
			value = 2;
		}
		else
		{
			type = (int)eStat.aStress;
			value = -50;
		}
	}

	private static eStat GetScheduleReputation(eSchedule schedule)
	{
		switch (schedule)
		{
		case eSchedule.tiHouseWatering: case eSchedule.tiHouseClean: case eSchedule.tiHouseKnit:
		case eSchedule.tiCookFriedEgg: case eSchedule.tiCookCurry: case eSchedule.tiCookBeef:
			return eStat.aHouseworkAssessment;
		case eSchedule.tiBarClean: case eSchedule.tiBarServing: case eSchedule.tiBarDance:
		case eSchedule.tiDance: case eSchedule.tiManner:
			return eStat.aSocialityAssessment;
		case eSchedule.tiEduElementary: case eSchedule.tiEduMiddle: case eSchedule.tiEduHigh:
		case eSchedule.tiNaturalScience: case eSchedule.tiLanguage: case eSchedule.tiArts:
			return eStat.aArtsAssessment;
		default:
			return eStat.aMartialArtsAssessment;
		}
	}

	public void Load()
	{
		ArrayList dataArr = PPUtil.Load(Defines.GAME_DATA_SAVE_FILE_NAME__MISSION);
		if (dataArr == null || dataArr.Count < 6)
		{
			ClearAllMission();
			return;
		}
		// Save layout: talk type, schedule, stat, start value, goal, limit day.
		talkType = (int)dataArr[0];
		scheduleIndex = (int)dataArr[1];
		abilityIndex = (int)dataArr[2];
		startValue = (int)dataArr[3];
		goalValue = (int)dataArr[4];
		limitDay = (int)dataArr[5];
	}

	public void Save()
	{
		ArrayList dataArr = new ArrayList();
		dataArr.Add(talkType);
		dataArr.Add(scheduleIndex);
		dataArr.Add(abilityIndex);
		dataArr.Add(startValue);
		dataArr.Add(goalValue);
		dataArr.Add(limitDay);
		PPUtil.Save(dataArr, Defines.GAME_DATA_SAVE_FILE_NAME__MISSION);
	}
}
