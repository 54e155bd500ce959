using System.Collections.Generic;
using UnityEngine;

// The zones of a surface where an accessory cannot go: the spans of the other accessories
public class SurfaceForbiddenZones
{
	BuildingSurface m_rSurface;

	public SurfaceForbiddenZones(BuildingSurface a_rSurface)
	{
		m_rSurface = a_rSurface;
	}

	/*
	 * The spans along the surface's x of the other accessories beside the accessory (those
	 * overlapping its heights), widened by the thickness on each side and moved by the offset.
	 */
	public List<SnapAnchor> GetHorizontalAnchors(Accessory a_rAccessory, float a_fOffset, float a_fThickness)
	{
		List<SnapAnchor> oAnchors = new List<SnapAnchor>();
		Vector3 f3Position = a_rAccessory.transform.localPosition;
		float fHalfHeight = a_rAccessory.size.Height * 0.5f;
		foreach (Accessory rOther in m_rSurface.Accessories.GetAccessoryList())
		{
			if (rOther == a_rAccessory)
			{
				continue;
			}
			Vector3 f3OtherPosition = rOther.transform.localPosition;
			float fOtherHalfHeight = rOther.size.Height * 0.5f;
			if (f3OtherPosition.y - fOtherHalfHeight < f3Position.y + fHalfHeight
				&& f3OtherPosition.y + fOtherHalfHeight > f3Position.y - fHalfHeight)
			{
				float fOtherHalfWidth = rOther.size.Width * 0.5f;
				SnapAnchor oAnchor = new SnapAnchor(f3OtherPosition.x - fOtherHalfWidth - a_fThickness, f3OtherPosition.x + fOtherHalfWidth + a_fThickness);
				oAnchor.Offset(a_fOffset);
				oAnchors.Add(oAnchor);
			}
		}
		return oAnchors;
	}
}
