using UnityEngine;

// The sizes and positions a vertical size handle allows between the girts of the accessory's inter-girts
// area (the controls' limits when the accessory has no surface-wide areas)
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_SnapOnGirt")]
public class HandleDraggingConstraint_SnapOnGirt : HandleDraggingConstraint
{
	#region STATIC

	public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		return ComputeConstrainedSize( a_fWantedSize, a_rSelectedAccessory, a_rBay.Surface, false, ( f, e) => ConstrainPosition( f, a_rBay, a_rInterGirtsArea));
	}

	public static float ComputeConstrainedPositionMin( float a_fWantedBottom, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		return ComputeConstrainedPositionMin( a_fWantedBottom, a_rSelectedAccessory, false, ( f, e) => ConstrainPosition( f, a_rBay, a_rInterGirtsArea));
	}

	public static float ComputeConstrainedPositionMax( float a_fWantedTop, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		return ComputeConstrainedPositionMax( a_fWantedTop, a_rSelectedAccessory, false, ( f, e) => ConstrainPosition( f, a_rBay, a_rInterGirtsArea));
	}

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
