/// <summary>
/// Holds the stat effects of one schedule type and grade as five type/value pairs in parallel
/// arrays, alongside a mutable record of a schedule's item index, remaining and total days, and
/// gold.
/// </summary>
public class CScheduleStatItem
{
	public readonly int scheduleType;
	public readonly int scheduleGrade;
	
	public readonly int[] statType;
	public readonly float[] statValue;

	public CScheduleStatItem(int scheduleType, int scheduleGrade, 
								 int T0, float V0,
								 int T1, float V1,
								 int T2, float V2,
								 int T3, float V3,
								 int T4, float V4)
	{
		this.scheduleType = 	scheduleType;
		this.scheduleGrade = 	scheduleGrade;
		
		// Both arrays always have length five, so statType[i] always pairs with statValue[i].
		statType = new int[5];
		statValue = new float[5];

		statType[0] =	T0;
		statValue[0] = 	V0;
		statType[1] =	T1;
		statValue[1] = 	V1;
		statType[2] =	T2;
		statValue[2] = 	V2;
		statType[3] =	T3;
		statValue[3] = 	V3;
		statType[4] =	T4;
		statValue[4] = 	V4;
	}
}

public class CScheduleItem
{
	public int itemIndex;
	public int remainDays;	
	public int totalDays;
	
	public int gold;
}
