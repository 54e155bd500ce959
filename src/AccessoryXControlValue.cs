/*
 * Binds a dimension control to the horizontal position of the selected accessory inside its
 * placement referential, as the x of GetPlacementInReferentialSpace. Editing needs the referential
 * to allow horizontal placement. The valid range comes from the position dimension, or from the
 * third-of-a-panel dimension when one exists. It is then narrowed first by keepOnePanelFromSide
 * and then by at most one snapping constraint, in the same order for minimum and maximum.
 */
using UnityEngine;
using gk;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryXControlValue")]
public class AccessoryXControlValue : AccessoryDimensionControlValue
{
	public override bool IsValid ()
	{
		
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		if (accessory == null)
		{
			return false;
		}
		
		// This uses the same test as the width control: the drag must be valid and the accessory
		// must lie on a surface.
		if (accessory.draggingController.draggingValidityInfos.IsDraggingValid &&
			accessory.draggingController.surfaceDraggingInfos.IsOnSurface)
			return true;
		
		return false;
	}
	
	/// <summary>
	/// Both the base rule and the referential's canBePlacedHorizontally flag must hold; the
	/// selected accessory is read without a null check.
	/// </summary>
	public override bool CanBeEdited ()
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		
		return base.CanBeEdited() && 
			   accessory.accessorySelectionParameters.placementReferential.canBePlacedHorizontally;
	}
	
	
	public override bool IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}
	
	/// <summary>
	/// When the dragging controller has a thirdOfAPanelPosition, its dimension replaces the shared
	/// AccessoryDimension.PositionDimension, so the minimum and maximum below follow it.
	/// </summary>
	public override AccessoryDimension GetAccessoryDimension()
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;

		if (accessory != null && accessory.draggingController.thirdOfAPanelPosition != null)
		{
			return accessory.draggingController.thirdOfAPanelPosition.PositionDimension;
		}
		
		return AccessoryDimension.PositionDimension;
	}
	
	
	public override float GetDimensionValue(bool a_bForDisplay = false)
	{
		AccessoryPlacementReferential placementReferential = AccessorySelectionManager.Instance.SelectedAccessory.accessorySelectionParameters.placementReferential;

		return placementReferential.GetPlacementInReferentialSpace().x;
	}
	
	/// <summary>
	/// Only x is replaced; the current y and z of the placement are written back unchanged.
	/// </summary>
	public override void SetDimensionValue (float a_fValue)
	{
		AccessoryPlacementReferential placementReferential = AccessorySelectionManager.Instance.SelectedAccessory.accessorySelectionParameters.placementReferential;
		
		Vector3 placement = placementReferential.GetPlacementInReferentialSpace();
		placement.x = a_fValue;
		placementReferential.SetPlacementInReferentialSpace(placement);
	}
	
	public override float GetMinValidValue()
	{
		AccessorySelection selection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory accessory = selection.SelectedAccessory;
		
		AccessoryDraggingController draggingController = accessory.draggingController;
		
		AccessoryDimension dimension = GetAccessoryDimension();

		float minValue = dimension.ComputeMinValue();
		
		// The position is the accessory's left edge, so the minimum is passed straight to
		// ConstrainPosition.
		if (draggingController.keepOnePanelFromSide != null)
		{
			minValue = draggingController.keepOnePanelFromSide.ConstrainPosition(minValue);
		}

		// Handle surface studs dragging validity
        if (draggingController.surfaceStudsDraggingInfos != null)
        {
			// Surface-stud snapping takes precedence; inter-girts-area snapping applies only when
			// there are no surface-stud infos.
			return HandleDraggingConstraint_SnapOnSurfaceStuds.ComputeConstrainedPositionMin(minValue, accessory, draggingController.surfaceDraggingInfos.Surface, draggingController.interGirtsAreasDraggingInfos.HorizontalInterGirtsAreaList);
        }
		// Handle inter girts area studs dragging validity
        else if (draggingController.interGirtsAreaDraggingInfos != null)
        {
            return HandleDraggingConstraint_SnapOnStud.ComputeConstrainedPositionMin(minValue, accessory, draggingController.bayDraggingInfos.Bay, draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
        }
		
		return minValue;
	}
	
	
	public override float GetMaxValidValue()
	{
		AccessorySelection selection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory accessory = selection.SelectedAccessory;
		
		AccessoryDraggingController draggingController = accessory.draggingController;
		
		AccessoryDimension dimension = GetAccessoryDimension();
		
		float maxValue = dimension.ComputeMaxValue();

		// Take length into account
		if (draggingController.keepOnePanelFromSide != null)
		{
			// The constraint applies to the right edge, which is the position plus the width, and
			// the width is then subtracted back. For example, a maximum of 10 and a width of 2
			// constrain 12; if 11 comes back, the maximum becomes 9.
			float width = accessory.size.Width;
			maxValue = draggingController.keepOnePanelFromSide.ConstrainPosition(maxValue + width) - width;
		}
		
		
		// Handle surface studs dragging validity
        if (draggingController.surfaceStudsDraggingInfos != null)
        {
			// The same precedence as in GetMinValidValue applies: surface studs first, then the
			// inter-girts area of the current bay.
			return HandleDraggingConstraint_SnapOnSurfaceStuds.ComputeConstrainedPositionMax(maxValue, accessory, draggingController.surfaceDraggingInfos.Surface, draggingController.interGirtsAreasDraggingInfos.HorizontalInterGirtsAreaList);
        }
		// Handle inter girts area studs dragging validity
        else if (draggingController.interGirtsAreaDraggingInfos != null)
        {
            return HandleDraggingConstraint_SnapOnStud.ComputeConstrainedPositionMax(maxValue, accessory, draggingController.bayDraggingInfos.Bay, draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
        }
		
		return maxValue;
	}
	
	/// <summary>
	/// The possible maximum is the referential's full x size and does not subtract the accessory
	/// width.
	/// </summary>
	public override float GetMaxPossibleValue()
	{
		AccessoryPlacementReferential placementReferential = AccessorySelectionManager.Instance.SelectedAccessory.accessorySelectionParameters.placementReferential;
		return placementReferential.GetPlacementReferentialSize().x;
	}
}
