/// <summary>
/// Immutable set of base stats for one non-player character: a name followed by fourteen integer
/// base values, each copied from the constructor argument of the same name.
/// </summary>
public class CNPC
{
	public readonly string 	name;
	public readonly int 	staminaBase;
	public readonly int 	strenghBase;
	public readonly int 	intelligentBase;
	public readonly int 	graceBase;
	public readonly int 	charmBase;
	public readonly int 	moralityBase;
	public readonly int 	sensitivityBase;
	public readonly int 	cookingBase;
	public readonly int 	houseworkBase;
	public readonly int 	mannersBase;
	public readonly int 	artsBase;
	public readonly int 	conversationBase;
	public readonly int 	martialArtsBase;
	public readonly int 	characterBase;
	                        
	/// <summary>
	/// All fourteen stat parameters are int, so the compiler cannot catch a value passed in the
	/// wrong position; callers must follow the declared order exactly.
	/// </summary>
	public CNPC(
		string 	name,
		int 	staminaBase,
		int 	strenghBase,
		int 	intelligentBase,
		int 	graceBase,
		int 	charmBase,
		int 	moralityBase,
		int 	sensitivityBase,
		int 	cookingBase,
		int 	houseworkBase,
		int 	mannersBase,
		int 	artsBase,
		int 	conversationBase,
		int 	martialArtsBase,
		int 	characterBase)
	{
		// Nothing is validated or clamped; each argument, negative or not, is stored exactly as
		// given.
		this.name 				= 	name;
		this.staminaBase 		= 	staminaBase;
		this.strenghBase 		= 	strenghBase;
		this.intelligentBase	= 	intelligentBase;
		this.graceBase			= 	graceBase;
		this.charmBase			= 	charmBase;
		this.moralityBase		= 	moralityBase;
		this.sensitivityBase	= 	sensitivityBase;
		this.cookingBase		= 	cookingBase;
		this.houseworkBase		= 	houseworkBase;
		this.mannersBase		= 	mannersBase;
		this.artsBase			= 	artsBase;
		this.conversationBase	= 	conversationBase;
		this.martialArtsBase	= 	martialArtsBase;
		this.characterBase		= 	characterBase;
	}
}
