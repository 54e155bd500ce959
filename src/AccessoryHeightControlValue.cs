/*
 * Binds a dimension control to the height of the accessory selected in AccessorySelectionManager.
 * It counts as valid only while that accessory's drag state is valid and on a surface, and as
 * empty only when nothing is selected, so an accessory that is selected but not placed is neither.
 * The other getters dereference the selection without a null check and rely on callers testing
 * IsValid first. The possible height comes from the edited surface's polygon, and girt areas found
 * in the drag state narrow the valid max.
 */
using UnityEngine;


[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryHeightControlValue")]
public class AccessoryHeightControlValue : AccessoryDimensionControlValue
{
	#region Functions

	public override bool IsValid()
	{
		Accessory oSelectedAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
		if( oSelectedAccessory == null )
			return false;

		AccessoryDraggingController oDraggingController = oSelectedAccessory.draggingController;

		// <summary>
		/// Check the existence of a valid dragging
		if( oDraggingController.draggingValidityInfos.IsDraggingValid && oDraggingController.surfaceDraggingInfos.IsOnSurface )
		{
			return true;
		}

		return false;
	}


	public override bool IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}


	public override AccessoryDimension GetAccessoryDimension()
	{
		Accessory oSelectedAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
		return oSelectedAccessory.accessoryParameters.AccessoryParameters.height;
	}
	

	public override float GetDimensionValue( bool a_bForDisplay = false )
	{
		Accessory oSelectedAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
		// Returns the same height whether or not the display form is requested.
		return oSelectedAccessory.size.Height;
	}


	public override void SetDimensionValue( float a_fValue )
	{
		Accessory oSelectedAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
		oSelectedAccessory.size.Height = a_fValue;
	}


	public override float GetMinValidValue()
	{
		// With zero here, the control's Max of the valid and possible minimum resolves to the
		// dimension's ComputeMinValue whenever that is not negative.
		return 0;
	}


	//  Gets the maximum height allowed at the current position
	public override float GetMaxValidValue()
	{
		AccessorySelection oAccessorySelection = AccessorySelectionManager.Instance.accessorySelection;
		Accessory oSelectedAccessory = oAccessorySelection.SelectedAccessory;
		AccessoryDraggingController oDraggingController = oSelectedAccessory.draggingController;
		AccessoryDimension oAccessoryDimension = GetAccessoryDimension();

		// Starts from the dimension's own maximum and hands it to a girt constraint when the drag
		// state carries one.
		float fConstrainedSize = oAccessoryDimension.ComputeMaxValue();

		// <summary>
		// Check if the accessory is placed in the middle of an inter girts area
		if( oDraggingController.interGirtsAreasDraggingInfos != null )
		{
			// The plural inter-girts areas info is checked first and wins when both are set; with
			// neither, the dimension maximum is returned unchanged.
			return HandleDraggingConstraint_SnapOnSurfaceGirts.ComputeConstrainedSize( fConstrainedSize, oSelectedAccessory, oDraggingController.surfaceDraggingInfos.Surface, oDraggingController.interGirtsAreasDraggingInfos.BaysInterGirtsAreaList );
		}
		else if( oDraggingController.interGirtsAreaDraggingInfos != null )
		{
			return HandleDraggingConstraint_SnapOnGirt.ComputeConstrainedSize( fConstrainedSize, oSelectedAccessory, oDraggingController.bayDraggingInfos.Bay, oDraggingController.interGirtsAreaDraggingInfos.InterGirtsArea );
		}

		return fConstrainedSize;
	}



	//  Gets the local height of the edited surface
	public override float GetMaxPossibleValue()
	{
		// Reads ModeManager's EditedSurface, not the surface held in the accessory's drag state.
		BuildingSurface surface = ModeManager.Instance.EditedSurface;
		return surface.Polygon.ComputeLocalHeight();
	}
	#endregion
}
