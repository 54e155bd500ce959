using System.Collections.Generic;
using UnityEngine;

/*
 * The bays of a building surface, side by side along its x from the origin. Each bay is an object
 * under the surface's origin, at its left limit, with the part of the surface's outline over it.
 */
public class BuildingSurfaceBays
{
	BuildingSurface m_rSurface;
	List<BuildingSurfaceBay> m_oBays = new List<BuildingSurfaceBay>();

	public BuildingSurfaceBays(BuildingSurface a_rSurface)
	{
		m_rSurface = a_rSurface;
	}

	public int NumberOfBays
	{
		get
		{
			return m_oBays.Count;
		}
	}

	// Null for an index out of the bays
	public BuildingSurfaceBay GetBay(int a_iBayIndex)
	{
		if (a_iBayIndex < 0 || a_iBayIndex >= m_oBays.Count)
		{
			return null;
		}
		return m_oBays[a_iBayIndex];
	}

	// Makes one bay a spacing, cutting the surface's outline between the bay limits
	public void Rebuild(List<float> a_oBaySpacings)
	{
		while (m_oBays.Count > a_oBaySpacings.Count)
		{
			BuildingSurfaceBay rBay = m_oBays[m_oBays.Count - 1];
			m_oBays.RemoveAt(m_oBays.Count - 1);
			Object.Destroy(rBay.gameObject);
		}
		while (m_oBays.Count < a_oBaySpacings.Count)
		{
			GameObject oBayObject = new GameObject("Bay" + m_oBays.Count);
			Transform rBayTransform = oBayObject.transform;
			rBayTransform.parent = m_rSurface.Origin;
			rBayTransform.localRotation = Quaternion.identity;
			rBayTransform.localScale = Vector3.one;
			BuildingSurfaceBay rBay = oBayObject.AddComponent<BuildingSurfaceBay>();
			rBay.polygon = oBayObject.AddComponent<Polygon>();
			rBay.Surface = m_rSurface;
			rBay.BayIndex = m_oBays.Count;
			m_oBays.Add(rBay);
		}

		List<Vector2> f2SurfaceOutline = m_rSurface.Polygon.polygon2D.vertices;
		float fLeft = 0.0f;
		for (int i = 0; i < m_oBays.Count; ++i)
		{
			float fRight = fLeft + a_oBaySpacings[i];
			BuildingSurfaceBay rBay = m_oBays[i];
			rBay.transform.localPosition = new Vector3(fLeft, 0.0f, 0.0f);
			List<Vector2> f2BayOutline = ClipConvex(ClipConvex(f2SurfaceOutline, fLeft, 1.0f), fRight, -1.0f);
			for (int j = 0; j < f2BayOutline.Count; ++j)
			{
				f2BayOutline[j] -= new Vector2(fLeft, 0.0f);
			}
			rBay.Polygon.polygon2D.vertices = f2BayOutline;
			fLeft = fRight;
		}
	}

	// Keeps the part of the outline where (x - a_fLimit) * a_fSide >= 0
	static List<Vector2> ClipConvex(List<Vector2> a_f2Outline, float a_fLimit, float a_fSide)
	{
		List<Vector2> f2Clipped = new List<Vector2>();
		for (int i = 0; i < a_f2Outline.Count; ++i)
		{
			Vector2 f2Start = a_f2Outline[i];
			Vector2 f2End = a_f2Outline[(i + 1) % a_f2Outline.Count];
			float fStart = (f2Start.x - a_fLimit) * a_fSide;
			float fEnd = (f2End.x - a_fLimit) * a_fSide;
			if (fStart >= 0.0f)
			{
				f2Clipped.Add(f2Start);
			}
			if ((fStart > 0.0f && fEnd < 0.0f) || (fStart < 0.0f && fEnd > 0.0f))
			{
				f2Clipped.Add(Vector2.Lerp(f2Start, f2End, fStart / (fStart - fEnd)));
			}
		}
		return f2Clipped;
	}
}
