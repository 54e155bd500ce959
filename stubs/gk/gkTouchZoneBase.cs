// Stand-in for the toolkit's touch zone: the screen area where the button on its object takes touches.
using UnityEngine;

public abstract class gkTouchZoneBase : MonoBehaviour
{
	public bool ContainsScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera)
	{
		return enabled && gameObject.activeInHierarchy && _ContainsScreenPoint(a_f2ScreenPoint, a_rCamera);
	}

	protected abstract bool _ContainsScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera);
}
