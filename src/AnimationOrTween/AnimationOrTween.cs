using UnityEngine;

namespace AnimationOrTween
{
	/// <summary>
	/// Animation enableing condition.
	/// </summary>
	
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,		// OnHover(true)
		OnHoverFalse,		// OnHover(false)
		OnPressTrue,		// OnPress(true)
		OnPressFalse,		// OnPress(false)
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
	
	/// <summary>
	/// Animation direction used when playing tweens in a sequence.
	/// </summary>
	
	public enum Direction
	{
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
	
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}
	
	/// <summary>
	/// Sign matches Direction: disable after finishing in that direction.
	/// </summary>
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
