namespace AnimationOrTween
{
	/// <summary>
	/// Tween direction. Specifically tween's perspective - how it starts, which values it starts with.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The numeric values give the play direction as a sign, with Toggle as zero.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Fine-tune the behavior of objects that are being disabled by tweens.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches the Direction after which the object is disabled; zero leaves it
		/// enabled.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Trigger determines whether tween should be activated or deactivated with OnEnable or OnClick events.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The True and False variants fire only on that state of the event, the plain ones on
		/// both.
		/// </summary>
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
	/// Behavior to take when enabling an object.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Chooses whether a disabled object is enabled before the tween plays or left as it is.
		/// </summary>
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}
}
