/*
 * Counts a screen point as inside when the camera ray through it hits the polygon of the surface
 * ModeManager is editing; with no edited surface, nothing is inside.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/TouchZone_EditedSurface")]
public class TouchZone_EditedSurface : gkTouchZoneBase
{
    protected override bool _ContainsScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera)
    {
        return TryToTouchEditedSurface(a_f2ScreenPoint, a_rCamera);
    }

    private bool TryToTouchEditedSurface(Vector2 a_f2CursorPosition, Camera a_rCamera)
    {
        Ray oRay = a_rCamera.ScreenPointToRay(a_f2CursorPosition);

        BuildingSurface rSurface = ModeManager.Instance.EditedSurface;

        if (rSurface != null
            && rSurface.Polygon.Raycast(oRay))
        {
            return true;
        }
        return false;
    }
}
