/*
 * Limits a horizontal size handle while it resizes an accessory in a bay. Each public entry point
 * hands the base class's size or position computation a callback that receives a candidate
 * abscissa and the handle type, and returns ConstrainPosition's clamped value. ConstrainPosition
 * builds a left and a right boundary from the bay's columns, the surface's forbidden zones and the
 * area's studs, then clamps the abscissa between them.
 */
using UnityEngine;
using System.Collections.Generic;

// The sizes and positions a horizontal size handle allows inside the accessory's bay, between the studs of
// its inter-girts area (the controls' limits when the accessory has no surface-wide areas)
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_SnapOnStud")]
public class HandleDraggingConstraint_SnapOnStud : HandleDraggingConstraint
{
	#region STATIC

	public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		// Passes true, where the girt variants pass false.
		return ComputeConstrainedSize( a_fWantedSize, a_rSelectedAccessory, a_rBay.Surface, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rBay, a_rInterGirtsArea));
	}

	public static float ComputeConstrainedPositionMin( float a_fWantedLeft, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		return ComputeConstrainedPositionMin( a_fWantedLeft, a_rSelectedAccessory, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rBay, a_rInterGirtsArea));
	}

	public static float ComputeConstrainedPositionMax( float a_fWantedRight, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		return ComputeConstrainedPositionMax( a_fWantedRight, a_rSelectedAccessory, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rBay, a_rInterGirtsArea));
	}

	#endregion

	#region POSITION CONSTRAINT

	// Clamps the abscissa (surface space) of a side of the accessory between the studs around its center,
	// one forbidden zone thickness away, and inside the bay's columns
	private static float ConstrainPosition( float a_fHandleAbscisse, ESelectionHandleType a_eHandleType, Accessory a_rSelectedAccessory, BuildingSurfaceBay a_rBay, InterGirtsArea a_rInterGirtsArea)
	{
		// Without an area the abscissa comes back unchanged.
		if( a_rInterGirtsArea != null)
		{
			BuildingSurface rSurface = a_rBay.Surface;
			float fHalfPillarWidth = Parameters_Columns.Instance.ColumnHalfWidth;

			float fForbiddenZoneOffset = 0f;
			// Only Left and Right handles get an offset; any other handle type keeps 0 and is
			// clamped as it is.
			switch( a_eHandleType)
			{
				case ESelectionHandleType.Left:
					fForbiddenZoneOffset = - Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
					break;
				case ESelectionHandleType.Right:
					fForbiddenZoneOffset = + Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
					break;
			}

			// The abscissa is shifted out by the thickness before the clamp and shifted back after
			// it. With a thickness of 0.1, a left handle at 2.0 is tested at 1.9. Against a left
			// boundary of 2.0 it clamps to 2.0 and returns 2.1, so the side stays one thickness
			// inside the boundary.
			a_fHandleAbscisse += fForbiddenZoneOffset;

			// The accessory's center, in surface origin space like the handle, is passed with
			// every anchor end to the bound updates below.
			float fAccessoryCenter = rSurface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position).x;

			float fBayPositionOffset = a_rBay.transform.localPosition.x;

			// The bay's columns
			float fBoundaryLeft = fBayPositionOffset + fHalfPillarWidth;
			// Example: a bay at x 4 with a width of 3 and a half column of 0.1 gives boundaries of
			// 4.1 and 6.9.
			float fBoundaryRight = fBayPositionOffset + a_rBay.Polygon.ComputeLocalWidth() - fHalfPillarWidth;

			float fForbiddenZoneThickness = 0;
			// Ridge pole accessories ask for the surface's forbidden zones with a thickness of 0.
			if( !a_rSelectedAccessory.IsARidgePoleAccessory)
			{
				fForbiddenZoneThickness = Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
			}

			List<SnapAnchor> anchors = WallFrames.Instance.GetSurfaceForbiddenZones( rSurface).GetHorizontalAnchors(
				a_rSelectedAccessory, 0f, fForbiddenZoneThickness
			);

			// The studs of the area, but the accessory's own
			SnapAnchor anchorToIgnore = null;
			// Leaving out the accessory's own stud keeps it from bounding the accessory it frames.
			Stud accessoryStud = a_rInterGirtsArea.GetAccessoryStud( a_rSelectedAccessory);
			if( accessoryStud != null)
			{
				anchorToIgnore = accessoryStud.Anchor;
			}

			foreach( Stud stud in a_rInterGirtsArea.Studs.StudsList)
			{
				if( stud.Anchor != anchorToIgnore)
				{
					// Stud anchors are in bay space. Offsetting by the bay's x puts them in the
					// space of the boundaries, as was done for the columns above.
					SnapAnchor newAnchor = new SnapAnchor( stud.Anchor);
					newAnchor.Offset( fBayPositionOffset);
					anchors.Add( newAnchor);
				}
			}

			foreach( SnapAnchor anchor in anchors)
			{
				// Both ends of every anchor go to both updates, so either end may become the left
				// or the right boundary.
				HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsInf( anchor.Max, fAccessoryCenter, ref fBoundaryLeft);
				HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsInf( anchor.Min, fAccessoryCenter, ref fBoundaryLeft);
				HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsSup( anchor.Min, fAccessoryCenter, ref fBoundaryRight);
				HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsSup( anchor.Max, fAccessoryCenter, ref fBoundaryRight);
			}

			a_fHandleAbscisse = Mathf.Clamp( a_fHandleAbscisse, fBoundaryLeft, fBoundaryRight);

			a_fHandleAbscisse -= fForbiddenZoneOffset;
		}

		return a_fHandleAbscisse;
	}

	#endregion
}
