/*
 * Keeps the inter-girts area of the accessory's bay that holds the accessory's centre height, or
 * the nearest one when the centre lies on a girt. None without a bay.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/InterGirtsAreaDraggingInfos")]
public class InterGirtsAreaDraggingInfos : DraggingInfos
{
	private InterGirtsArea m_rInterGirtsArea = null;
	
	public InterGirtsArea InterGirtsArea
	{
		get { return m_rInterGirtsArea; }
	}
	
	public override void UpdateInfos()
	{
		m_rInterGirtsArea = null;
		
		BuildingSurfaceBay rBay = draggingController.bayDraggingInfos.Bay;
		if (rBay != null)
		{
			// Heights in the bay's space
			float fCenter = GetAccessoryPositionInSurfaceSpace(rBay.Surface).y - rBay.transform.localPosition.y;
			float fNearestDistance = float.MaxValue;
			foreach (InterGirtsArea rInterGirtsArea in rBay.InterGirtsAreas)
			{
				float fDistance = Mathf.Max(Mathf.Max(rInterGirtsArea.Min - fCenter, fCenter - rInterGirtsArea.Max), 0.0f);
				if (fDistance < fNearestDistance)
				{
					fNearestDistance = fDistance;
					m_rInterGirtsArea = rInterGirtsArea;
				}
			}
		}
	}
}
