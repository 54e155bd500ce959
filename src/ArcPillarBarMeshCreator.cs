using UnityEngine;

/*
 * ArcPillarBarMeshCreator
 *
 *		Creator of the arc's bar: the brace between the pillar and the roof piece, under their
 * inner corner.
 */
[System.Serializable]
public class ArcPillarBarMeshCreator : PillarMeshCreator
{
    public ArcPillarBarMeshCreator()
        : base()
    {
    }

    /*
     * Places the bar from the pillar's inner face to the roof piece's lower face.
     * \param a_rDimensions the arc pillar dimensions (bar width, depth, closure, distances from the corner)
     * \param a_f3CornerPoint the inner corner between the pillar and the roof piece
     * \param a_fRoofAngleRad the roof piece's slope, in radians
     * \param a_ePillarSide the arc side, the roof piece going toward the middle
     */
    public void UpdateBar(BuildingArcPillarMesh.Dimensions a_rDimensions, Vector3 a_f3CornerPoint, float a_fRoofAngleRad, EArcPillarSide a_ePillarSide)
    {
        bool bLeftSide = (a_ePillarSide == EArcPillarSide.Left);
        float fSideSign = bLeftSide ? 1.0f : -1.0f;

        // directions from the corner: down the pillar, up the roof piece
        Vector3 f3PillarDirection = Vector3.down;
        Vector3 f3RoofDirection = new Vector3(fSideSign * Mathf.Cos(a_fRoofAngleRad), Mathf.Sin(a_fRoofAngleRad), 0.0f);

        // edge near the corner
        Vector3 f3NearBottom = a_f3CornerPoint + a_rDimensions.barBottomDistanceFromCorner * f3PillarDirection;
        Vector3 f3NearTop = a_f3CornerPoint + a_rDimensions.barTopDistanceFromCorner * f3RoofDirection;
        Vector3 f3BarDirection = (f3NearTop - f3NearBottom).normalized;

        // far edge: the bar width away, its ends on the pillar and the roof piece
        float fBottomCutLength = a_rDimensions.barWidth / Mathf.Abs(Vector3.Cross(f3PillarDirection, f3BarDirection).z);
        float fTopCutLength = a_rDimensions.barWidth / Mathf.Abs(Vector3.Cross(f3RoofDirection, f3BarDirection).z);
        Vector3 f3FarBottom = f3NearBottom + fBottomCutLength * f3PillarDirection;
        Vector3 f3FarTop = f3NearTop + fTopCutLength * f3RoofDirection;

        // the left side of the bar is its near edge on the left arc side, its far edge on the right one
        Vector3 f3BottomLeft = bLeftSide ? f3NearBottom : f3FarBottom;
        Vector3 f3BottomRight = bLeftSide ? f3FarBottom : f3NearBottom;
        Vector3 f3TopLeft = bLeftSide ? f3NearTop : f3FarTop;
        Vector3 f3TopRight = bLeftSide ? f3FarTop : f3NearTop;

        // the intern vertices follow the end cuts
        float fBottomCutAngle = Mathf.Atan2(f3BottomRight.y - f3BottomLeft.y, f3BottomRight.x - f3BottomLeft.x) * Mathf.Rad2Deg;
        float fTopCutAngle = Mathf.Atan2(f3TopRight.y - f3TopLeft.y, f3TopRight.x - f3TopLeft.x) * Mathf.Rad2Deg;

        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftExtern, f3BottomLeft, 0.0f);
        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftIntern, f3BottomLeft, fBottomCutAngle);

        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightExtern, f3BottomRight, 0.0f);
        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightIntern, f3BottomRight, fBottomCutAngle);

        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftExtern, f3TopLeft, 0.0f);
        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftIntern, f3TopLeft, fTopCutAngle);

        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightExtern, f3TopRight, 0.0f);
        TransformBarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightIntern, f3TopRight, fTopCutAngle);

        m_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
    }

    // Places a vertex group, its offsets scaled to the bar's closure and depth
    private void TransformBarVertexGroup(BuildingArcPillarMesh.Dimensions a_rDimensions, EPillarVertexGroup a_ePillarVertexGroup, Vector3 a_f3Position, float a_fRotation)
    {
        Quaternion oRotation = Quaternion.Euler(0.0f, 0.0f, a_fRotation);
        Vector3 f3Scale = new Vector3(a_rDimensions.barClosure, 1.0f, a_rDimensions.barDepth);
        m_rGroupedVertexMesh.TransformVertexGroup(GetVertexGroupIndex(a_ePillarVertexGroup), a_f3Position, oRotation, f3Scale);
    }
}
