using UnityEngine;

/*
 * A convex polygon in the local XY plane of its object (a building surface, a bay, an accessory's
 * shape). As a touch zone, it takes the touches whose ray crosses it.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Surfaces/Polygon")]
public class Polygon : gkTouchZoneBase
{
	// The outline, in the local plane
	public gkPolygon2D polygon2D = new gkPolygon2D();

	// Width of the outline along the local x
	public float ComputeLocalWidth()
	{
		return ComputeLocalSize().x;
	}

	// Height of the outline along the local y
	public float ComputeLocalHeight()
	{
		return ComputeLocalSize().y;
	}

	public Vector2 ComputeLocalSize()
	{
		if (polygon2D.vertices.Count == 0)
		{
			return Vector2.zero;
		}
		Vector2 f2Min = polygon2D.vertices[0];
		Vector2 f2Max = polygon2D.vertices[0];
		foreach (Vector2 f2Vertex in polygon2D.vertices)
		{
			f2Min = Vector2.Min(f2Min, f2Vertex);
			f2Max = Vector2.Max(f2Max, f2Vertex);
		}
		return f2Max - f2Min;
	}

	// True if the screen point seen through the camera lies inside the polygon
	public bool ContainsAsConvex(Vector2 a_f2ScreenPoint, Camera a_rCamera)
	{
		Vector2[] f2ScreenVertices = new Vector2[polygon2D.vertices.Count];
		for (int i = 0; i < f2ScreenVertices.Length; ++i)
		{
			f2ScreenVertices[i] = a_rCamera.WorldToScreenPoint(transform.TransformPoint(polygon2D.vertices[i]));
		}
		return ConvexContains(f2ScreenVertices, a_f2ScreenPoint);
	}

	// True if all the vertices of the other polygon lie inside this one: in this polygon's plane
	// without a camera, on the screen with one
	public bool ContainsAsConvex(Polygon a_rPolygon, Camera a_rCamera)
	{
		Vector2[] f2Vertices = new Vector2[polygon2D.vertices.Count];
		for (int i = 0; i < f2Vertices.Length; ++i)
		{
			f2Vertices[i] = (a_rCamera == null) ? polygon2D.vertices[i] : (Vector2)a_rCamera.WorldToScreenPoint(transform.TransformPoint(polygon2D.vertices[i]));
		}
		foreach (Vector2 f2OtherVertex in a_rPolygon.polygon2D.vertices)
		{
			Vector3 f3World = a_rPolygon.transform.TransformPoint(f2OtherVertex);
			Vector2 f2Point = (a_rCamera == null) ? (Vector2)transform.InverseTransformPoint(f3World) : (Vector2)a_rCamera.WorldToScreenPoint(f3World);
			if (ConvexContains(f2Vertices, f2Point) == false)
			{
				return false;
			}
		}
		return true;
	}

	// True if the world ray crosses the polygon's plane inside the polygon
	public bool Raycast(Ray a_oRay)
	{
		Vector3 f3Origin = transform.InverseTransformPoint(a_oRay.origin);
		Vector3 f3Direction = transform.InverseTransformPoint(a_oRay.origin + a_oRay.direction) - f3Origin;
		if (Mathf.Abs(f3Direction.z) < 1e-6f)
		{
			return false;
		}
		float fDistance = -f3Origin.z / f3Direction.z;
		if (fDistance < 0.0f)
		{
			return false;
		}
		Vector3 f3Hit = f3Origin + f3Direction * fDistance;
		return ConvexContains(polygon2D.vertices.ToArray(), f3Hit);
	}

	/*
	 * gkTouchZoneBase
	 */

	protected override bool _ContainsScreenPoint(Vector2 a_f2ScreenPoint, Camera a_rCamera)
	{
		return Raycast(a_rCamera.ScreenPointToRay(a_f2ScreenPoint));
	}

	// Inside (or on the border, within a millimetre) of a convex outline of either winding
	static bool ConvexContains(Vector2[] a_f2Vertices, Vector2 a_f2Point)
	{
		const float c_fTolerance = 0.001f;
		if (a_f2Vertices.Length < 3)
		{
			return false;
		}
		bool bPositive = false;
		bool bNegative = false;
		for (int i = 0; i < a_f2Vertices.Length; ++i)
		{
			Vector2 f2Start = a_f2Vertices[i];
			Vector2 f2Edge = a_f2Vertices[(i + 1) % a_f2Vertices.Length] - f2Start;
			float fEdgeLength = f2Edge.magnitude;
			if (fEdgeLength < 1e-6f)
			{
				continue;
			}
			Vector2 f2ToPoint = a_f2Point - f2Start;
			float fSide = (f2Edge.x * f2ToPoint.y - f2Edge.y * f2ToPoint.x) / fEdgeLength;
			if (fSide > c_fTolerance)
			{
				bPositive = true;
			}
			else if (fSide < -c_fTolerance)
			{
				bNegative = true;
			}
		}
		return (bPositive && bNegative) == false;
	}
}
