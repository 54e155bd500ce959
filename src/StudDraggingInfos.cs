/*
 * Keeps whether the accessory is snapped on the centre between the studs of its inter-girts area
 * on each side of its centre (its own stud left out).
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/StudDraggingInfos")]
public class StudDraggingInfos : DraggingInfos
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
		
		InterGirtsArea rInterGirtsArea = draggingController.interGirtsAreaDraggingInfos.InterGirtsArea;
		if (rInterGirtsArea != null)
		{
			BuildingSurfaceBay rBay = rInterGirtsArea.Bay;
			// Stud anchors are in the bay's space
			float fCenter = GetAccessoryPositionInSurfaceSpace(rBay.Surface).x - rBay.transform.localPosition.x;
			Stud rAccessoryStud = rInterGirtsArea.GetAccessoryStud(Accessory);
			// The nearest studs ending left and starting right of the centre
			Stud rLeftStud = null;
			Stud rRightStud = null;
			foreach (Stud rStud in rInterGirtsArea.Studs.StudsList)
			{
				if (rStud == rAccessoryStud)
					continue;
				
				SnapAnchor rAnchor = rStud.Anchor;
				if (rAnchor.Max <= fCenter && (rLeftStud == null || rAnchor.Max > rLeftStud.Anchor.Max))
					rLeftStud = rStud;
				if (rAnchor.Min >= fCenter && (rRightStud == null || rAnchor.Min < rRightStud.Anchor.Min))
					rRightStud = rStud;
			}
			
			if (rLeftStud != null && rRightStud != null)
			{
				float fStudsCenter = (rLeftStud.Anchor.Max + rRightStud.Anchor.Min) * 0.5f;
				m_bSnappedOnCenter = Mathf.Abs(fCenter - fStudsCenter) < c_fSnapTolerance;
			}
		}
	}
}
