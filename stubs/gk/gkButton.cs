// Stand-in for the toolkit's touch button: raises onDown, then onClick, when the host's touch
// presses it while it is enabled and active.
using System.Collections.Generic;
using UnityEngine;

public class gkButton : MonoBehaviour
{
	// Enabled buttons on active objects: the ones a touch can reach
	private static readonly List<gkButton> ms_oTouchableButtons = new List<gkButton>();

	public gkTouchButtonController touchButtonController = new gkTouchButtonController();

	public event System.Action onDown;
	public event System.Action onClick;

	// Press state for the button renderers (true on touch down, false on touch up)
	internal event System.Action<bool> onPressStateChange;

	internal static List<gkButton> TouchableButtons
	{
		get { return ms_oTouchableButtons; }
	}

	internal bool IsTouchable
	{
		get { return this != null && enabled && gameObject.activeInHierarchy; }
	}

	// Touch down then up; the click needs the button still touchable after the down
	internal bool Press()
	{
		if (IsTouchable == false)
		{
			return false;
		}
		if (onPressStateChange != null)
		{
			onPressStateChange(true);
		}
		if (onDown != null)
		{
			Engine.Run(onDown);
		}
		if (onPressStateChange != null)
		{
			onPressStateChange(false);
		}
		if (IsTouchable && onClick != null)
		{
			Engine.Run(onClick);
		}
		return true;
	}

	protected void OnEnable()
	{
		ms_oTouchableButtons.Add(this);
	}

	protected void OnDisable()
	{
		ms_oTouchableButtons.Remove(this);
	}
}
