/*
 * Moves the accessory vertically so its bottom edge lands on the nearest girt top among the
 * inter-girts areas under it, working in the surface origin's space. UpdateConstraint gathers
 * those areas into a reused list. It then compares each area's bottom and top girt tops, raised by
 * its bay's height, with the accessory's bottom. The position changes only when at least one area
 * was found.
 */
using System.Collections.Generic;
using UnityEngine;

// Snaps the accessory's bottom on the nearest standard girt (the top of a girt bounding its inter-girts areas)
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_SnapBottomOnStandardGirt")]
public class DraggingConstraint_SnapBottomOnStandardGirt : DraggingConstraint
{
	private List<InterGirtsArea> m_oInterGirtsAreas = new List<InterGirtsArea>();

	public void UpdateConstraint()
	{
		BuildingSurface rSurface = Surface;
		if (rSurface == null)
		{
			return;
		}

		// The areas under the accessory, from the multi-area infos when there are some
		m_oInterGirtsAreas.Clear();
		// The multi-area infos take precedence. When they exist but hold a null list, the
		// single-area infos are not read and nothing snaps.
		if (draggingController.interGirtsAreasDraggingInfos != null)
		{
			if (draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList != null)
			{
				m_oInterGirtsAreas.AddRange(draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList);
			}
		}
		else if (draggingController.interGirtsAreaDraggingInfos != null && draggingController.interGirtsAreaDraggingInfos.InterGirtsArea != null)
		{
			m_oInterGirtsAreas.Add(draggingController.interGirtsAreaDraggingInfos.InterGirtsArea);
		}

		Vector3 f3Position = GetPositionInSurfaceSpace(rSurface);
		float fHalfHeight = Accessory.size.Height * 0.5f;
		float fBottom = f3Position.y - fHalfHeight;

		bool bFound = false;
		float fSnappedBottom = fBottom;
		foreach (InterGirtsArea rInterGirtsArea in m_oInterGirtsAreas)
		{
			float fBayOffset = rInterGirtsArea.Bay.transform.localPosition.y;
			// With a bay at y 2, bottom girt Max 0.1, top girt Max 1.3, and a centre of 3.6 for a
			// height of 1, the bottom is 3.1. The candidates are 2.1 (1.0 away) and 3.3 (0.2
			// away), so the centre becomes 3.8.
			UpdateNearest(fBayOffset + rInterGirtsArea.BottomGirt.Max, fBottom, ref fSnappedBottom, ref bFound);
			UpdateNearest(fBayOffset + rInterGirtsArea.TopGirt.Max, fBottom, ref fSnappedBottom, ref bFound);
		}

		if (bFound)
		{
			f3Position.y = fSnappedBottom + fHalfHeight;
			SetPositionInSurfaceSpace(rSurface, f3Position);
		}
	}

	private static void UpdateNearest(float a_fGirtTop, float a_fBottom, ref float a_fNearest, ref bool a_bFound)
	{
		// The first candidate is always taken. The strict comparison keeps the earlier one on
		// ties.
		if (!a_bFound || Mathf.Abs(a_fGirtTop - a_fBottom) < Mathf.Abs(a_fNearest - a_fBottom))
		{
			a_fNearest = a_fGirtTop;
			a_bFound = true;
		}
	}
}
