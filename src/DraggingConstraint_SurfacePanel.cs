using UnityEngine;

// Keeps the accessory on whole panels of its surface: its left side on a panel joint, inside the surface
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_SurfacePanel")]
public class DraggingConstraint_SurfacePanel : DraggingConstraint
{
	public void UpdateConstraint()
	{
		BuildingSurface rSurface = Surface;
		if (rSurface != null)
		{
			float fPanelWidth = GetPanelWidth(rSurface);
			float fWidth = Accessory.size.Width;
			Vector3 f3Position = GetPositionInSurfaceSpace(rSurface);

			// Nearest panel joint
			float fLeft = Mathf.Round((f3Position.x - fWidth * 0.5f) / fPanelWidth) * fPanelWidth;

			// The last joint that keeps the right side on the surface's panels
			float fMaxLeft = Mathf.FloorToInt((rSurface.Polygon.ComputeLocalWidth() - fWidth) / fPanelWidth) * fPanelWidth;
			fLeft = Mathf.Max(Mathf.Min(fLeft, fMaxLeft), 0.0f);

			f3Position.x = fLeft + fWidth * 0.5f;
			SetPositionInSurfaceSpace(rSurface, f3Position);
		}
	}
}
