/*
 * Keeps a vertical size handle's ordinate within the girts and under the sloped top of the
 * surface. While a vertical handle is dragged, LateUpdate brings the handle into surface origin
 * space, clamps its y and moves it back. The static entry points give the same clamp, as a
 * callback, to the base class's size and position computations. The clamp starts from the ground
 * and the lowest surface top over the accessory's sides, found by raycasting down onto the surface
 * polygon, and narrows it with the girts of each given area.
 */
using UnityEngine;
using System.Collections.Generic;

// Keeps a vertical size handle between the girts around the accessory in the inter-girts areas of its bays,
// and under the top of its surface
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_SnapOnSurfaceGirts")]
public class HandleDraggingConstraint_SnapOnSurfaceGirts : HandleDraggingConstraint
{
	#region STATIC

	public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
	{
		// Passes false, as the girt variant does, where the stud variants pass true.
		return ComputeConstrainedSize( a_fWantedSize, a_rSelectedAccessory, a_rSurface, false, ( f, e) => ConstrainPosition( f, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
	}

	public static float ComputeConstrainedPositionMin( float a_fWantedBottom, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
	{
		return ComputeConstrainedPositionMin( a_fWantedBottom, a_rSelectedAccessory, false, ( f, e) => ConstrainPosition( f, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
	}

	public static float ComputeConstrainedPositionMax( float a_fWantedTop, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
	{
		return ComputeConstrainedPositionMax( a_fWantedTop, a_rSelectedAccessory, false, ( f, e) => ConstrainPosition( f, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
	}

	#endregion

	#region POSITION CONSTRAINT

	// LateUpdate, after the gkDraggingHandle has moved the handle
	private void LateUpdate()
	{
		// Horizontal handles, and frames with no drag, are left alone.
		if(    DraggingHandle.IsDragging
			&& SizeHandle.IsVertical)
		{
			ConstrainPosition( Surface, BaysInterGirtsAreaList);
		}
	}

	private void ConstrainPosition( BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
	{
		Transform rHandleTransform = DraggedTransform;

		// Only y is clamped; x and z go back through TransformPoint unchanged.
		Vector3 f3HandlePositionInSurfaceSpace = a_rSurface.Origin.transform.InverseTransformPoint( rHandleTransform.position);

		f3HandlePositionInSurfaceSpace.y = ConstrainPosition( f3HandlePositionInSurfaceSpace.y, SelectedAccessory, a_rSurface, a_rInterGirtsAreaList);

		rHandleTransform.position = a_rSurface.Origin.transform.TransformPoint( f3HandlePositionInSurfaceSpace);
	}

	// Clamps the ordinate (surface space) of a side of the accessory between the nearest girts below
	// its bottom and above its top (the girts it already crosses do not bound it), from the ground to
	// the top of the surface over the accessory
	private static float ConstrainPosition( float a_fHandleOrdinate, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
	{
		if( a_rInterGirtsAreaList != null)
		{
			// Raising the accessory's bottom and lowering its top by 0.001 makes a girt lying on
			// an edge compare as outside the accessory rather than as crossing it.
			const float c_fTolerance = 0.001f;
			float fAccessoryCenter = a_rSurface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position).y;
			float fHalfHeight = a_rSelectedAccessory.size.Height * 0.5f;

			// The ground, 0 in origin space, is the lowest bound; the top bound comes from the
			// surface outline.
			float fBoundaryBottom = 0.0f;
			float fBoundaryTop = GetHeightBound( a_rSelectedAccessory, a_rSurface);

			foreach( InterGirtsArea rInterGirtsArea in a_rInterGirtsAreaList)
			{
				// Area heights are in bay space; adding the bay's local y brings them into the
				// accessory's space.
				float fBayPositionOffset = rInterGirtsArea.Bay.transform.localPosition.y;

				// Both girts of every area are tried, each with the same tolerant bottom and top.
				UpdateBounds( fBayPositionOffset, rInterGirtsArea.BottomGirt, fAccessoryCenter - fHalfHeight + c_fTolerance, fAccessoryCenter + fHalfHeight - c_fTolerance, ref fBoundaryBottom, ref fBoundaryTop);
				UpdateBounds( fBayPositionOffset, rInterGirtsArea.TopGirt, fAccessoryCenter - fHalfHeight + c_fTolerance, fAccessoryCenter + fHalfHeight - c_fTolerance, ref fBoundaryBottom, ref fBoundaryTop);
			}

			a_fHandleOrdinate = Mathf.Clamp( a_fHandleOrdinate, fBoundaryBottom, fBoundaryTop);
		}

		return a_fHandleOrdinate;
	}

	private static void UpdateBounds( float a_fOffset, SnapAnchor a_rGirt, float a_fAccessoryBottom, float a_fAccessoryTop, ref float a_fCurrentInf, ref float a_fCurrentSup)
	{
		// BottomGirt and TopGirt have Min equal to Max, so for them the paired calls repeat one
		// value. Both ends are still sent so that anchors with a thickness are handled.
		HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsInf( a_fOffset + a_rGirt.Max, a_fAccessoryBottom, ref a_fCurrentInf);
		HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsInf( a_fOffset + a_rGirt.Min, a_fAccessoryBottom, ref a_fCurrentInf);
		HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsSup( a_fOffset + a_rGirt.Min, a_fAccessoryTop, ref a_fCurrentSup);
		HandleDraggingConstraint_SnapOnSurfaceStuds.UpdateBoundsSup( a_fOffset + a_rGirt.Max, a_fAccessoryTop, ref a_fCurrentSup);
	}

	#endregion

	#region Sloped top boundary

	// Lowest top of the surface (minus the space under the gutter) over the accessory's two sides, in origin space
	private static float GetHeightBound( Accessory a_rAccessory, BuildingSurface a_rSurface)
	{
		// Begin and End bracket the two raycasts and take the same surfaceSpace. Keep every path
		// between them reaching End.
		SurfaceMinusForbiddenUnderGutterSpace surfaceSpace = ForbiddenSpaceUnderGutter.BeginConstraintOnSurfaceMinusForbiddenUnderGutterSpace( a_rSurface, a_rAccessory.draggingController.surfaceDraggingInfos);

		Vector3 f3OriginOffset = a_rSurface.Origin.localPosition;

		// The half width gives the accessory's left and right sides, and each side is raycast
		// separately.
		float fAccessoryHalfWidth = a_rAccessory.size.Width * 0.5f;
		Vector3 f3AccessoryPositionInSurface = a_rSurface.transform.InverseTransformPoint( a_rAccessory.transform.position);
		gkPolygon2D polygon2D = a_rSurface.Polygon.polygon2D;
		float fPolygonHeight = a_rSurface.Polygon.ComputeLocalHeight();

		float fTopLeft = GetHeightBound( polygon2D, f3AccessoryPositionInSurface.x - fAccessoryHalfWidth, fPolygonHeight, f3OriginOffset);
		float fTopRight = GetHeightBound( polygon2D, f3AccessoryPositionInSurface.x + fAccessoryHalfWidth, fPolygonHeight, f3OriginOffset);

		ForbiddenSpaceUnderGutter.EndConstraintOnSurfaceMinusForbiddenUnderGutterSpace( surfaceSpace);

		// The lower of the two tops wins, so both sides fit under a slope. Subtracting the
		// origin's y turns the result into origin space: a hit at 3.0 with an origin y of 0.5
		// gives 2.5.
		return Mathf.Min( fTopLeft, fTopRight) - f3OriginOffset.y;
	}

	private static float GetHeightBound( gkPolygon2D a_rPolygon2D, float a_fAbscisse, float a_fPolygonHeight, Vector3 a_f3OriginOffset)
	{
		float fAddOnPerimeter = 0.1f;

		Vector2 f2HitPoint;

		// The ray starts 0.1 above the polygon's height plus the origin's y and points down, so it
		// begins above the outline at that abscissa.
		Ray raycastInside = new Ray( new Vector2( a_fAbscisse, a_fPolygonHeight + fAddOnPerimeter + a_f3OriginOffset.y), Vector3.down);

		if( a_rPolygon2D.RaycastPerimeter( raycastInside, out f2HitPoint))
		{
			return f2HitPoint.y;
		}

		// With no hit, the bound falls back to the polygon height plus the origin's y.
		return a_fPolygonHeight + a_f3OriginOffset.y;
	}

	#endregion
}
