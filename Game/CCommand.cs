/// <summary>
/// A battle card. number is 1-9, or 0 for a super or counter card; color is 0-2 for a normal card,
/// or an ActorCounterCommand / NPCCounterCommand value for a special one.
/// </summary>
public class CCommand
{
	public int number;
	public int color;
}

/// <summary>
/// One cell of the 3x3 bingo board; card number n lands in cell n-1, and -1 marks an empty cell.
/// </summary>
public class CBINGO_DATA
{
	public int number;
	public int color;
}
