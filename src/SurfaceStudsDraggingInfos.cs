/*
 * Keeps whether the accessory is snapped on the centre between the nearest studs on each side of
 * its centre, among the studs of the inter-girts areas its height overlaps across the surface
 * (each area's own accessory stud left out).
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/SurfaceStudsDraggingInfos")]
public class SurfaceStudsDraggingInfos : DraggingInfos
{
	// Distance under which the accessory counts as snapped
	private const float c_fSnapTolerance = 0.001f;
	
	private bool m_bSnappedOnCenter = false;
	
	public bool SnappedOnCenter
	{
		get { return m_bSnappedOnCenter; }
	}
	
	public override void UpdateInfos()
	{
		m_bSnappedOnCenter = false;
		
		SurfaceDraggingInfos rSurfaceDraggingInfos = draggingController.surfaceDraggingInfos;
		if (rSurfaceDraggingInfos.IsOnSurface)
		{
			float fCenter = GetAccessoryPositionInSurfaceSpace(rSurfaceDraggingInfos.Surface).x;
			float fLeft = float.MinValue;
			float fRight = float.MaxValue;
			
			List<InterGirtsArea> rInterGirtsAreaList = draggingController.interGirtsAreasDraggingInfos.HorizontalInterGirtsAreaList;
			foreach (InterGirtsArea rInterGirtsArea in rInterGirtsAreaList)
			{
				// Stud anchors are in their bay's space
				float fBayOffset = rInterGirtsArea.Bay.transform.localPosition.x;
				Stud rAccessoryStud = rInterGirtsArea.GetAccessoryStud(Accessory);
				
				foreach (Stud rStud in rInterGirtsArea.Studs.StudsList)
				{
					if (rStud == rAccessoryStud)
						continue;
					
					float fMin = rStud.Anchor.Min + fBayOffset;
					float fMax = rStud.Anchor.Max + fBayOffset;
					if (fMax <= fCenter && fMax > fLeft)
						fLeft = fMax;
					if (fMin >= fCenter && fMin < fRight)
						fRight = fMin;
				}
			}
			
			if (fLeft != float.MinValue && fRight != float.MaxValue)
				m_bSnappedOnCenter = Mathf.Abs(fCenter - (fLeft + fRight) * 0.5f) < c_fSnapTolerance;
		}
	}
}
