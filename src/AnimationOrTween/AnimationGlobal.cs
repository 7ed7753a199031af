/*
 * Shared enums for starting and steering animations or tweens. Direction and DisableCondition use
 * -1, 0 and 1, so their signs line up with reverse and forward play.
 */
using UnityEngine;

namespace AnimationOrTween
{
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
	
	public enum Direction
	{
		Reverse = -1,
		Toggle	=  0,
		Forward =  1,
	}
	
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
	}
	
	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable        =  0,
		DisableAfterForward =  1,
	}
}
