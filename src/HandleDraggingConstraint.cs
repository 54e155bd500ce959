/*
 * Abstract base for constraints on dragged size handles. Its accessors reach everything through
 * handleDraggingController.Plug: the size handle, the dragging handle, the dragged transform, the
 * selected accessory, and, from that accessory's dragging controller, its bay, surface and
 * inter-girt areas. The protected helpers forward refresh calls to that controller. The static
 * helpers turn a per-side position limit, passed as a function of a position and the side being
 * limited, into a constrained size or a constrained low-side position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint")]
public abstract class HandleDraggingConstraint : MonoBehaviour {
	#region Accessors
    public AccessorySelectionSizeHandle SizeHandle
    {
        get { return Plug.sizeHandle; }
    }
    #endregion

    #region Accessors
    public gkDraggingHandle DraggingHandle
    {
        get { return Plug.draggingHandle; }
    }
    #endregion

	#region Accessors
    public Transform DraggedTransform
    {
        get { return Plug.handleTransform; }
    }
    #endregion

	#region Accessors
    public BuildingSurfaceBay Bay
    {
        get { return SelectedAccessory.draggingController.bayDraggingInfos.Bay; }
    }
    #endregion

	#region Accessors
    public BuildingSurface Surface
    {
        get { return SelectedAccessory.draggingController.surfaceDraggingInfos.Surface; }
    }
    #endregion

	#region Accessors
    public InterGirtsArea InterGirtsArea
    {
        get { return SelectedAccessory.draggingController.interGirtsAreaDraggingInfos.InterGirtsArea; }
    }
    #endregion

	#region Accessors
    public List<InterGirtsArea> InterGirtsAreaList
    {
        get { return SelectedAccessory.draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList; }
    }
    #endregion

	#region Accessors
    public List<InterGirtsArea> BaysInterGirtsAreaList
    {
        get { return SelectedAccessory.draggingController.interGirtsAreasDraggingInfos.BaysInterGirtsAreaList; }
    }
    #endregion

	#region Derived components access
    public HandleDraggingControllerPlug Plug
	{
		// Every other accessor goes through this, so handleDraggingController must be assigned and
		// must carry a plug.
		get { return handleDraggingController.Plug; }
	}
	#endregion

    #region Accessors
    public Accessory SelectedAccessory
    {
        get { return Plug.accessorySelection.SelectedAccessory; }
    }
    #endregion

	#region Accessors
	public AccessorySelectionParameters SelectionParameters
	{
		get { return SelectedAccessory.accessorySelectionParameters; }
	}
	#endregion

    #region Accessors
    public HandleDraggingController handleDraggingController;
    #endregion

    #region Accessors
    protected GirtDraggingInfos GirtDraggingInfos
    {
        get { return SelectedAccessory.draggingController.girtDraggingInfos; }
    }
    #endregion

    #region Utils
    protected void UpdateForbiddenZone()
    {
        SelectedAccessory.draggingController.addInterGirtsAreaForbiddenZone.UpdateForbiddenZone();
    }

    protected void UpdateGirtAttachement()
    {
        SelectedAccessory.draggingController.attachOnGirt.UpdateGirtAttachement();
    }
    #endregion

    #region Girt Doors
    protected void UpdateStudDraggingInfos()
    {
        SelectedAccessory.draggingController.studDraggingInfos.UpdateInfos();
    }
    #endregion

	#region Limits of a side constraint

	// The size that the side constraint allows around the accessory's centre, across (x) or up (y) its surface
	protected static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, bool a_bHorizontal, Func<float, ESelectionHandleType, float> a_rConstrainSide)
	{
		// The centre is taken in the surface origin's local space, and the positions handed to
		// a_rConstrainSide are in that space.
		Vector3 f3AccessoryCenter = a_rSurface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position);
		float fAccessoryCenter = a_bHorizontal ? f3AccessoryCenter.x : f3AccessoryCenter.y;
		// An accessory that cannot be placed vertically keeps its bottom on its girt: it grows upwards
		if (!a_bHorizontal && !a_rSelectedAccessory.accessorySelectionParameters.placementReferential.canBePlacedVertically)
		{
			// Example: a centre at y 3 and a height of 2 give a bottom at 2. A wanted size of 3
			// asks for a top at 5, and if that is limited to 4.5 the size is 2.5.
			float fBottom = fAccessoryCenter - a_rSelectedAccessory.size.Height * 0.5f;
			return a_rConstrainSide( fBottom + a_fWantedSize, ESelectionHandleType.Top) - fBottom;
		}
		float fMinConstrainedPosition = a_rConstrainSide( fAccessoryCenter - a_fWantedSize * 0.5f, a_bHorizontal ? ESelectionHandleType.Left : ESelectionHandleType.Bottom);
		float fMaxConstrainedPosition = a_rConstrainSide( fAccessoryCenter + a_fWantedSize * 0.5f, a_bHorizontal ? ESelectionHandleType.Right : ESelectionHandleType.Top);

		// Both sides are limited around the fixed centre and the nearer limit wins, which keeps
		// the accessory centred. A centre at 5 and a wanted size of 4 ask for 3 and 7; if 7 is
		// limited to 6.5, the result is min(2, 1.5) × 2 = 3.
		return Mathf.Min( fAccessoryCenter - fMinConstrainedPosition, fMaxConstrainedPosition - fAccessoryCenter) * 2.0f;
	}

	// The lowest position (of its left or bottom side) in the accessory's placement referential
	protected static float ComputeConstrainedPositionMin( float a_fWantedPosition, Accessory a_rSelectedAccessory, bool a_bHorizontal, Func<float, ESelectionHandleType, float> a_rConstrainSide)
	{
		Vector3 f3ReferentialOffset = a_rSelectedAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace();
		float fReferentialOffset = a_bHorizontal ? f3ReferentialOffset.x : f3ReferentialOffset.y;

		// The wanted position is shifted into surface space by the placement referential origin,
		// limited there, and shifted back.
		return a_rConstrainSide( a_fWantedPosition + fReferentialOffset, a_bHorizontal ? ESelectionHandleType.Left : ESelectionHandleType.Bottom) - fReferentialOffset;
	}

	// The highest position, its right or top side kept within the constraint
	protected static float ComputeConstrainedPositionMax( float a_fWantedPosition, Accessory a_rSelectedAccessory, bool a_bHorizontal, Func<float, ESelectionHandleType, float> a_rConstrainSide)
	{
		float fAccessorySize = a_bHorizontal ? a_rSelectedAccessory.size.Width : a_rSelectedAccessory.size.Height;

		// The value passed in and returned is the low side: the high side (low plus size) is
		// limited and the size is taken off again. For example, a width of 2 with 3 asked gives 5;
		// limited to 4.5, the result is 2.5. The lambda forces the side to Right or Top, whatever
		// the inner call passes.
		return ComputeConstrainedPositionMin( a_fWantedPosition + fAccessorySize, a_rSelectedAccessory, a_bHorizontal, ( f, e) => a_rConstrainSide( f, a_bHorizontal ? ESelectionHandleType.Right : ESelectionHandleType.Top)) - fAccessorySize;
	}

	#endregion
}
