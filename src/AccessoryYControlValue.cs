/*
 * Binds a dimension control to the vertical position of the selected accessory in its placement
 * referential, reading and writing y. Editing needs canBePlacedVertically. Unlike the x control,
 * the valid range has no keepOnePanelFromSide step and always goes through a girt snapping
 * constraint. It uses the surface-wide inter-girts areas when they are present, and otherwise the
 * single inter-girts area of the current bay.
 */
using UnityEngine;
using gk;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryYControlValue")]
public class AccessoryYControlValue : AccessoryDimensionControlValue
{
	public override bool IsValid ()
	{
		
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		if (accessory == null)
		{
			return false;
		}
		
		if (accessory.draggingController.draggingValidityInfos.IsDraggingValid &&
			accessory.draggingController.surfaceDraggingInfos.IsOnSurface)
			return true;
		
		return false;
	}
	
	public override bool CanBeEdited ()
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		

		// Both the base rule and the referential's canBePlacedVertically flag must hold.
		return base.CanBeEdited() && 
			   accessory.accessorySelectionParameters.placementReferential.canBePlacedVertically;
	}
	
	public override bool IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}
	
	/// <summary>
	/// This always returns the shared position dimension; there is no third-of-a-panel variant for
	/// y.
	/// </summary>
	public override AccessoryDimension GetAccessoryDimension()
	{
		return AccessoryDimension.PositionDimension;
	}
	
	
	public override float GetDimensionValue(bool a_bForDisplay = false)
	{
		Accessory accessory = AccessorySelectionManager.Instance.SelectedAccessory;
		AccessoryPlacementReferential placementReferential = accessory.accessorySelectionParameters.placementReferential;

		float value = placementReferential.GetPlacementInReferentialSpace().y;
		
		// Only the display value is scaled, and only on roof surfaces, by
		// RoofSurfaceYToRoofHorizontalY. For example, y 2 with a factor of 0.9 displays as 1.8.
		// SetDimensionValue writes surface y without the inverse scaling.
		if (a_bForDisplay && accessory.draggingController.surfaceDraggingInfos.Surface.surfaceType == ESurfaceType.Roof)
			value *= BuildingShapeAndDimensions.Instance.RoofSurfaceYToRoofHorizontalY;
		
		return value;
	}
	
	/// <summary>
	/// Only y is replaced; x and z of the current placement are kept.
	/// </summary>
	public override void SetDimensionValue (float a_fValue)
	{
		AccessoryPlacementReferential placementReferential = AccessorySelectionManager.Instance.SelectedAccessory.accessorySelectionParameters.placementReferential;
		
		Vector3 placement = placementReferential.GetPlacementInReferentialSpace();
		placement.y = a_fValue;
		placementReferential.SetPlacementInReferentialSpace(placement);
	}
	
	
	public override float GetMinValidValue()
	{
		AccessorySelection selection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory accessory = selection.SelectedAccessory;
		
		AccessoryDraggingController draggingController = accessory.draggingController;
		
		AccessoryDimension dimension = GetAccessoryDimension();
		
		float minValue = dimension.ComputeMinValue();

		// Handle inter girts areas studs dragging validity
		if (draggingController.interGirtsAreasDraggingInfos != null)
		{
			// When there are no surface-wide inter-girts infos, the else branch expects
			// bayDraggingInfos and interGirtsAreaDraggingInfos to be set.
			return HandleDraggingConstraint_SnapOnSurfaceGirts.ComputeConstrainedPositionMin(minValue, accessory, draggingController.surfaceDraggingInfos.Surface, draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList);
		}
		// Handle inter girt studs dragging validity
		else
		{
			return HandleDraggingConstraint_SnapOnGirt.ComputeConstrainedPositionMin(minValue, accessory, draggingController.bayDraggingInfos.Bay, draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
		}

	}
	
	public override float GetMaxValidValue()
	{
		AccessorySelection selection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory accessory = selection.SelectedAccessory;
		
		AccessoryDraggingController draggingController = accessory.draggingController;
		
		AccessoryDimension dimension = GetAccessoryDimension();
		
		float maxValue = dimension.ComputeMaxValue();
		
		// Handle inter girts areas studs dragging validity
		if (draggingController.interGirtsAreasDraggingInfos != null)
		{
			return HandleDraggingConstraint_SnapOnSurfaceGirts.ComputeConstrainedPositionMax(maxValue, accessory, draggingController.surfaceDraggingInfos.Surface, draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList);
		}
		// Handle inter girt studs dragging validity
		else
		{
			return HandleDraggingConstraint_SnapOnGirt.ComputeConstrainedPositionMax(maxValue, accessory, draggingController.bayDraggingInfos.Bay, draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
		}
	}
	
	/// <summary>
	/// The possible maximum is the referential's full y size.
	/// </summary>
	public override float GetMaxPossibleValue()
	{
		AccessoryPlacementReferential placementReferential = AccessorySelectionManager.Instance.SelectedAccessory.accessorySelectionParameters.placementReferential;
		return placementReferential.GetPlacementReferentialSize().y;
	}
}
