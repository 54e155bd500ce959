/*
 * Pins the object to the left or right edge of a camera's view every frame, keeping its viewport
 * height and depth.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Ratio/ScreenAnchor")]
public class ScreenAnchor : MonoBehaviour
{
	public Camera anchorCamera;
	public EScreenAnchorType anchorType;
	
	void LateUpdate()
	{
		if(CheckForScreenChange())
		{
			UpdateAnchorPosition();
		}
	}
	
	bool CheckForScreenChange()
	{
		// Always true, so the anchor is recomputed every frame.
		return true;
	}
	
	void UpdateAnchorPosition()
	{
		Vector3 point = anchorCamera.WorldToViewportPoint(transform.position);
		
		// Other anchor types leave x unchanged, so the position only makes a round trip through
		// viewport space.
		switch(anchorType)
		{
		case EScreenAnchorType.Left:
			point.x = 0;
			break;
		case EScreenAnchorType.Right:
			point.x = 1;
			break;
		}
		
		transform.position = anchorCamera.ViewportToWorldPoint(point);
	}
	
	void OnDrawGizmosSelected()
	{
		Color previousColor = Gizmos.color;
		Gizmos.color = Color.red;
		Gizmos.DrawSphere(transform.position, 0.1f);
		Gizmos.color = previousColor;
	}
}
