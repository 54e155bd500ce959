/*
 * Binds an editable dimension control to the width of the accessory selected through
 * AccessorySelectionManager, reading and writing accessory.size.Width. The valid maximum starts
 * from the width dimension's own maximum and is narrowed by the dragging controller's constraints.
 * The possible maximum comes from the surface currently being edited instead.
 */
using UnityEngine;
using gk;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryWidthControlValue")]
public class AccessoryWidthControlValue : AccessoryDimensionControlValue
{
	public override bool IsValid ()
	{
		
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		if (accessory == null)
		{
			return false;
		}
		
		// The width is valid only while the accessory's current drag is marked valid and the
		// accessory sits on a surface. A null selection has already returned false.
		if (accessory.draggingController.draggingValidityInfos.IsDraggingValid &&
		    accessory.draggingController.surfaceDraggingInfos.IsOnSurface)
			return true;
		
		return false;
	}
	
	
	public override bool IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}
	
    /// <summary>
    /// Unlike IsValid, this accessor and the ones below read the selection without a null check, so
    /// they need an accessory to be selected.
    /// </summary>
    public override AccessoryDimension GetAccessoryDimension()
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
			return accessory.accessoryParameters.AccessoryParameters.width;
	}
	
	public override float GetDimensionValue(bool a_bForDisplay = false)
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		return accessory.size.Width;
	}
	
	public override void SetDimensionValue (float a_fValue)
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		accessory.size.Width = a_fValue;
	}
	
	/// <summary>
	/// Width has a fixed lower bound of zero.
	/// </summary>
	public override float GetMinValidValue()
	{
		return 0.0f;
	}
	
	public override float GetMaxValidValue()
	{
		AccessorySelection selection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory accessory = selection.SelectedAccessory;
		
        AccessoryDraggingController draggingController = accessory.draggingController;
		
        AccessoryDimension dimension = GetAccessoryDimension();
		
		float maxValue = dimension.ComputeMaxValue();

		// The width is narrowed for keepOnePanelFromSide only when the dragging infos also hold a
		// surface; with no surface the dimension maximum is kept.
		if (draggingController.keepOnePanelFromSide != null)
		{
			BuildingSurface surface = draggingController.surfaceDraggingInfos.Surface;
			if (surface != null)
			{
				maxValue = HandleDraggingConstraint_KeepOnePanelFromSide.ComputeConstrainedSize(maxValue, accessory, surface);
			}
		}
		
		
		// Handle surface studs dragging validity
        if (draggingController.surfaceStudsDraggingInfos != null)
        {
			// Surface-stud snapping is checked before inter-girts-area snapping. At most one of
			// them narrows the value, and when neither applies the earlier maximum is returned.
			return HandleDraggingConstraint_SnapOnSurfaceStuds.ComputeConstrainedSize(maxValue, accessory, draggingController.surfaceDraggingInfos.Surface, draggingController.interGirtsAreasDraggingInfos.HorizontalInterGirtsAreaList);
        }
		// Handle inter girts area studs dragging validity
        else if (draggingController.interGirtsAreaDraggingInfos != null)
        {
            return HandleDraggingConstraint_SnapOnStud.ComputeConstrainedSize(maxValue, accessory, draggingController.bayDraggingInfos.Bay, draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
        }
		
		return maxValue;
	}
	
	
	/// <summary>
	/// The possible maximum ignores the selection and is the local width of the polygon of the
	/// surface that ModeManager is editing.
	/// </summary>
	public override float GetMaxPossibleValue()
	{
		BuildingSurface surface = ModeManager.Instance.EditedSurface;
		return surface.Polygon.ComputeLocalWidth();
	}
}
