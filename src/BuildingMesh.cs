/*
 * Builds a closed building mesh of seven quads and two triangles from the structural vertices of
 * the shared shape. The mesh is created once on initialization with fixed triangles. Each shape or
 * dimension change only rewrites the vertex positions, and each update rebinds the mesh to the
 * MeshFilter. UpdateVertices and CreateMeshTopology must list the faces in the same order, because
 * the triangles refer to vertex slots by position.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingMesh")]
[ExecuteInEditMode]
public class BuildingMesh : BuildingShapeAndDimensionsAttribute
{
	#region Private fields

	/// <summary>
	/// Seven quads of four vertices plus two triangles of three gives 28 + 6 = 34 slots, with no
	/// vertex shared between faces.
	/// </summary>
	private const int mc_iVertexCount = 34;

	/// <summary>
	/// Serialized but hidden from the Inspector, so the generated mesh and its vertices are stored
	/// with the object.
	/// </summary>
	[HideInInspector]
	[SerializeField]
	private Mesh m_oBuildingMesh;

	[SerializeField]
	[HideInInspector]
	private Vector3[] m_oBuildingMeshVertices;

	#endregion Private fields

	#region Override

	protected override void OnInitialize()
	{
		CreateMesh();
	}

	protected override void OnClear()
	{
	}

	protected override void OnUpdate()
	{
		EnsureMeshFilterHasTheBuildingMesh();
	}

	protected override void OnShapeOrDimensionChange()
	{
		UpdateBuildingMesh();
	}

	#endregion Override

	private void EnsureMeshFilterHasTheBuildingMesh()
	{
		BuildingMeshUtility.EnsureMeshFilterHasTheBuildingMesh(gameObject, m_oBuildingMesh);
	}

	private void CreateMesh()
	{
		m_oBuildingMesh = new Mesh();
		// UVs and normals start zeroed; later only the positions are rewritten, and the normals
		// come from RecalculateNormals.
		m_oBuildingMeshVertices = new Vector3[mc_iVertexCount];
		m_oBuildingMesh.vertices = m_oBuildingMeshVertices;
		m_oBuildingMesh.uv = new Vector2[mc_iVertexCount];
		m_oBuildingMesh.normals = new Vector3[mc_iVertexCount];

		// The triangles are set after the vertices so that every index they use already exists in
		// the mesh.
		CreateMeshTopology();
	}

	private void UpdateBuildingMesh()
	{
		UpdateVertices();
		// The mesh keeps its own copy of the positions, so the refreshed array has to be assigned
		// again.
		m_oBuildingMesh.vertices = m_oBuildingMeshVertices;

		m_oBuildingMesh.RecalculateBounds();
		// Because each face has its own vertices, normals are not averaged across faces and the
		// edges stay hard.
		m_oBuildingMesh.RecalculateNormals();
	}

	private void UpdateVertices()
	{
		Vector3[] rStructuralVertices = ShapeAndDimensions.StructuralVertices;

		int iInsertionVertexIndex = 0;

		// Each call writes four or three slots and returns the next free one. This face order
		// fixes the slot ranges CreateMeshTopology indexes: DOWN fills 0-3 and BACK TRI fills
		// 20-22.
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(1, 0, 3, 2, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // DOWN
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(0, 4, 7, 3, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // LEFT 1/1
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(1, 5, 4, 0, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // FRONT 1/1
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(2, 6, 5, 1, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // RIGHT 1/1
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(3, 7, 6, 2, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // BACK 1/1

		iInsertionVertexIndex = BuildingMeshUtility.CopyTriVertices(4, 8, 7, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // BACK TRI
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(5, 9, 8, 4, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // LEFT 1/2
		iInsertionVertexIndex = BuildingMeshUtility.CopyTriVertices(6, 9, 5, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // FRONT TRI
		iInsertionVertexIndex = BuildingMeshUtility.CopyQuadVertices(7, 8, 9, 6, rStructuralVertices, m_oBuildingMeshVertices, iInsertionVertexIndex); // RIGHT 1/2
	}

	private void CreateMeshTopology()
	{
		int iQuadPanelCount = 7;
		int iTriPanelCount = 2;
		// Seven quads make 14 triangles; adding 2 triangles gives 16, and at 3 indices each that
		// is 48 entries.
		int iTriangleElementCount = ((iQuadPanelCount * 2) + iTriPanelCount) * 3;

		int[] riTriangles = new int[iTriangleElementCount];

		int iTriangleInsertionIndex = 0;

		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(0, 1, 2, 3, riTriangles, iTriangleInsertionIndex);		// DOWN
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(4, 5, 6, 7, riTriangles, iTriangleInsertionIndex);		// LEFT 1/1
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(8, 9, 10, 11, riTriangles, iTriangleInsertionIndex);		// FRONT 1/1
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(12, 13, 14, 15, riTriangles, iTriangleInsertionIndex);	// RIGHT 1/1
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(16, 17, 18, 19, riTriangles, iTriangleInsertionIndex);	// BACK 1/1

		iTriangleInsertionIndex = BuildingMeshUtility.SetTriTopology(20, 21, 22, riTriangles, iTriangleInsertionIndex);			// BACK TRI
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(23, 24, 25, 26, riTriangles, iTriangleInsertionIndex);	// LEFT 1/2
		iTriangleInsertionIndex = BuildingMeshUtility.SetTriTopology(27, 28, 29, riTriangles, iTriangleInsertionIndex);			// FRONT TRI
		iTriangleInsertionIndex = BuildingMeshUtility.SetQuadTopology(30, 31, 32, 33, riTriangles, iTriangleInsertionIndex);  // RIGHT 1/2

		m_oBuildingMesh.triangles = riTriangles;
	}

	private void OnDrawGizmosSelected()
	{
		DrawNormals();
	}

	private void DrawNormals()
	{
		// Skips drawing until the shape source is available.
		if (ShapeAndDimensions != null)
		{
			gkMeshGizmosUtility.DrawNormalsGizmos(m_oBuildingMesh, Color.red, 1);
		}
	}

}
