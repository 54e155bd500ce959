/*
 * Horizontal-only handle constraint backed by
 * DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition. The static helpers give the base
 * helpers a side function that ignores the side and limits positions on the given surface. During
 * a drag of a left or right handle, LateUpdate clamps the dragged transform's x in the surface
 * origin's space.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint_KeepOnePanelFromSide")]
public class HandleDraggingConstraint_KeepOnePanelFromSide : HandleDraggingConstraint
{
    #region Compute constrained size
    public static float ComputeConstrainedSize( float a_fWantedSize, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        // The side type is discarded, so both ends of the span are limited by the same call.
        return ComputeConstrainedSize( a_fWantedSize, a_rSelectedAccessory, a_rSurface, true, ( f, e) => DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition( f, a_rSurface, 0.0f ));
    }
    #endregion

    #region Compute constrained position
    public static float ComputeConstrainedPositionMin( float a_fWantedLeft, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        return ComputeConstrainedPositionMin( a_fWantedLeft, a_rSelectedAccessory, true, ( f, e) => DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition( f, a_rSurface, 0.0f ));
    }

    public static float ComputeConstrainedPositionMax( float a_fWantedRight, Accessory a_rSelectedAccessory, BuildingSurface a_rSurface )
    {
        return ComputeConstrainedPositionMax( a_fWantedRight, a_rSelectedAccessory, true, ( f, e) => DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition( f, a_rSurface, 0.0f ));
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
        // Bottom and top handles, and frames with no drag in progress, are left untouched.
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
        // Only x is replaced; y and z go back through the same surface origin transform, so the
        // round trip keeps the handle's other coordinates.
        Vector3 lReferentialSpacePosition = a_rSurface.Origin.transform.InverseTransformPoint(handleTransform.position);
        lReferentialSpacePosition.x = DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(lReferentialSpacePosition.x, a_rSurface, 0.0f);
        handleTransform.position = a_rSurface.Origin.transform.TransformPoint(lReferentialSpacePosition);
    }
    #endregion
}
