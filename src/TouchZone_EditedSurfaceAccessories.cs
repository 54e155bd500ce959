/*
 * Counts a screen point as inside when it falls within any accessory of the surface ModeManager is
 * editing, testing each accessory polygon as convex. The first match in list order is stored as
 * LastTouchedAccessory for callers to read after a hit.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/TouchZone_EditedSurfaceAccessories")]
public class TouchZone_EditedSurfaceAccessories : gkTouchZoneBase
{
    /// <summary>
    /// Not cleared on a miss, so after a failed test it still holds the accessory from the last
    /// successful one.
    /// </summary>
    Accessory m_rLastTouchedAccessory = null;

    /*
     * Getter
     */

    public Accessory LastTouchedAccessory
    {
        get { return m_rLastTouchedAccessory; }
    }

    /*
     * Callbacks
     */

    protected override bool _ContainsScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera)
    {
        return TestIfTouchAnAccessoryOfTheEditedSurface(a_f2ScreenPoint, a_rCamera); ;
    }
    /*
     * Private
     */

    private bool TestIfTouchAnAccessoryOfTheEditedSurface(Vector2 a_f2CursorPosition, Camera a_rCamera)
    {
        BuildingSurface rEditedSurface = ModeManager.Instance.EditedSurface;

        if (rEditedSurface != null)
        {
            foreach (Accessory rAccessory in rEditedSurface.Accessories.GetAccessoryList())
            {
                if (rAccessory.polygonShape.polygon.ContainsAsConvex(a_f2CursorPosition, a_rCamera))
                {
                    m_rLastTouchedAccessory = rAccessory;
                    return true;
                }
            }
        }
        return false;
    }
}
