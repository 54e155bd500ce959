/*
 * Keeps whether the accessory is snapped on the centre between the girts of its inter-girts area.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/GirtDraggingInfos")]
public class GirtDraggingInfos : DraggingInfos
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
			float fBayBottom = rBay.transform.localPosition.y;
			float fBottom = fBayBottom + rInterGirtsArea.Min;
			float fTop = fBayBottom + rInterGirtsArea.Max;
			
			float fCenter = GetAccessoryPositionInSurfaceSpace(rBay.Surface).y;
			m_bSnappedOnCenter = Mathf.Abs(fCenter - (fBottom + fTop) * 0.5f) < c_fSnapTolerance;
		}
	}
}
