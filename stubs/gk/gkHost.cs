// Host entry, NOT a toolkit API: stands in for the touch input that the toolkit reads on the
// device. The example and the tests press buttons, drag handles and touch screen points through it.
using UnityEngine;

public static class gkHost
{
	// True while a transition plays (on an enabled component of an active object): the host runs
	// frames until it is false
	public static bool TransitionsPlaying
	{
		get { return gkTransition.AnyPlaying; }
	}

	// Touch down then up on the button: onDown, then onClick if it is still enabled and active.
	// False when the button is disabled or inactive (it ignores the touch)
	public static bool Press(gkButton a_rButton)
	{
		return a_rButton != null && a_rButton.Press();
	}

	// Touches the screen point seen through the camera: of the enabled buttons on active objects
	// whose object holds a touch zone containing the point, the one with the lowest controller
	// priority is pressed and returned (null when none)
	public static gkButton TouchScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera)
	{
		gkButton rTouchedButton = null;
		foreach (gkButton rButton in gkButton.TouchableButtons.ToArray())
		{
			gkTouchZoneBase rTouchZone = rButton.IsTouchable ? rButton.GetComponent<gkTouchZoneBase>() : null;
			if (rTouchZone != null && rTouchZone.ContainsScreenPoint(a_f2ScreenPoint, a_rCamera)
				&& (rTouchedButton == null || rButton.touchButtonController.ControllerUpdatePriority < rTouchedButton.touchButtonController.ControllerUpdatePriority))
			{
				rTouchedButton = rButton;
			}
		}
		if (rTouchedButton != null)
		{
			rTouchedButton.Press();
		}
		return rTouchedButton;
	}

	// Drags the handle by a world offset during one frame: the handle is dragging through that
	// frame, its movers move their transforms in Update and LateUpdate constraints see the drag.
	// False when the handle is disabled or inactive
	public static bool Drag(gkDraggingHandle a_rHandle, Vector3 a_f3WorldDelta)
	{
		if (a_rHandle == null || a_rHandle.enabled == false || a_rHandle.gameObject.activeInHierarchy == false)
		{
			return false;
		}
		a_rHandle.BeginDrag(a_f3WorldDelta);
		try
		{
			EngineHost.RunFrame();
		}
		finally
		{
			a_rHandle.EndDrag();
		}
		return true;
	}
}
