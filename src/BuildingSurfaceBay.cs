using System.Collections.Generic;
using UnityEngine;

/*
 * A bay of a building surface: placed under the surface's origin at the bay's left limit, with
 * the part of the surface's outline over it (from x = 0).
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Surfaces/BuildingSurfaceBay")]
public class BuildingSurfaceBay : MonoBehaviour
{
	public Polygon polygon;

	int m_iBayIndex;
	BuildingSurface m_rSurface;

	// Index along the surface's x, from its origin
	public int BayIndex
	{
		get
		{
			return m_iBayIndex;
		}
		set
		{
			m_iBayIndex = value;
		}
	}

	public BuildingSurface Surface
	{
		get
		{
			return m_rSurface;
		}
		set
		{
			m_rSurface = value;
		}
	}

	public Polygon Polygon
	{
		get
		{
			return polygon;
		}
	}

	// The spaces between the bay's girts, from the bottom
	public List<InterGirtsArea> InterGirtsAreas
	{
		get
		{
			return WallFrames.Instance.GetInterGirtsAreas(this);
		}
	}
}
