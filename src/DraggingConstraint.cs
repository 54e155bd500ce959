using UnityEngine;

// Base of the constraints held by an accessory's dragging controller: they act on the accessory
// in the space of its surface's origin
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint")]
public abstract class DraggingConstraint : MonoBehaviour
{
	public AccessoryDraggingController draggingController;

	#region Accessors
	public Accessory Accessory
	{
		get { return draggingController.Accessory; }
	}

	public BuildingSurface Surface
	{
		get { return draggingController.surfaceDraggingInfos.Surface; }
	}

	// While the user drags the accessory
	protected bool IsDragging
	{
		get { return Accessory.draggableObject.draggingHandle.IsDragging; }
	}
	#endregion

	#region Utils
	// Accessory center in the space of the surface's origin
	protected Vector3 GetPositionInSurfaceSpace(BuildingSurface a_rSurface)
	{
		return a_rSurface.Origin.transform.InverseTransformPoint(Accessory.transform.position);
	}

	protected void SetPositionInSurfaceSpace(BuildingSurface a_rSurface, Vector3 a_f3Position)
	{
		Accessory.transform.position = a_rSurface.Origin.transform.TransformPoint(a_f3Position);
	}

	// Width of a panel of the surface: roof panels on the roof, wall panels elsewhere
	protected static float GetPanelWidth(BuildingSurface a_rSurface)
	{
		if (a_rSurface.surfaceType == ESurfaceType.Roof)
		{
			return BuildingShapeAndDimensions.Instance.RoofPanelWidth;
		}
		return BuildingShapeAndDimensions.Instance.WallPanelWidth;
	}
	#endregion
}
