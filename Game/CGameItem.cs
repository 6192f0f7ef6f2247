/// <summary>
/// Immutable description of one game item built from fourteen positional constructor arguments:
/// index, name and comment text, an age limit, two ability type/value pairs, one extra ability
/// pair, a gold amount, an icon index, and a type and subtype.
/// </summary>
public class CGameItem
{
	// 1인자
	public readonly int itemIndex;
	
	// 2인자
	public readonly string itemName;
	
	// 3인자
	public readonly string itemComment;
	
	// 4인자
	public readonly int itemAgeLimit;
	
	// 5인자
	public readonly int itemAbilityType0;
	
	// 6인자
	public readonly int itemAbilityValue0;
	
	// 7인자
	public readonly int itemAbilityType1;

	// 8인자
	public readonly int itemAbilityValue1;
	
	// 9인자
	public readonly int itemSAbilityType0;
	
	// 10인자
	public readonly int itemSAbilityValue0;
	
	// 11인자
	public readonly int itemGold;

	// 12인자
	public readonly int itemIconIndex;

	/// <summary>
	/// Type and subtype are the thirteenth and fourteenth constructor arguments, beyond the twelve
	/// columns listed in the constructor's header comment.
	/// </summary>
	public readonly int itemType;
	public readonly int itemSubType;

	public CGameItem(
		//index	name	comment	ageLimit	abilityType0	abilityValue0	abilityType1	abilityValue1	sabilityType0	sabilityValue0	gold	iconIndex
		int index, 
		string name, 
		string comment, 
		int ageLimit, 
		int abilityType0, 
		int abilityValue0, 
		int abilityType1, 
		int abilityValue1, 
		int sabilityType0, 
		int sabilityValue0, 
		int gold, 
		int iconIndex,
		int itemType,
		int itemSubType)
	{
		// Most parameters are int, so an argument given out of order still compiles and silently
		// lands in the wrong field.
		itemIndex =  index;
		itemName =  name;
		itemComment =  comment;
		itemAgeLimit =  ageLimit;
		itemAbilityType0 =  abilityType0;
		itemAbilityValue0 =  abilityValue0;
		itemAbilityType1 =  abilityType1;
		itemAbilityValue1 =  abilityValue1;
		itemSAbilityType0 =  sabilityType0;
		itemSAbilityValue0 =  sabilityValue0;
		itemGold =  gold;
		itemIconIndex =  iconIndex;
		this.itemType = itemType;
		this.itemSubType = itemSubType;
	}
}
