/*
 * Places the eight vertex groups of one truss mesh on two pairs of points, one high and one low,
 * and then applies all the moved groups to the mesh together. Each group is placed by the
 * inherited method, which scales it by pillar closure and depth and rotates it about Z.
 */
using UnityEngine;
using System.Xml.Serialization;

[System.Serializable]
public class ArcPillarTrussMeshCreator : ArcPillarSideMeshCreator
{
    public ArcPillarTrussMeshCreator()
        : base()
    {
    }

    /// <summary>
    /// Each extern group sits at its point with no rotation. The matching intern group shares that
    /// point but is turned: the bottom groups by the negated slope-decrease angle, the top groups
    /// by the roof-joint angle.
    /// </summary>
    public void UpdateTruss(BuildingArcPillarMesh.Dimensions a_rDimensions, Vector3 a_f3TopExtern, Vector3 a_f3TopIntern, 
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

        // Called once, after all eight groups have been placed, so that the mesh takes the new
        // positions together.
        m_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
    }

}
