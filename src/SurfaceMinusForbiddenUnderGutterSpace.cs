using System.Collections.Generic;
using UnityEngine;

// A surface whose outline is cut below its gutter for a while, with the outline to give it back
public class SurfaceMinusForbiddenUnderGutterSpace
{
	BuildingSurface m_rSurface;
	List<Vector2> m_f2FullOutline;

	public SurfaceMinusForbiddenUnderGutterSpace(BuildingSurface a_rSurface, List<Vector2> a_f2FullOutline)
	{
		m_rSurface = a_rSurface;
		m_f2FullOutline = a_f2FullOutline;
	}

	public BuildingSurface Surface
	{
		get
		{
			return m_rSurface;
		}
	}

	// The outline before the cut
	public List<Vector2> FullOutline
	{
		get
		{
			return m_f2FullOutline;
		}
	}
}
