// Stand-in for the toolkit's mesh gizmo helpers (editor drawing).
using UnityEngine;

public static class gkMeshGizmosUtility
{
	// Editor drawing: does nothing
	public static void DrawNormalsGizmos(Mesh a_rMesh, Color a_oColor, float a_fLength)
	{
	}
}
