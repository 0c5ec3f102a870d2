/*
 * Enums that configure animation and tween playback: when to enable, when to disable, which
 * direction to play, and which input event starts it.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay
	}

	public enum DisableCondition
	{
		DoNotDisable = 0,
		DisableAfterForward = 1,
		/// <summary>
		/// Values mirror the Direction signs.
		/// </summary>
		DisableAfterReverse = -1,
	}

	public enum Direction
	{
		Forward = 1,
		Toggle = 0,
		Reverse = -1
	}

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
}
