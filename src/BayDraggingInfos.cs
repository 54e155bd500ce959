/*
 * Keeps the bay of the surface that holds the accessory's centre: the last bay starting left of
 * it (the first bay when the centre lies left of all). No bay while the accessory is off the
 * surface.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/BayDraggingInfos")]
public class BayDraggingInfos : DraggingInfos
{
	private BuildingSurfaceBay m_rBay = null;
	
	public BuildingSurfaceBay Bay
	{
		get { return m_rBay; }
	}
	
	public override void UpdateInfos()
	{
		m_rBay = null;
		
		SurfaceDraggingInfos rSurfaceDraggingInfos = draggingController.surfaceDraggingInfos;
		if (rSurfaceDraggingInfos.IsOnSurface)
		{
			BuildingSurface rSurface = rSurfaceDraggingInfos.Surface;
			float fCenter = GetAccessoryPositionInSurfaceSpace(rSurface).x;
			
			// Bays come from left to right
			int iBayCount = rSurface.Bays.NumberOfBays;
			for (int iBayIndex = 0; iBayIndex < iBayCount; ++iBayIndex)
			{
				BuildingSurfaceBay rBay = rSurface.Bays.GetBay(iBayIndex);
				if (m_rBay == null || rBay.transform.localPosition.x <= fCenter)
					m_rBay = rBay;
			}
		}
	}
}
