namespace AnimationOrTween
{
	/// <summary>
	/// Common trigger events.
	/// </summary>

	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}

	/// <summary>
	/// Direction that the animation is supposed to play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The values are signs: Reverse (-1) and Forward (1) can be multiplied into a play
		/// direction, and 0 means Toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do with the object the animation is on after the animation is done playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// These reuse the Direction values, so DisableAfterForward matches Forward (1).
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
}
