using UnityEngine;

/*
 * GroupedVertexMesh
 *
 *		A mesh built from a source mesh whose vertices are split into groups. Each vertex keeps
 * its offset from the origin of its group; moving, rotating or scaling a group moves its vertices.
 */
[System.Serializable]
public class GroupedVertexMesh
{
	// The mesh built from the source mesh
	[SerializeField]
	private Mesh m_oMesh;

	// Group of each vertex
	[SerializeField]
	private int[] m_iVertexGroupIndices;

	// Offset of each vertex from its group origin
	[SerializeField]
	private Vector3[] m_f3VertexOffsets;

	// Vertices as their groups were last transformed
	[SerializeField]
	private Vector3[] m_f3Vertices;

	public Mesh Mesh
	{
		get
		{
			return m_oMesh;
		}
	}

	/*
	 * Splits the source mesh's vertices into groups.
	 * \param a_rSourceMesh the mesh to copy
	 * \param a_rChooseVertexGroupIndex gives the group of a source vertex
	 * \param a_rGetVertexGroupOrigin gives the origin of a group
	 */
	public GroupedVertexMesh(Mesh a_rSourceMesh, System.Func<Vector3, int> a_rChooseVertexGroupIndex, System.Func<int, Vector3> a_rGetVertexGroupOrigin)
	{
		m_oMesh = Object.Instantiate(a_rSourceMesh);

		m_f3Vertices = a_rSourceMesh.vertices;
		int iVertexCount = m_f3Vertices.Length;

		m_iVertexGroupIndices = new int[iVertexCount];
		m_f3VertexOffsets = new Vector3[iVertexCount];
		for (int iVertexIndex = 0; iVertexIndex < iVertexCount; iVertexIndex++)
		{
			Vector3 f3Vertex = m_f3Vertices[iVertexIndex];
			int iVertexGroupIndex = a_rChooseVertexGroupIndex(f3Vertex);
			m_iVertexGroupIndices[iVertexIndex] = iVertexGroupIndex;
			m_f3VertexOffsets[iVertexIndex] = f3Vertex - a_rGetVertexGroupOrigin(iVertexGroupIndex);
		}
	}

	/*
	 * Places a group's vertices: their offsets are scaled, rotated, then added to the position.
	 * The mesh takes them at ApplyVertexGroupsTransformations.
	 * \param a_iVertexGroupIndex the group (a group without vertices changes nothing)
	 * \param a_f3Position where the group origin goes
	 * \param a_oRotation rotation of the offsets around the group origin
	 * \param a_f3Scale scale of the offsets, before the rotation
	 */
	public void TransformVertexGroup(int a_iVertexGroupIndex, Vector3 a_f3Position, Quaternion a_oRotation, Vector3 a_f3Scale)
	{
		int iVertexCount = m_f3Vertices.Length;
		for (int iVertexIndex = 0; iVertexIndex < iVertexCount; iVertexIndex++)
		{
			if (m_iVertexGroupIndices[iVertexIndex] == a_iVertexGroupIndex)
			{
				m_f3Vertices[iVertexIndex] = a_f3Position + a_oRotation * Vector3.Scale(a_f3Scale, m_f3VertexOffsets[iVertexIndex]);
			}
		}
	}

	/*
	 * Gives the transformed vertices to the mesh, then recalculates its bounds and normals.
	 */
	public void ApplyVertexGroupsTransformations()
	{
		m_oMesh.vertices = m_f3Vertices;
		m_oMesh.RecalculateBounds();
		m_oMesh.RecalculateNormals();
	}
}
