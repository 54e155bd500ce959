using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_KeepOnePanelFromSide")]
public class HandleDraggingConstraint_KeepOnePanelFromSide : HandleDraggingConstraint
{
    #region Compute constrained size
    public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        float lSizeHalf = a_fWantedSize * 0.5f;
        float lOrigin = a_rSurface.Origin.transform.InverseTransformPoint( a_rSelectedAccessory.transform.position ).x;
        float lWantedLeft = lOrigin - lSizeHalf;
        float lWantedRight = lOrigin + lSizeHalf;

        float lConstrainedLeft = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition( lWantedLeft, a_rSurface, 0.0f );
        float lConstrainedRight = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition( lWantedRight, a_rSurface, 0.0f ); // Padding

        float lConstrainedHalfSize = Mathf.Min( lOrigin - lConstrainedLeft, lConstrainedRight - lOrigin );
        return lConstrainedHalfSize * 2.0f;
    }
    #endregion

    #region Compute constrained position
    public static float ComputeConstrainedPositionMin( float a_fWantedLeft, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        float lSelectedAccessoryOffset = a_rSelectedAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace().x;
        a_fWantedLeft += lSelectedAccessoryOffset;
        float lConstrainedPositionMin = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(a_fWantedLeft, a_rSurface, 0.0f);
        lConstrainedPositionMin -= lSelectedAccessoryOffset;

        return lConstrainedPositionMin;
    }

    public static float ComputeConstrainedPositionMax( float a_fWantedRight, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        float lSelectedAccessoryOffset = a_rSelectedAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace().x;
        a_fWantedRight += lSelectedAccessoryOffset;
        float lAccessoryWidth = a_rSelectedAccessory.size.Width;
        float lConstrainedPositionMax = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(a_fWantedRight + lAccessoryWidth, a_rSurface, 0.0f);
        lConstrainedPositionMax -= lSelectedAccessoryOffset;

        return lConstrainedPositionMax - lAccessoryWidth;
    }
    #endregion

    #region Updates
    // LateUpdate pour bien prendre en compte les positions des handleTransforms après le drag effectué par le gkDraggingHandle
    private void LateUpdate()
    {
        UpdateControllerInternal();
    }
    #endregion

    #region Update target
    private void UpdateControllerInternal()
    {
        if (DraggingHandle.IsDragging && SizeHandle.IsHorizontal)
        {
            ConstrainPosition(Surface);
        }
    }
    #endregion

    #region Apply Surface constraints
    private void ConstrainPosition( BuildingSurface a_rSurface )
    {
        Transform handleTransform = DraggedTransform;
        Vector3 lReferentialSpacePosition = a_rSurface.Origin.transform.InverseTransformPoint(handleTransform.position);
        lReferentialSpacePosition.x = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(lReferentialSpacePosition.x, a_rSurface, 0.0f);
        handleTransform.position = a_rSurface.Origin.transform.TransformPoint(lReferentialSpacePosition);
    }
    #endregion
}
