using UnityEngine;

/*
 * GroupedVertexMeshCreator
 *
 *		Base of the creators of the arc pillar pieces: builds a GroupedVertexMesh from a source
 * mesh, the subclass choosing the vertex groups and placing them.
 */
[System.Serializable]
public abstract class GroupedVertexMeshCreator
{
    [SerializeField]
    protected GroupedVertexMesh m_rGroupedVertexMesh = null;

    // The created mesh
    public Mesh Mesh
    {
        get
        {
            return m_rGroupedVertexMesh.Mesh;
        }
    }

    public GroupedVertexMeshCreator()
    {
    }

    /*
     * Splits the source mesh's vertices into this creator's groups.
     * \param a_rSourceMesh the art mesh of the piece
     */
    public void Initialize(Mesh a_rSourceMesh)
    {
        m_rGroupedVertexMesh = new GroupedVertexMesh(a_rSourceMesh, ChooseVertexGroupIndex, GetVertexGroupOrigin);
    }

    // Group of a source vertex
    protected abstract int ChooseVertexGroupIndex(Vector3 a_f3Vertex);

    // Origin of a group in the source mesh
    protected abstract Vector3 GetVertexGroupOrigin(int a_iVertexGroupIndex);
}
