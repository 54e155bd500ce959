/*
 * Keeps the bays of the surface that the accessory's width overlaps, from left to right, so the
 * first one is the bay it starts in. Empty while the accessory is off the surface.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/BaysDraggingInfos")]
public class BaysDraggingInfos : DraggingInfos
{
	private List<BuildingSurfaceBay> m_oBays = new List<BuildingSurfaceBay>();
	
	public List<BuildingSurfaceBay> Bays
	{
		get { return m_oBays; }
	}
	
	public override void UpdateInfos()
	{
		m_oBays.Clear();
		
		SurfaceDraggingInfos rSurfaceDraggingInfos = draggingController.surfaceDraggingInfos;
		if (rSurfaceDraggingInfos.IsOnSurface)
		{
			BuildingSurface rSurface = rSurfaceDraggingInfos.Surface;
			float fCenter = GetAccessoryPositionInSurfaceSpace(rSurface).x;
			float fHalfWidth = Accessory.size.Width * 0.5f;
			
			int iBayCount = rSurface.Bays.NumberOfBays;
			for (int iBayIndex = 0; iBayIndex < iBayCount; ++iBayIndex)
			{
				BuildingSurfaceBay rBay = rSurface.Bays.GetBay(iBayIndex);
				float fBayMin = rBay.transform.localPosition.x;
				float fBayMax = fBayMin + rBay.Polygon.ComputeLocalWidth();
				if (Overlap(fCenter - fHalfWidth, fCenter + fHalfWidth, fBayMin, fBayMax))
					m_oBays.Add(rBay);
			}
		}
	}
}
