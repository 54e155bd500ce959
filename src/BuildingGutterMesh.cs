/*
 * Reshapes a gutter mesh whose vertices are sorted into six groups: three across X (left, middle,
 * right) by two along Z (top at z ≥ 0, bottom below). The group of each vertex is chosen from its
 * source X and Z. Each group is then moved to a target computed from the building size and the
 * roof type or parapet, and the result is applied. With centerOnWallSpace the outline shrinks by
 * half a wall on each axis.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingGutterMeshes")]
public class BuildingGutterMesh : BuildingGroupedVertexMesh
{
    // ---------------------------------------------------------------------------------------------

    public bool centerOnWallSpace = false;

    //---------------------------------------------------------------------------------------------    

    #region Enums

    /*
     * Lik pro vertex grupu
     */
    public enum EVertexGroup
    {
        /// <summary>
        /// The values double as indices into the origin table. Count gives the number of groups.
        /// </summary>
        TopLeft = 0,
        TopMiddle = 1,
        TopRight = 2,
        BottomLeft = 3,
        BottomMiddle = 4,
        BottomRight = 5,

        Count
    }
    #endregion Enums

    // ---------------------------------------------------------------------------------------------

    #region StaticFields

    // urcuje pozici vertex grupy
    private static Vector3[] mc_oVertexGroupOrigins = new Vector3[] { new Vector3(-0.5f, 0.0f,  0.5f),
                                                                      new Vector3( 0.0f, 0.0f,  0.5f),
                                                                      new Vector3( 0.5f, 0.0f,  0.5f),
                                                                      new Vector3(-0.5f, 0.0f, -0.5f), 
                                                                      new Vector3( 0.0f, 0.0f, -0.5f),
                                                                      new Vector3( 0.5f, 0.0f, -0.5f) };

    #endregion StaticFields

    // ---------------------------------------------------------------------------------------------

    #region Methods

    // Výpočet vertex grupy
    protected override int ChooseVertexGroupIndex(Vector3 a_f3Vertex)
    {
        return (int)ChooseVertexGroup(a_f3Vertex);
    }

    // ---------------------------------------------------------------------------------------------

    // Vrátí origin právě zvolené vertex grupy
    protected override Vector3 GetVertexGroupOrigin(int a_iVertexGroupIndex)
    {
        // The origins match the enum order: X is −0.5, 0 or 0.5, and Z is +0.5 for Top and −0.5
        // for Bottom.
        return mc_oVertexGroupOrigins[a_iVertexGroupIndex];
    }
    
    // ---------------------------------------------------------------------------------------------

    /*
     * Výpočtěna správnost zvoleného vertexu
     * \param a_f3Vertex vrcholy vertex grupy
     * \return index právě zvolené vertex grupy
     */
    private EVertexGroup ChooseVertexGroup(Vector3 a_f3Vertex)
    {
        // BottomLeft is kept for any vertex no branch matches. Because the comparisons are strict,
        // this includes x exactly −0.25 or 0.25.
        EVertexGroup eVertexGroup = EVertexGroup.BottomLeft;
        // The borders cut X into thirds. For example, (0.4, y, −0.3) goes to BottomRight, and
        // (−0.1, y, 0.2) to TopMiddle.
        float fRoofTriangleBorderLeft = -0.25f;
        float fRoofTriangleBorderRight = 0.25f;

        if (a_f3Vertex.x < fRoofTriangleBorderLeft && a_f3Vertex.z >= 0.0f)
        {
            eVertexGroup = EVertexGroup.TopLeft;
        }
        else if (a_f3Vertex.x > fRoofTriangleBorderLeft && a_f3Vertex.x < fRoofTriangleBorderRight && a_f3Vertex.z >= 0.0f)
        {
            eVertexGroup = EVertexGroup.TopMiddle;
        }
        else if (a_f3Vertex.x > fRoofTriangleBorderRight && a_f3Vertex.z >= 0.0f)
        {
            eVertexGroup = EVertexGroup.TopRight;
        }
        else if (a_f3Vertex.x < fRoofTriangleBorderLeft && a_f3Vertex.z < 0.0f)
        {
            eVertexGroup = EVertexGroup.BottomLeft;
        }
        else if (a_f3Vertex.x > fRoofTriangleBorderLeft && a_f3Vertex.x < fRoofTriangleBorderRight && a_f3Vertex.z < 0.0f)
        {
            eVertexGroup = EVertexGroup.BottomMiddle;
        }
        else if (a_f3Vertex.x > fRoofTriangleBorderRight && a_f3Vertex.z < 0.0f)
        {
            eVertexGroup = EVertexGroup.BottomRight;
        }

        return eVertexGroup;
    }

    // ---------------------------------------------------------------------------------------------


    /*
     * Výpočet a přiřazení hodnot uvedených v globálních parametrech
     * 
     */
    protected override void UpdateGroupedVertexMeshShapeAndDimension(GroupedVertexMesh a_rGroupedVertexMesh, BuildingShapeAndDimensions a_rShapeAndDimension)
    {
        UpdateShapeAndDimensions(a_rGroupedVertexMesh, 
                                 a_rShapeAndDimension.Width, a_rShapeAndDimension.Length, 
                                 a_rShapeAndDimension.Height, a_rShapeAndDimension.RoofHeight, 
                                 a_rShapeAndDimension.RoofType,
                                 a_rShapeAndDimension.Parapet, a_rShapeAndDimension.ParapetHeightFromBuildingBottom, a_rShapeAndDimension.WallThickness);
    }
    
    // ---------------------------------------------------------------------------------------------

    /*
     * Transformace hodnot (původně kvůli jinak vytvořenému modelu)
     * 
     */
    private void UpdateShapeAndDimensions(GroupedVertexMesh a_rGroupedVertexMesh, 
                                          float a_fWidth, float a_fLength,
                                          float a_fHeight, float a_fRoofHeight, ERoofType a_eRoofType,
                                          bool a_bParapet, float a_fParapetHeight,
                                          float a_fWallThickness)
    {
        // Half sizes, because the groups are placed symmetrically about the origin. For example,
        // width 8, length 10 and a 0.3 wall with centering give 3.85 and 4.85.
        float fGutterMeshWidth = a_fWidth * 0.5f;
        float fGutterMeshLength = a_fLength * 0.5f;
        float fBuildingRoofHeight = a_fHeight + a_fRoofHeight;

        if (this.centerOnWallSpace)
        {
            float fWallHalfWidth = a_fWallThickness * 0.5f;
            fGutterMeshWidth -= fWallHalfWidth;
            fGutterMeshLength -= fWallHalfWidth;
        }

        // The left groups always take this depth, which is the building height unless there is a
        // parapet.
        float fGutterDepth = a_fHeight;
        float fVerticalMiddleFormingPointHeight = 0.0f;
        float fVerticalRightFormingPointHeight = 0.0f;

        // With a parapet, all six groups sit at parapet height, which gives a flat gutter.
        if (a_bParapet)
        {
            fGutterDepth = a_fParapetHeight;
            fVerticalRightFormingPointHeight = a_fParapetHeight;
            fVerticalMiddleFormingPointHeight = a_fParapetHeight;
        }
        else
        {
            // A single pitch puts the middle halfway up the roof and the right at the ridge. For
            // example, height 3 and roof 1.5 give left 3, middle 3.75 and right 4.5. A double
            // pitch gives left 3, middle 4.5 and right 3. Other roof types leave the middle and
            // right at 0.
            switch (a_eRoofType)
            {               
                case ERoofType.SinglePitch:
                    fVerticalRightFormingPointHeight = fBuildingRoofHeight;
                    fVerticalMiddleFormingPointHeight = a_fHeight + (a_fRoofHeight * 0.5f);
                    break;
                case ERoofType.DoublePitch:
                    fVerticalRightFormingPointHeight = a_fHeight;
                    fVerticalMiddleFormingPointHeight = fBuildingRoofHeight;
                    break;
            }        
        }

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.BottomLeft,
                             -fGutterMeshWidth, fGutterDepth, -fGutterMeshLength);

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.TopLeft,
                             -fGutterMeshWidth, fGutterDepth, fGutterMeshLength);

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.TopMiddle,
                             0.0f, fVerticalMiddleFormingPointHeight, fGutterMeshLength);

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.BottomMiddle,
                             0.0f, fVerticalMiddleFormingPointHeight, -fGutterMeshLength);

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.TopRight,
                             fGutterMeshWidth, fVerticalRightFormingPointHeight, fGutterMeshLength);

        TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.BottomRight,
                             fGutterMeshWidth, fVerticalRightFormingPointHeight, -fGutterMeshLength);            

        // Applied once, after all six groups have been positioned.
        a_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
    }

    #endregion Methods
}
