/*
 * Keeps the inter-girts areas the accessory lies across: those of its bays that its height overlaps
 * (InterGirtsAreaList), those of every bay of the surface that its height overlaps
 * (HorizontalInterGirtsAreaList), and all those of its bays (BaysInterGirtsAreaList). Empty while
 * the accessory is off the surface.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/InterGirtsAreasDraggingInfos")]
public class InterGirtsAreasDraggingInfos : DraggingInfos
{
	/// <summary>
	/// The three lists are created once and cleared on every update, so references taken from the
	/// properties see each update's content.
	/// </summary>
	private List<InterGirtsArea> m_oInterGirtsAreaList = new List<InterGirtsArea>();
	private List<InterGirtsArea> m_oHorizontalInterGirtsAreaList = new List<InterGirtsArea>();
	private List<InterGirtsArea> m_oBaysInterGirtsAreaList = new List<InterGirtsArea>();
	
	public List<InterGirtsArea> InterGirtsAreaList
	{
		get { return m_oInterGirtsAreaList; }
	}
	
	public List<InterGirtsArea> HorizontalInterGirtsAreaList
	{
		get { return m_oHorizontalInterGirtsAreaList; }
	}
	
	public List<InterGirtsArea> BaysInterGirtsAreaList
	{
		get { return m_oBaysInterGirtsAreaList; }
	}
	
	public override void UpdateInfos()
	{
		// Clearing first leaves all three lists empty when the accessory is off the surface.
		m_oInterGirtsAreaList.Clear();
		m_oHorizontalInterGirtsAreaList.Clear();
		m_oBaysInterGirtsAreaList.Clear();
		
		SurfaceDraggingInfos rSurfaceDraggingInfos = draggingController.surfaceDraggingInfos;
		if (rSurfaceDraggingInfos.IsOnSurface)
		{
			BuildingSurface rSurface = rSurfaceDraggingInfos.Surface;
			float fCenter = GetAccessoryPositionInSurfaceSpace(rSurface).y;
			float fHalfHeight = Accessory.size.Height * 0.5f;
			// Example: a centre of 2.0 and a height of 1.0 give a span from 1.5 to 2.5, which is
			// compared with each area's heights.
			float fBottom = fCenter - fHalfHeight;
			float fTop = fCenter + fHalfHeight;
			
			List<BuildingSurfaceBay> rAccessoryBays = draggingController.baysDraggingInfos.Bays;
			
			int iBayCount = rSurface.Bays.NumberOfBays;
			for (int iBayIndex = 0; iBayIndex < iBayCount; ++iBayIndex)
			{
				BuildingSurfaceBay rBay = rSurface.Bays.GetBay(iBayIndex);
				bool bAccessoryBay = rAccessoryBays.Contains(rBay);
				// Area heights are stored relative to their bay; adding the bay's local y puts
				// them in surface space, alongside the accessory's span.
				float fBayBottom = rBay.transform.localPosition.y;
				
				foreach (InterGirtsArea rInterGirtsArea in rBay.InterGirtsAreas)
				{
					bool bHeightOverlap = Overlap(fBottom, fTop, fBayBottom + rInterGirtsArea.Min, fBayBottom + rInterGirtsArea.Max);
					
					if (bHeightOverlap)
						m_oHorizontalInterGirtsAreaList.Add(rInterGirtsArea);
					
					// In the accessory's bays, every area goes to the bays list and only the
					// overlapping ones go to the first list; other bays feed only the horizontal
					// list.
					if (bAccessoryBay)
					{
						m_oBaysInterGirtsAreaList.Add(rInterGirtsArea);
						if (bHeightOverlap)
							m_oInterGirtsAreaList.Add(rInterGirtsArea);
					}
				}
			}
		}
	}
}
