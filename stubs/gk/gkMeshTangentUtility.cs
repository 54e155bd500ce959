// Stand-in for the toolkit's tangent computation: per-vertex tangents from positions, uvs and normals.
using UnityEngine;

public static class gkMeshTangentUtility
{
	public static void CalculateMeshTangents(Mesh a_rMesh)
	{
		int[] iTriangles = a_rMesh.triangles;
		Vector3[] f3Vertices = a_rMesh.vertices;
		Vector2[] f2Uvs = a_rMesh.uv;
		Vector3[] f3Normals = a_rMesh.normals;
		int iVertexCount = f3Vertices.Length;
		if (f2Uvs.Length != iVertexCount || f3Normals.Length != iVertexCount)
		{
			return;
		}

		// Sums of the u and v directions of the triangles around each vertex
		Vector3[] f3UDirections = new Vector3[iVertexCount];
		Vector3[] f3VDirections = new Vector3[iVertexCount];
		for (int i = 0; i + 2 < iTriangles.Length; i += 3)
		{
			int i1 = iTriangles[i], i2 = iTriangles[i + 1], i3 = iTriangles[i + 2];
			Vector3 f3Edge1 = f3Vertices[i2] - f3Vertices[i1];
			Vector3 f3Edge2 = f3Vertices[i3] - f3Vertices[i1];
			Vector2 f2Uv1 = f2Uvs[i2] - f2Uvs[i1];
			Vector2 f2Uv2 = f2Uvs[i3] - f2Uvs[i1];
			float fDeterminant = f2Uv1.x * f2Uv2.y - f2Uv2.x * f2Uv1.y;
			float r = fDeterminant == 0.0f ? 0.0f : 1.0f / fDeterminant;
			Vector3 f3U = (f3Edge1 * f2Uv2.y - f3Edge2 * f2Uv1.y) * r;
			Vector3 f3V = (f3Edge2 * f2Uv1.x - f3Edge1 * f2Uv2.x) * r;
			foreach (int iVertex in new int[] { i1, i2, i3 })
			{
				f3UDirections[iVertex] += f3U;
				f3VDirections[iVertex] += f3V;
			}
		}

		// Orthogonal to the normal; w gives the bitangent's handedness
		Vector4[] f4Tangents = new Vector4[iVertexCount];
		for (int i = 0; i < iVertexCount; ++i)
		{
			Vector3 n = f3Normals[i];
			Vector3 t = (f3UDirections[i] - n * Vector3.Dot(n, f3UDirections[i])).normalized;
			float w = Vector3.Dot(Vector3.Cross(n, t), f3VDirections[i]) < 0.0f ? -1.0f : 1.0f;
			f4Tangents[i] = new Vector4(t.x, t.y, t.z, w);
		}
		a_rMesh.tangents = f4Tangents;
	}
}
