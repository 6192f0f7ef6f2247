/// <summary>
/// Mutable pair of an integer ability index and a float update value.
/// </summary>
public class CCacheAbilityItem
{
	public int abilityIndex;
	public float updateValue;
}
