/*
 * Keeps active the gutter mesh that matches the building's parapet, rain-water and roof settings,
 * and deactivates the rest, on every shape or dimension change. The list is indexed by the enum's
 * integer value, so its order must follow EGutterType.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingGutterMeshSelector")]
public class BuildingGutterMeshSelector : BuildingShapeAndDimensionsAttribute
{
    public List<BuildingGutterMesh> gutterMeshes = new List<BuildingGutterMesh>();
    
    protected override void OnShapeOrDimensionChange()
    {
        ActiveCurrentGutter();
    }

    private void ActiveCurrentGutter()
    {
        int iCurrentGutter = (int)GetCurrentGutterType();
        int iGutterCount = gutterMeshes.Count;

        for (int iGutterIndex = 0; iGutterIndex < iGutterCount; iGutterIndex++)
        {
            BuildingGutterMesh rGutterMesh = gutterMeshes[iGutterIndex];
            // If the chosen index is beyond the list, every gutter is deactivated. The active
            // gutter is made to reshape right after it is switched on.
            if (iGutterIndex == iCurrentGutter)
            {
                rGutterMesh.gameObject.SetActive(true);
                rGutterMesh.ForceShapeOrDimensionChangeNotification();
            }
            else
            {
                rGutterMesh.gameObject.SetActive(false);
            }
        }
    }

    private EGutterType GetCurrentGutterType()
    {
        // This value is kept when there is no parapet and the roof is neither single nor double
        // pitch.
        EGutterType eType = EGutterType.RainWaterDouble;

        BuildingShapeAndDimensions oShapeAndDimension = BuildingShapeAndDimensions.Instance;

        bool bParapetWall = oShapeAndDimension.Parapet;
        bool bRainWater = oShapeAndDimension.RainWaterSystem;
        ERoofType eRoofType = oShapeAndDimension.RoofType;

        // A parapet overrides both the rain-water setting and the roof type.
        if (bParapetWall)
        {
            eType = EGutterType.ParapetCap;
        }
        else if (bRainWater && eRoofType == ERoofType.SinglePitch)
        {
            eType = EGutterType.RainWaterSingle;

        }
        else if (bRainWater && eRoofType == ERoofType.DoublePitch)
        {
            eType = EGutterType.RainWaterDouble;
        }
        else if (!bRainWater && eRoofType == ERoofType.SinglePitch)
        {
            eType = EGutterType.SimpleSingle;
        }
        else if (!bRainWater && eRoofType == ERoofType.DoublePitch)
        {
            eType = EGutterType.SimpleDouble;
        }

        return eType;
    }
}
