using UnityEngine;

/*
 * ArcPillarBaseMeshCreator
 *
 *		Creator of the arc's upright pillar, from the floor to its top cut under the roof.
 */
[System.Serializable]
public class ArcPillarBaseMeshCreator : ArcPillarSideMeshCreator
{
    public ArcPillarBaseMeshCreator()
        : base()
    {
    }

    /*
     * Places the pillar between its four corners.
     * \param a_rDimensions the arc pillar dimensions
     * \param a_f3BottomExtern, a_f3BottomIntern the left and right corners on the floor
     * \param a_f3TopExtern, a_f3TopIntern the left and right corners of the top cut
     * \param a_fPillarSlopeDecreaseAngle the top cut's angle, in degrees, counted as the roof pieces count theirs
     */
    public void UpdateBase(BuildingArcPillarMesh.Dimensions a_rDimensions, Vector3 a_f3BottomExtern, Vector3 a_f3BottomIntern,
                           Vector3 a_f3TopExtern, Vector3 a_f3TopIntern, float a_fPillarSlopeDecreaseAngle)
    {
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftExtern, a_f3BottomExtern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftIntern, a_f3BottomExtern);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightExtern, a_f3BottomIntern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightIntern, a_f3BottomIntern);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftExtern, a_f3TopExtern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftIntern, a_f3TopExtern, -a_fPillarSlopeDecreaseAngle);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightExtern, a_f3TopIntern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightIntern, a_f3TopIntern, -a_fPillarSlopeDecreaseAngle);

        m_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
    }
}
