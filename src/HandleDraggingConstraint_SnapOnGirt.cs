using UnityEngine;

// The sizes and positions a vertical size handle allows between the girts of the accessory's inter-girts
// area (the controls' limits when the accessory has no surface-wide areas)
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_SnapOnGirt")]
public class HandleDraggingConstraint_SnapOnGirt : HandleDraggingConstraint
{
	#region STATIC

	public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		float fHalfWantedSize = a_fWantedSize * 0.5f;
		float fAccessoryCenter = a_rBay.Surface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position).y;
		float fMinConstrainedPosition = ConstrainPosition( fAccessoryCenter - fHalfWantedSize, a_rBay, a_rInterGirtsArea);
		float fMaxConstrainedPosition = ConstrainPosition( fAccessoryCenter + fHalfWantedSize, a_rBay, a_rInterGirtsArea);

		float fHalfConstrainedSize = Mathf.Min( fAccessoryCenter - fMinConstrainedPosition, fMaxConstrainedPosition - fAccessoryCenter);

		return fHalfConstrainedSize * 2.0f;
	}

	#region CONSTRAINT POSITION

	public static float ComputeConstrainedPositionMin( float a_fWantedBottom, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		float fReferentialOffset = a_rSelectedAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace().y;

		float fConstrainedBottom = ConstrainPosition( a_fWantedBottom + fReferentialOffset, a_rBay, a_rInterGirtsArea);

		return fConstrainedBottom - fReferentialOffset;
	}

	public static float ComputeConstrainedPositionMax( float a_fWantedTop, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		float fReferentialOffset = a_rSelectedAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace().y;

		float fAccessoryHeight = a_rSelectedAccessory.size.Height;

		float fConstrainedTop = ConstrainPosition( a_fWantedTop + fReferentialOffset + fAccessoryHeight, a_rBay, a_rInterGirtsArea);

		return fConstrainedTop - fReferentialOffset - fAccessoryHeight;
	}

	#endregion

	#endregion

	#region POSITION CONSTRAINT

	// Clamps the ordinate (surface space) of a side of the accessory between the top of the lower girt
	// and the bottom of the upper girt of the area
	private static float ConstrainPosition( float a_fHandleOrdinate, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		if( a_rInterGirtsArea != null)
		{
			float fBayPositionOffset = a_rBay.transform.localPosition.y;

			a_fHandleOrdinate = Mathf.Clamp( a_fHandleOrdinate,
											 fBayPositionOffset + a_rInterGirtsArea.BottomGirt.Max,
											 fBayPositionOffset + a_rInterGirtsArea.TopGirt.Min);
		}

		return a_fHandleOrdinate;
	}

	#endregion
}
