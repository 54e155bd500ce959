/*
 * Keeps a dragged horizontal size handle between the nearest blocking edges on either side of the
 * accessory. The limits are the surface ends minus half a column width, forbidden-zone anchors,
 * the studs of each inter-girts area, and the polygon's width at the accessory's bottom and top.
 * LateUpdate runs the clamp every frame while a horizontal handle is dragged: it moves the dragged
 * transform into surface-origin space, clamps x through the static ConstrainPosition, and writes
 * it back. The static wrappers pass the same clamp as a delegate to the base-class size and
 * position computations. GetWidthBounds casts rays inward across the surface polygon between
 * paired Begin/End calls on ForbiddenSpaceUnderGutter.
 */
using gk;
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_SnapOnSurfaceStuds")]
public class HandleDraggingConstraint_SnapOnSurfaceStuds : HandleDraggingConstraint
{
    /// <summary>
    /// The static ConstrainPosition does not read this instance's list: it reads the one on the
    /// snapOnSurfaceStuds of the selected accessory's controller prefab.
    /// </summary>
    public List<EStudType> ignoredStudTypes;

    #region STATIC

	/// <summary>
	/// Forwards to the base overload and hands it ConstrainPosition, bound to this accessory,
	/// surface and area list, as the clamp for a given abscissa and handle type.
	/// </summary>
	public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
    {
        return ComputeConstrainedSize( a_fWantedSize, a_rSelectedAccessory, a_rSurface, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
    }

    #region CONSTRAINT POSITION

    public static float ComputeConstrainedPositionMin( float a_fWantedLeft, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
    {
        return ComputeConstrainedPositionMin( a_fWantedLeft, a_rSelectedAccessory, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
    }

    public static float ComputeConstrainedPositionMax( float a_fWantedRight, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
    {
        return ComputeConstrainedPositionMax( a_fWantedRight, a_rSelectedAccessory, true, ( f, e) => ConstrainPosition( f, e, a_rSelectedAccessory, a_rSurface, a_rInterGirtsAreaList));
    }

    #endregion

    #endregion

    #region POSITION CONSTRAINT

    /// <summary>
    /// LateUpdate runs after every Update of the frame, so the clamp applies after any Update-time
    /// movement of the handle. Vertical handles are never constrained here.
    /// </summary>
    private void LateUpdate()
    {
        if(    DraggingHandle.IsDragging 
            && SizeHandle.IsHorizontal)
        {
            ConstrainPosition( Surface, InterGirtsAreaList);
        }
    }

    private void ConstrainPosition( BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
    {
        Transform rAccessoryTransform = DraggedTransform;

        // Working in the surface origin's local space makes x the abscissa along the surface,
        // which is the only axis changed; y and z go back untouched.
        Vector3 f3AccessoryPositionInSurfaceSpace = a_rSurface.Origin.transform.InverseTransformPoint( rAccessoryTransform.position);

        f3AccessoryPositionInSurfaceSpace.x = ConstrainPosition( f3AccessoryPositionInSurfaceSpace.x, SizeHandle.handleType, SelectedAccessory, a_rSurface, a_rInterGirtsAreaList);

        rAccessoryTransform.position = a_rSurface.Origin.transform.TransformPoint( f3AccessoryPositionInSurfaceSpace);
    }

    /// <summary>
    /// Returns the abscissa unchanged when the area list is null. Otherwise it clamps the abscissa
    /// between the tightest left and right limits found around the accessory center.
    /// </summary>
    private static float ConstrainPosition( float a_fHandleAbscisse, ESelectionHandleType a_eHandleType, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface, List<InterGirtsArea> a_rInterGirtsAreaList)
    {
        float fHalfPillarWidth = Parameters_Columns.Instance.ColumnHalfWidth;

        if( a_rInterGirtsAreaList != null)
        {
            float fForbiddenZoneOffset = 0f;
            // The handle is shifted outward by the forbidden-zone thickness before clamping and
            // shifted back afterwards, which keeps that thickness between the handle and the
            // bound. Example: thickness 0.2, left handle at 1.0, left bound 1.0: 0.8 is clamped to
            // 1.0, then minus -0.2 gives 1.2.
            switch( a_eHandleType)
            {
                case ESelectionHandleType.Left:
                    fForbiddenZoneOffset = - Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
                    break;
                case ESelectionHandleType.Right:
                    fForbiddenZoneOffset = + Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
                    break;
                case ESelectionHandleType.Bottom:
                case ESelectionHandleType.Top:
                    break;
            }

            a_fHandleAbscisse += fForbiddenZoneOffset;

            // The accessory center splits the anchors: only edges at or left of it can limit the
            // left side, and only edges at or right of it can limit the right side.
            float fAccessoryCenter = a_rSurface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position).x;
            
            // The starting bounds keep half a column width clear at each end of the surface.
            float fSurfaceBoundaryLeftMin = fHalfPillarWidth;

            float fSurfaceBoundaryRightMin = a_rSurface.Polygon.ComputeLocalWidth() - fHalfPillarWidth;

            float fForbiddenZoneThickness = 0;
            // Ridge-pole accessories ask for forbidden-zone anchors with zero thickness.
            if(    !a_rSelectedAccessory.IsARidgePoleAccessory)
            {
                fForbiddenZoneThickness = Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
            }

            List<SnapAnchor> anchors = WallFrames.Instance.GetSurfaceForbiddenZones( a_rSurface).GetHorizontalAnchors(
				a_rSelectedAccessory, 0f, fForbiddenZoneThickness
			);

            List<EStudType> l_ignoredStudTypes = a_rSelectedAccessory.accessorySelectionParameters.handleDraggingControllerPrefab.snapOnSurfaceStuds.ignoredStudTypes;

            foreach( InterGirtsArea l_rInterGirtsArea in a_rInterGirtsAreaList)
            {
                BuildingSurfaceBay rBay = l_rInterGirtsArea.Bay;

                // Stud anchors are shifted by the bay's local x so that studs from different bays
                // end up in one coordinate frame with the forbidden-zone anchors.
                float fBayPositionOffset = rBay.transform.localPosition.x;
                
                SnapAnchor anchorToIgnore = null;

                // The stud belonging to the accessory itself is skipped so it never blocks its own
                // movement.
                Stud accessoryStud = l_rInterGirtsArea.GetAccessoryStud(a_rSelectedAccessory);

                if( accessoryStud != null)
                {
                    anchorToIgnore = accessoryStud.Anchor;
                }

                foreach( Stud stud in l_rInterGirtsArea.Studs.StudsList)
                {
                    if(    !l_ignoredStudTypes.Contains( stud.StudType) 
                		&& stud.Anchor != anchorToIgnore)
					{
						// The offset is applied to a new SnapAnchor built from the stud's anchor,
						// not to the stud's own anchor.
						SnapAnchor newAnchor = new SnapAnchor( stud.Anchor);

						newAnchor.Offset( fBayPositionOffset);

						anchors.Add( newAnchor);
					}
                }
            }

            // Both edges of every anchor are tested against both sides. Example with the center at
            // 5: an anchor spanning 3 to 4 can only raise the left bound, to 4. An anchor spanning
            // 4 to 6 raises the left bound to 4 and lowers the right bound to 6.
            foreach( var anchor in anchors)
            {
                UpdateBoundsInf( anchor.Max, fAccessoryCenter, ref fSurfaceBoundaryLeftMin);
                UpdateBoundsInf( anchor.Min, fAccessoryCenter, ref fSurfaceBoundaryLeftMin);
                UpdateBoundsSup( anchor.Min, fAccessoryCenter, ref fSurfaceBoundaryRightMin);
                UpdateBoundsSup( anchor.Max, fAccessoryCenter, ref fSurfaceBoundaryRightMin);
            }

            //fix the moving accessory with boundaries.
            float fSloppedRoofBoundaryLeft;
            float fSloppedRoofBoundaryRight;

            GetWidthBounds( a_rSelectedAccessory, a_rSurface, out fSloppedRoofBoundaryLeft, out fSloppedRoofBoundaryRight);

            // The polygon bounds get the same outward offset as the abscissa so that all values
            // compared share one shifted frame.
            fSloppedRoofBoundaryLeft += fForbiddenZoneOffset;
            fSloppedRoofBoundaryRight += fForbiddenZoneOffset;

            fSurfaceBoundaryLeftMin = Mathf.Max( fSurfaceBoundaryLeftMin, fSloppedRoofBoundaryLeft);

            fSurfaceBoundaryRightMin = Mathf.Min( fSurfaceBoundaryRightMin, fSloppedRoofBoundaryRight);

            //Clamp position
            a_fHandleAbscisse = Mathf.Clamp( a_fHandleAbscisse, fSurfaceBoundaryLeftMin, fSurfaceBoundaryRightMin);

            // This undoes the outward shift so the returned value is again in handle coordinates.
            a_fHandleAbscisse -= fForbiddenZoneOffset;
        }

        return a_fHandleAbscisse;
    }

    /// <summary>
    /// Raises the current lower bound only to a candidate that is at or below the reference value
    /// and above the current bound. Over all calls the result is the largest candidate not past the
    /// reference, or the starting value. Example: reference 5, current 1, candidates 3, 4 and 6
    /// give 4.
    /// </summary>
    internal static void UpdateBoundsInf( float a_fPotentialNewInf, float a_fAccessoryMin, ref float a_fCurrentInf)
    {
        if( a_fPotentialNewInf <= a_fAccessoryMin)
        {
            if( a_fPotentialNewInf > a_fCurrentInf)
            {
                a_fCurrentInf = a_fPotentialNewInf;
            }
        }
    }

    /// <summary>
    /// Mirror of UpdateBoundsInf: keeps the smallest candidate at or above the reference. Example:
    /// reference 5, current 9, candidates 4, 6 and 7 give 6.
    /// </summary>
    internal static void UpdateBoundsSup( float a_fPotentialNewSup, float a_fAccessoryMax, ref float a_fCurrentSup)
    {
        if( a_fPotentialNewSup >= a_fAccessoryMax)
        {
            if( a_fPotentialNewSup < a_fCurrentSup)
            {
                a_fCurrentSup = a_fPotentialNewSup;
            }
        }
    }

    #endregion

    #region Sloped roof boundaries

    /// <summary>
    /// Finds the horizontal span of the surface polygon that is free at both the accessory's bottom
    /// and top edges. The span comes back relative to the surface origin.
    /// </summary>
    public static void GetWidthBounds( Accessory a_rAccessory, BuildingSurface a_rSurface, out float a_fLeft, out float a_fRight)
    {
        // The object returned here must be handed back to End at the end of this method. Returning
        // between the two calls would skip End.
        SurfaceMinusForbiddenUnderGutterSpace surfaceSpace = ForbiddenSpaceUnderGutter.BeginConstraintOnSurfaceMinusForbiddenUnderGutterSpace( a_rSurface, a_rAccessory.draggingController.surfaceDraggingInfos);

        Vector3 f3OriginOffset = a_rSurface.Origin.localPosition;

        float fAccessoryHalfHeight = a_rAccessory.size.Height * 0.5f;
        // The height comes from the surface transform, while the ray x positions are shifted by
        // the origin's local x.
        Vector3 f3AccessoryPositionInSurface = a_rSurface.transform.InverseTransformPoint( a_rAccessory.transform.position);
        gkPolygon2D polygon2D = a_rSurface.Polygon.polygon2D;
        float fPolygonWidth = a_rSurface.Polygon.ComputeLocalWidth();
        float fAccessoryHeightMin = f3AccessoryPositionInSurface.y - fAccessoryHalfHeight;
        float fSurfaceBoundaryLeftMin;
        float fSurfaceBoundaryRightMin;

        GetWidthBounds( polygon2D, fAccessoryHeightMin, fPolygonWidth, out fSurfaceBoundaryLeftMin, out fSurfaceBoundaryRightMin, f3OriginOffset);

        float fAccessoryHeightMax = f3AccessoryPositionInSurface.y + fAccessoryHalfHeight;
        float fSurfaceBoundaryLeftMax;
        float fSurfaceBoundaryRightMax;

        GetWidthBounds( polygon2D, fAccessoryHeightMax, fPolygonWidth, out fSurfaceBoundaryLeftMax, out fSurfaceBoundaryRightMax, f3OriginOffset);

        // The larger left and the smaller right give a span that is valid over the full accessory
        // height. Subtracting the origin x converts the span into origin-relative coordinates, the
        // frame ConstrainPosition clamps in.
        a_fLeft = Mathf.Max( fSurfaceBoundaryLeftMax, fSurfaceBoundaryLeftMin) - f3OriginOffset.x;
        a_fRight = Mathf.Min( fSurfaceBoundaryRightMax, fSurfaceBoundaryRightMin) - f3OriginOffset.x;

        ForbiddenSpaceUnderGutter.EndConstraintOnSurfaceMinusForbiddenUnderGutterSpace( surfaceSpace);
    }

    /// <summary>
    /// Casts one ray rightward from 0.1 left of the polygon and one leftward from 0.1 past its
    /// width, both at the given height. The first perimeter hit of each becomes the left or right
    /// bound. Example: width 10, origin x 0: the rays start at -0.1 and 10.1.
    /// </summary>
    private static void GetWidthBounds( gkPolygon2D a_rPolygon2D, float a_fHeight, float a_fPolygonWidth, out float a_fLeft, out float a_fRight, Vector3 a_f3OriginOffset)
    {
        float fAddOnPerimeter = 0.1f;

        // Heights below 0.1 are raised to 0.1, so a bottom edge at or under the base still casts
        // just above it.
        a_fHeight = Mathf.Max( a_fHeight, fAddOnPerimeter);

        Vector2 f2HitPoint;

        Ray raycastInside = new Ray( new Vector2( - fAddOnPerimeter + a_f3OriginOffset.x, a_fHeight), Vector3.right); 

        if( a_rPolygon2D.RaycastPerimeter( raycastInside, out f2HitPoint))
        {
            a_fLeft = f2HitPoint.x;
        }
        else
        {
            // When a ray finds no perimeter, the bound falls back to half the width either side of
            // zero.
            a_fLeft = - a_fPolygonWidth * 0.5f;
        }

        Ray raycastInsideInv = new Ray( new Vector2( a_fPolygonWidth + fAddOnPerimeter + a_f3OriginOffset.x, a_fHeight), Vector3.left);

        if( a_rPolygon2D.RaycastPerimeter( raycastInsideInv, out f2HitPoint))
        {
            a_fRight = f2HitPoint.x;
        }
        else
        {
            a_fRight = a_fPolygonWidth * 0.5f;
        }
    }

    #endregion
}
