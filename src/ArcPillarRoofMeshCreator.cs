using UnityEngine;

/*
 * ArcPillarRoofMeshCreator
 *
 *		Creator of the arc's roof piece, from the top of the pillar to the roof's ridge: placed between
 *		its four corners as the truss piece is.
 */
[System.Serializable]
public class ArcPillarRoofMeshCreator : ArcPillarTrussMeshCreator
{
    public ArcPillarRoofMeshCreator()
        : base()
    {
    }

    public void UpdateRoof(BuildingArcPillarMesh.Dimensions a_rDimensions, Vector3 a_f3TopExtern, Vector3 a_f3TopIntern,
                           Vector3 a_f3RoofExtern, Vector3 a_f3RoofIntern, float a_fPillarSlopeDecreaseAngle, float a_fPillarRoofJointAngle)
    {
        UpdateTruss(a_rDimensions, a_f3TopExtern, a_f3TopIntern, a_f3RoofExtern, a_f3RoofIntern, a_fPillarSlopeDecreaseAngle, a_fPillarRoofJointAngle);
    }
}
