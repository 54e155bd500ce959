// Stand-in for the toolkit's 2D polygon: a closed outline of vertices.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class gkPolygon2D
{
	public List<Vector2> vertices = new List<Vector2>();

	// Nearest crossing of the ray (taken in the XY plane) with the polygon's edges
	public bool RaycastPerimeter(Ray a_oRay, out Vector2 a_f2HitPoint)
	{
		Vector2 f2Origin = new Vector2(a_oRay.origin.x, a_oRay.origin.y);
		Vector2 f2Direction = new Vector2(a_oRay.direction.x, a_oRay.direction.y);
		float fNearest = float.MaxValue;
		a_f2HitPoint = Vector2.zero;

		for (int i = 0; i < vertices.Count; ++i)
		{
			Vector2 f2Start = vertices[i];
			Vector2 f2Edge = vertices[(i + 1) % vertices.Count] - f2Start;
			float fDenominator = Cross(f2Direction, f2Edge);
			if (Mathf.Abs(fDenominator) < 1e-8f)
			{
				continue;
			}
			Vector2 f2ToStart = f2Start - f2Origin;
			float fRayDistance = Cross(f2ToStart, f2Edge) / fDenominator;
			float fEdgeRatio = Cross(f2ToStart, f2Direction) / fDenominator;
			if (fRayDistance >= 0.0f && fEdgeRatio >= 0.0f && fEdgeRatio <= 1.0f && fRayDistance < fNearest)
			{
				fNearest = fRayDistance;
				a_f2HitPoint = f2Origin + f2Direction * fRayDistance;
			}
		}
		return fNearest < float.MaxValue;
	}

	private static float Cross(Vector2 a_f2A, Vector2 a_f2B)
	{
		return a_f2A.x * a_f2B.y - a_f2A.y * a_f2B.x;
	}
}
