using UnityEngine;

/*
 * ArcPillarRoofMeshCreator
 *
 *		Creator of the arc's roof piece, from the top of the pillar to the roof's ridge.
 */
[System.Serializable]
public class ArcPillarRoofMeshCreator : ArcPillarSideMeshCreator
{
    public ArcPillarRoofMeshCreator()
        : base()
    {
    }

    /*
     * Places the roof piece between its four corners.
     * \param a_rDimensions the arc pillar dimensions
     * \param a_f3TopExtern, a_f3TopIntern the corners of the joint with the pillar (upper and lower edge)
     * \param a_f3RoofExtern, a_f3RoofIntern the corners at the ridge (upper and lower edge)
     * \param a_fPillarSlopeDecreaseAngle the angle of the joint with the pillar, in degrees
     * \param a_fPillarRoofJointAngle the angle of the cut at the ridge, in degrees
     */
    public void UpdateRoof(BuildingArcPillarMesh.Dimensions a_rDimensions, Vector3 a_f3TopExtern, Vector3 a_f3TopIntern,
                           Vector3 a_f3RoofExtern, Vector3 a_f3RoofIntern, float a_fPillarSlopeDecreaseAngle, float a_fPillarRoofJointAngle)
    {
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftExtern, a_f3TopExtern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomLeftIntern, a_f3TopExtern, -a_fPillarSlopeDecreaseAngle);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightExtern, a_f3TopIntern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.BottomRightIntern, a_f3TopIntern, -a_fPillarSlopeDecreaseAngle);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftExtern, a_f3RoofExtern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopLeftIntern, a_f3RoofExtern, a_fPillarRoofJointAngle);

        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightExtern, a_f3RoofIntern);
        TransformPillarVertexGroup(a_rDimensions, EPillarVertexGroup.TopRightIntern, a_f3RoofIntern, a_fPillarRoofJointAngle);

        m_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
    }
}
