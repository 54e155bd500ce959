// Stand-in for the toolkit's line builder: each frame, builds this object's mesh from the line
// segments its subclass returns (vertex pairs in local space), as a mesh of lines.
using UnityEngine;

public abstract class gkLineBuilder : MonoBehaviour
{
	// Nested so that subclasses use it by its simple name
	public enum ELineComponentFormat
	{
		None,
		Uniform,
		ByVertex
	}

	public struct LineVertexFormat
	{
		public ELineComponentFormat colorFormat;
		public ELineComponentFormat uvFormat;
	}

	protected LineVertexFormat m_eLineVertexFormat;

	private Mesh m_oLineMesh;

	protected abstract Vector3[] GetLineVertices();

	// Used when the colour format is Uniform
	protected abstract Color GetLineVerticesColor();

	// One uv a line vertex, used when the uv format is ByVertex
	protected abstract Vector2[] GetLineVerticesUvs();

	protected abstract void UpdateLineVertexFormat();

	protected void LateUpdate()
	{
		BuildLineMesh();
	}

	private void BuildLineMesh()
	{
		UpdateLineVertexFormat();
		Vector3[] f3Vertices = GetLineVertices();
		int[] iIndices = new int[f3Vertices.Length / 2 * 2];
		for (int i = 0; i < iIndices.Length; ++i)
		{
			iIndices[i] = i;
		}

		if (m_oLineMesh == null)
		{
			m_oLineMesh = new Mesh();
			MeshFilter rMeshFilter = GetComponent<MeshFilter>();
			if (rMeshFilter == null)
			{
				rMeshFilter = gameObject.AddComponent<MeshFilter>();
			}
			rMeshFilter.sharedMesh = m_oLineMesh;
		}
		m_oLineMesh.Clear();
		m_oLineMesh.vertices = f3Vertices;
		if (m_eLineVertexFormat.colorFormat == ELineComponentFormat.Uniform)
		{
			Color[] oColors = new Color[f3Vertices.Length];
			Color oColor = GetLineVerticesColor();
			for (int i = 0; i < oColors.Length; ++i)
			{
				oColors[i] = oColor;
			}
			m_oLineMesh.colors = oColors;
		}
		if (m_eLineVertexFormat.uvFormat == ELineComponentFormat.ByVertex)
		{
			m_oLineMesh.uv = GetLineVerticesUvs();
		}
		m_oLineMesh.SetIndices(iIndices, MeshTopology.Lines, 0);
	}
}
