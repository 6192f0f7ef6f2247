/// <summary>
/// Immutable record of one ending goal: index, name, grade type and two requirement tiers, each a
/// difficulty plus grade and memo strings, with an opened flag.
/// </summary>
public class CEndingGoalItem
{
	public readonly int 	goalIndex;
	public readonly string 	goalName;
	public readonly int 	goalGradeType;
	public readonly int 	goalDifficult1;
	public readonly string 	goalNeedGrade1;
	public readonly string 	goalNeedMemo1;
	public readonly int 	goalDifficult2;
	public readonly string	goalNeedGrade2;
	public readonly string 	goalNeedMemo2;

	/// <summary>
	/// Readonly, so changing the opened state requires building a new instance.
	/// </summary>
	public readonly bool 	isOpened;
	
	public CEndingGoalItem(int 		goalIndex, 
						  string 	goalName, 
							int 	goalGradeType,
							int 	goalDifficult1,
						  string 	goalNeedGrade1,
						  string 	goalNeedMemo1,
							int 	goalDifficult2,
						  string 	goalNeedGrade2,
						  string	goalNeedMemo2,
						  bool 		isOpened)
	{
		// Arguments are stored by position, and tiers 1 and 2 share types, so swapped tier
		// arguments still compile.
		this.goalIndex 		= 	goalIndex;
		this.goalName 		= 	goalName;
		this.goalGradeType 	= 	goalGradeType;
		this.goalDifficult1 = 	goalDifficult1;
		this.goalNeedGrade1 = 	goalNeedGrade1;
		this.goalNeedMemo1 	= 	goalNeedMemo1;
		this.goalDifficult2 = 	goalDifficult2;
		this.goalNeedGrade2	= 	goalNeedGrade2;
		this.goalNeedMemo2 	= 	goalNeedMemo2;
		this.isOpened 		= 	isOpened;
	}
}
