// Stand-in for the toolkit's vertex colour: colours every vertex of its own instance of the
// object's mesh (the MeshFilter's mesh, or SharedMesh once set).
using UnityEngine;

public class gkVertexColor : MonoBehaviour
{
	[SerializeField]
	private Color m_oVertexColor = Color.white;

	// The mesh the instance copies
	[SerializeField]
	private Mesh m_rSharedMesh;

	private Mesh m_oMeshInstance;
	private int m_iColoredVertexCount = -1;

	public Color VertexColor
	{
		get { return m_oVertexColor; }
		set
		{
			m_oVertexColor = value;
			WriteColors();
		}
	}

	public Color RGB
	{
		get { return new Color(m_oVertexColor.r, m_oVertexColor.g, m_oVertexColor.b, 1.0f); }
		set { VertexColor = new Color(value.r, value.g, value.b, m_oVertexColor.a); }
	}

	public float Alpha
	{
		get { return m_oVertexColor.a; }
		set
		{
			Color oColor = m_oVertexColor;
			oColor.a = value;
			VertexColor = oColor;
		}
	}

	// Setting it swaps the instance for a coloured copy of the given mesh
	public Mesh SharedMesh
	{
		get { return m_rSharedMesh; }
		set
		{
			m_rSharedMesh = value;
			m_oMeshInstance = null;
			WriteColors();
		}
	}

	public Mesh MeshInstance
	{
		get
		{
			WriteColors();
			return m_oMeshInstance;
		}
	}

	protected void Awake()
	{
		WriteColors();
	}

	// Recolours when the mesh owner changed its vertex count
	protected void LateUpdate()
	{
		if (m_oMeshInstance != null && m_oMeshInstance.vertexCount != m_iColoredVertexCount)
		{
			WriteColors();
		}
	}

	private void WriteColors()
	{
		if (m_oMeshInstance == null)
		{
			CreateInstance();
		}
		Color[] oColors = new Color[m_oMeshInstance.vertexCount];
		for (int i = 0; i < oColors.Length; ++i)
		{
			oColors[i] = m_oVertexColor;
		}
		m_oMeshInstance.colors = oColors;
		m_iColoredVertexCount = oColors.Length;
	}

	private void CreateInstance()
	{
		MeshFilter rMeshFilter = GetComponent<MeshFilter>();
		if (rMeshFilter == null)
		{
			rMeshFilter = gameObject.AddComponent<MeshFilter>();
		}
		if (m_rSharedMesh == null)
		{
			m_rSharedMesh = rMeshFilter.sharedMesh;
		}

		m_oMeshInstance = new Mesh();
		if (m_rSharedMesh != null)
		{
			m_oMeshInstance.name = m_rSharedMesh.name;
			m_oMeshInstance.vertices = m_rSharedMesh.vertices;
			m_oMeshInstance.normals = m_rSharedMesh.normals;
			m_oMeshInstance.uv = m_rSharedMesh.uv;
			m_oMeshInstance.triangles = m_rSharedMesh.triangles;
			m_oMeshInstance.RecalculateBounds();
		}
		rMeshFilter.sharedMesh = m_oMeshInstance;
	}
}
