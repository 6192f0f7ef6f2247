/*
 * Creates a stat gauge object from a prefab. Every MakeStatGauge overload delegates down to the
 * fourteen-argument version, filling what it omits with defaults: Color.black, a delay of 0, a
 * start value of 0, a grade of 0 and a change of 0.
 */
using UnityEngine;

public class PPGauge : MonoBehaviour 
{
	public static GameObject MakeStatGauge( string statName, bool isGoalStat, int maxValue, int currValue, int goalValue, bool isAnimation, float aniSpeed )
	{
		return MakeStatGauge( statName, isGoalStat, maxValue, currValue, goalValue, 0, isAnimation, aniSpeed );
	}

	/// <summary>
	/// Set apart from the overload at 367 only by parameter order: here an int addValue comes
	/// before isAnimation.
	/// </summary>
	public static GameObject MakeStatGauge( string statName, bool isGoalStat, int maxValue, int currValue, int goalValue, int addValue, bool isAnimation, float aniSpeed )
	{
		return MakeStatGauge( statName, isGoalStat, maxValue, currValue, goalValue, addValue, isAnimation, 0, aniSpeed );
	}

	/// <summary>
	/// With gradeValue after isAnimation, a call like (..., goal, true, 2, 1.0f) binds 2 to
	/// gradeValue, and addValue stays 0.
	/// </summary>
	public static GameObject MakeStatGauge( string statName, bool isGoalStat, int maxValue, int currValue, int goalValue, bool isAnimation, int gradeValue, float aniSpeed )
	{
		return MakeStatGauge( statName, isGoalStat, maxValue, currValue, goalValue, 0, isAnimation, gradeValue, aniSpeed );
	}
	
	public static GameObject MakeStatGauge( string statName, bool isGoalStat, int maxValue, int currValue, int goalValue, int addValue, bool isAnimation, int gradeValue, float aniSpeed )
	{
		return MakeStatGauge( statName, Color.black, isGoalStat, maxValue, currValue, goalValue, addValue, isAnimation, 0.0f, 0, gradeValue, 0, 0.0f, aniSpeed );
	}

	/// <summary>
	/// The only shortcut that sets aniStartValue, and it forces isGoalStat to false.
	/// </summary>
	public static GameObject MakeStatGauge( string statName, int maxValue, int currValue, int goalValue, bool isAnimation, int aniStartValue, float aniSpeed )
	{
		return MakeStatGauge( statName, Color.black, false, maxValue, currValue, goalValue, 0, isAnimation, 0.0f, aniStartValue, 0, 0, 0.0f, aniSpeed );
	}
	
	public static GameObject MakeStatGauge( string statName, Color statNameColor, bool isGoalStat, int maxValue, int currValue, int goalValue, int addValue,
	                                          bool isAnimation, float aniDealyTime, int aniStartValue, int gradeValue, int statChangeValue, float statChangeAniDelayTime, float aniSpeed )
	{
		// If no prefab exists at this Resources path, Load returns null and Instantiate throws.
		GameObject obj = (GameObject)Instantiate(Resources.Load("Gauge/statGauge"));
		// The prefab must carry a GaugeControl component, or GetComponent returns null and this
		// line throws. Init receives every argument unchanged, in its declared order.
		obj.GetComponent<GaugeControl>().Init( statName, statNameColor, isGoalStat, maxValue, currValue, goalValue, addValue, isAnimation, aniDealyTime, aniStartValue, gradeValue, statChangeValue, statChangeAniDelayTime, aniSpeed );
		return obj;
	}
}
