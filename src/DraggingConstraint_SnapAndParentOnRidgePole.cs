using UnityEngine;

// Puts a ridge pole accessory among the accessories of the roof surface it is on, its center on the ridge
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_SnapAndParentOnRidgePole")]
public class DraggingConstraint_SnapAndParentOnRidgePole : DraggingConstraint
{
	public void UpdateConstraint()
	{
		BuildingSurface rSurface = Surface;
		if (rSurface != null && rSurface.surfaceType == ESurfaceType.Roof)
		{
			Transform rAccessoryTransform = Accessory.transform;
			Transform rAccessoriesTransform = rSurface.Accessories.transform;

			// Parented with the surface's orientation, as restored accessories are
			if (rAccessoryTransform.parent != rAccessoriesTransform)
			{
				rAccessoryTransform.parent = rAccessoriesTransform;
				rAccessoryTransform.localRotation = Quaternion.identity;
				rAccessoryTransform.localScale = Vector3.one;
			}

			// The ridge is the top of the roof surface
			Vector3 f3Position = GetPositionInSurfaceSpace(rSurface);
			f3Position.y = rSurface.Polygon.ComputeLocalHeight();
			SetPositionInSurfaceSpace(rSurface, f3Position);
		}
	}
}
