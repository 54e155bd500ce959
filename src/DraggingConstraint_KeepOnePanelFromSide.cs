using UnityEngine;

// Keeps the accessory one panel (plus a padding) away from the left and right sides of its surface
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_KeepOnePanelFromSide")]
public class DraggingConstraint_KeepOnePanelFromSide : DraggingConstraint
{
	// Distance kept beyond the panel (m)
	public float padding = 0.0f;

	#region Constrain position
	// Clamps an abscissa of the surface's origin space between one panel from each side
	public static float ConstrainPosition(float a_fPosition, BuildingSurface a_rSurface, float a_fPadding)
	{
		float fMargin = GetPanelWidth(a_rSurface) + a_fPadding;
		float fSurfaceWidth = a_rSurface.Polygon.ComputeLocalWidth();

		return Mathf.Clamp(a_fPosition, fMargin, fSurfaceWidth - fMargin);
	}

	// Same on an abscissa of the accessory's placement referential, on the accessory's surface
	public float ConstrainPosition(float a_fPosition)
	{
		float fReferentialOffset = Accessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace().x;

		return ConstrainPosition(a_fPosition + fReferentialOffset, Surface, padding) - fReferentialOffset;
	}
	#endregion

	#region Updates
	// After the mover has dragged the accessory: both of its sides stay in
	private void LateUpdate()
	{
		if (IsDragging && draggingController.surfaceDraggingInfos.IsOnSurface)
		{
			BuildingSurface rSurface = Surface;
			Vector3 f3Position = GetPositionInSurfaceSpace(rSurface);
			float fHalfWidth = Accessory.size.Width * 0.5f;

			f3Position.x = ConstrainPosition(f3Position.x - fHalfWidth, rSurface, padding) + fHalfWidth;
			f3Position.x = ConstrainPosition(f3Position.x + fHalfWidth, rSurface, padding) - fHalfWidth;

			SetPositionInSurfaceSpace(rSurface, f3Position);
		}
	}
	#endregion
}
