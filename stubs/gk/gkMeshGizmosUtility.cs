// Stand-in for the toolkit's mesh gizmo helpers (editor drawing).
using UnityEngine;

public static class gkMeshGizmosUtility
{
	// A line along each vertex normal, in mesh space
	public static void DrawNormalsGizmos(Mesh a_rMesh, Color a_oColor, float a_fLength)
	{
		if (a_rMesh == null)
		{
			return;
		}
		Vector3[] f3Vertices = a_rMesh.vertices;
		Vector3[] f3Normals = a_rMesh.normals;
		Gizmos.color = a_oColor;
		for (int i = 0; i < f3Vertices.Length && i < f3Normals.Length; ++i)
		{
			Gizmos.DrawLine(f3Vertices[i], f3Vertices[i] + f3Normals[i] * a_fLength);
		}
	}
}
