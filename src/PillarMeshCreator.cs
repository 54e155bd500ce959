using UnityEngine;

/*
 * PillarMeshCreator
 *
 *		Creator of a pillar piece: a straight member, modelled standing along y from -0.5 (bottom)
 * to 0.5 (top), across x from -0.5 (left side) to 0.5 (right side), its depth along z around 0.
 * Each corner (bottom/top, left/right) has two groups: the extern vertices, on the side face
 * (x = -0.5 or 0.5), and the intern ones nearer the middle (e.g. the profile's closure), which
 * turn to follow the piece's end cut. Both groups of a corner share its origin.
 */
[System.Serializable]
public class PillarMeshCreator : GroupedVertexMeshCreator
{
    public enum EPillarVertexGroup
    {
        BottomLeftExtern,
        BottomLeftIntern,
        BottomRightExtern,
        BottomRightIntern,
        TopLeftExtern,
        TopLeftIntern,
        TopRightExtern,
        TopRightIntern,

        Count
    }

    // Origin of each vertex group
    private static Vector3[] mc_oVertexGroupOrigins = new Vector3[(int)EPillarVertexGroup.Count] {
        new Vector3(-0.5f, -0.5f, 0.0f),
        new Vector3(-0.5f, -0.5f, 0.0f),
        new Vector3( 0.5f, -0.5f, 0.0f),
        new Vector3( 0.5f, -0.5f, 0.0f),
        new Vector3(-0.5f,  0.5f, 0.0f),
        new Vector3(-0.5f,  0.5f, 0.0f),
        new Vector3( 0.5f,  0.5f, 0.0f),
        new Vector3( 0.5f,  0.5f, 0.0f)
    };

    // Distance from the side face under which a vertex is on it
    private const float mc_fSideFaceTolerance = 0.001f;

    public PillarMeshCreator()
        : base()
    {
    }

    // Index of a pillar vertex group in the grouped vertex mesh
    protected int GetVertexGroupIndex(EPillarVertexGroup a_ePillarVertexGroup)
    {
        return (int)a_ePillarVertexGroup;
    }

    protected override int ChooseVertexGroupIndex(Vector3 a_f3Vertex)
    {
        return (int)ChooseVertexGroup(a_f3Vertex);
    }

    protected override Vector3 GetVertexGroupOrigin(int a_iVertexGroupIndex)
    {
        return mc_oVertexGroupOrigins[a_iVertexGroupIndex];
    }

    private EPillarVertexGroup ChooseVertexGroup(Vector3 a_f3Vertex)
    {
        bool bTop = a_f3Vertex.y >= 0.0f;
        bool bRight = a_f3Vertex.x >= 0.0f;
        bool bIntern = Mathf.Abs(a_f3Vertex.x) < 0.5f - mc_fSideFaceTolerance;

        if (bTop)
        {
            if (bRight)
            {
                return bIntern ? EPillarVertexGroup.TopRightIntern : EPillarVertexGroup.TopRightExtern;
            }
            return bIntern ? EPillarVertexGroup.TopLeftIntern : EPillarVertexGroup.TopLeftExtern;
        }

        if (bRight)
        {
            return bIntern ? EPillarVertexGroup.BottomRightIntern : EPillarVertexGroup.BottomRightExtern;
        }
        return bIntern ? EPillarVertexGroup.BottomLeftIntern : EPillarVertexGroup.BottomLeftExtern;
    }
}
