/*
 * Base for building panels that turns the shared structural vertices into a mesh of six quads with
 * unshared vertices. On a shape or dimension change it copies the structural vertices, adds two
 * edge midpoints and lets the subclass adjust them. The subclass then fills the vertex positions
 * and UVs, which are pushed into the mesh before bounds, normals and tangents are recalculated.
 * The interior flag is polled on every update, and a change rewrites only the triangle winding. In
 * play mode the renderer's texture follows the panel type reported for this panel's genre.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingPanelMesh")]
[ExecuteInEditMode]
public abstract class BuildingPanelMesh : BuildingShapeAndDimensionsAttribute
{
	#region Private fields

	/// <summary>
	/// Twelve structural slots: the shape's vertices followed by two edge midpoints at 10 and 11.
	/// Six quads of four unshared vertices give 24 mesh vertices.
	/// </summary>
	private const int mc_iStructuralVertexCount = 12;
	private const int mc_iVertexCount = 24;
	private const int mc_iQuadCount = 6;

	public bool interior = false;

	public Texture2D polarTexture;
	public Texture2D lpaTexture;
	public bool manageTexture = true;

	[HideInInspector]
	[SerializeField]
	private Mesh m_oBuildingMesh;

	[SerializeField]
	[HideInInspector]
	private Vector3[] m_oBuildingMeshVertices;

	[SerializeField]
	[HideInInspector]
	private Vector3[] m_oStructuralVertices;

	[SerializeField]
	[HideInInspector]
	private int[] m_oTriangles;

	[SerializeField]
	[HideInInspector]
	private Vector2[] m_oUVs;

	/// <summary>
	/// The interior value the current triangles were built with; it is serialized along with them.
	/// </summary>
	[SerializeField]
	[HideInInspector]
	private bool m_bLastInterior = false;

	#endregion Private fields

	#region Submethods

	protected abstract EPanelGenre GetPanelGenre();

	protected virtual float GetPanelWidth()
	{
		return 1;
	}

	protected virtual void UpdateMeshUVs()
	{
	}

	protected virtual void UpdateVertices()
	{
	}

	protected virtual void PostProcessStructuralVertices(Vector3[] a_oStructuralVertices)
	{
	}

	#endregion Submethods

	#region Toolbox

	protected int CopyQuadVertices(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, int a_iDestinationIndexBegin)
	{
		return BuildingMeshUtility.CopyQuadVertices(a_iIndex1, a_iIndex2, a_iIndex3, a_iIndex4, m_oStructuralVertices, m_oBuildingMeshVertices, a_iDestinationIndexBegin);
	}

	/// <summary>
	/// a_bOffset starts U one full quad width along, right after a neighbour of the same width.
	/// With a_iHeightMergedQuadCount 2 and index 1, the quad uses V 0.5 to 1.
	/// </summary>
	protected int UpdateQuadUV(int a_iIndexBegin, E3DSpaceAxis a_eSpaceAxis, bool a_bOffset = false, bool a_bInvertU = false, bool a_bInvertV = false, int a_iHeightMergedQuadCount = 1, int a_iHeightMergedQuadIndex = 0)
	{
		float fWidth = GetPanelWidth();
		float fOffsetU = 0;
		if (a_bOffset)
		{
			fOffsetU = 1;
		}
		float fOffsetV = 0;
		float fSizeV = 1;
		if (a_iHeightMergedQuadCount > 1)
		{
			fSizeV = 1.0f / a_iHeightMergedQuadCount;
			fOffsetV = fSizeV * a_iHeightMergedQuadIndex;
		}

		BuildingMeshUtility.SetQuadUVWidthTiled(
			a_iIndexBegin,
			a_iIndexBegin + 1,
			a_iIndexBegin + 2,
			a_iIndexBegin + 3,
			m_oUVs, m_oBuildingMeshVertices,
			fWidth, fSizeV, a_eSpaceAxis, fOffsetU, fOffsetV,
			a_bInvertU, a_bInvertV);
		return a_iIndexBegin + 4;
	}

	#endregion Toolbox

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
		WatchForInteriorChange();
	}

	protected override void OnShapeOrDimensionChange()
	{
		UpdateBuildingMesh();
		UpdateMaterial();
	}

	#endregion Override

	private void UpdateMaterial()
	{
		if (manageTexture && Application.isPlaying)
		{
			// Renderer.material gives this object its own material instance, so the texture change
			// does not reach other users of the shared material.
			GetComponent<Renderer>().material.mainTexture = GetPanelTexture();
		}
	}

	private Texture2D GetPanelTexture()
	{
		// LPA selects lpaTexture; POLAR and any other type fall back to polarTexture.
		switch(BuildingShapeAndDimensions.Instance.GetPanelType(GetPanelGenre()))
		{
		case EPanelType.LPA:
			return lpaTexture;
		case EPanelType.POLAR:
		default:
			return polarTexture;
		}
	}

	private void EnsureMeshFilterHasTheBuildingMesh()
	{
		BuildingMeshUtility.EnsureMeshFilterHasTheBuildingMesh(gameObject, m_oBuildingMesh);
	}

	private void WatchForInteriorChange()
	{
		// Called from OnUpdate, so a change to interior rebuilds the triangles on the next update
		// without waiting for a shape change.
		if (interior != m_bLastInterior)
		{
			m_bLastInterior = interior;

			UpdateMeshTopology();
		}
	}

	private void CreateMesh()
	{
		m_oStructuralVertices = new Vector3[mc_iStructuralVertexCount];
		m_oBuildingMeshVertices = new Vector3[mc_iVertexCount];
		m_oUVs = new Vector2[mc_iVertexCount];
		m_oTriangles = new int[6 * mc_iQuadCount];

		gkVertexColor rVertexColor = GetComponent<gkVertexColor>();
		if (rVertexColor == null)
		{
			m_oBuildingMesh = new Mesh();
		}
		else
		{
			// When a gkVertexColor component is present, its mesh instance is filled instead of a
			// new mesh.
			m_oBuildingMesh = rVertexColor.MeshInstance as Mesh;
		}

		m_oBuildingMesh.vertices = m_oBuildingMeshVertices;
		m_oBuildingMesh.uv = m_oUVs;
		m_oBuildingMesh.normals = new Vector3[mc_iVertexCount];

		SetMeshTopology();
	}

	private void UpdateBuildingMesh()
	{
		UpdateStructuralVertices();
		UpdateVertices();
		// Order matters: UV tiling measures the vertex positions just written, and UpdateVertices
		// reads the post-processed structural vertices.
		UpdateMeshUVs();

		m_oBuildingMesh.vertices = m_oBuildingMeshVertices;
		m_oBuildingMesh.uv = m_oUVs;

		UpdateMeshProperties();
	}

	private void UpdateMeshProperties()
	{
		m_oBuildingMesh.RecalculateBounds();
		m_oBuildingMesh.RecalculateNormals();
		gkMeshTangentUtility.CalculateMeshTangents(m_oBuildingMesh);
	}

	private void SetMeshTopology()
	{
		int iCurrentQuadTopologyIndex = 0;
		for (int i = 0 ; i < mc_iQuadCount ; ++i)
		{
			int iQuadCurrentLoopIndex = i*4;
			// Quad i owns vertices 4i to 4i+3 and triangle entries 6i to 6i+5; interior reverses
			// the winding so the faces point the other way.
			iCurrentQuadTopologyIndex = BuildingMeshUtility.SetQuadTopology(iQuadCurrentLoopIndex, iQuadCurrentLoopIndex + 1, iQuadCurrentLoopIndex + 2, iQuadCurrentLoopIndex + 3, m_oTriangles, iCurrentQuadTopologyIndex, interior);
		}

		m_oBuildingMesh.triangles = m_oTriangles;
	}

	private void UpdateMeshTopology()
	{
		SetMeshTopology();
		UpdateMeshProperties();
	}

	private void UpdateStructuralVertices()
	{		
		Vector3[] rStructuralVertices = ShapeAndDimensions.StructuralVertices;
		// CopyTo fills the leading slots. Slots 10 and 11 are then set to the midpoints of edges
		// 0-3 and 2-1, before the subclass hook may move any of them.
		rStructuralVertices.CopyTo(m_oStructuralVertices, 0);

		m_oStructuralVertices[10] = BuildingMeshUtility.ComputeEdgeMiddle(0, 3, rStructuralVertices);
		m_oStructuralVertices[11] = BuildingMeshUtility.ComputeEdgeMiddle(2, 1, rStructuralVertices);

		PostProcessStructuralVertices(m_oStructuralVertices);
	}

	private void OnDrawGizmosSelected()
	{
		DrawNormals();
	}

	private void DrawNormals()
	{
		if (ShapeAndDimensions != null)
		{
			gkMeshGizmosUtility.DrawNormalsGizmos(m_oBuildingMesh, Color.red, 1);
		}
	}

}
