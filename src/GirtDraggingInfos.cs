/*
 * Keeps the girt the accessory attaches to, the bottom or the top girt of its inter-girts area as
 * girtAttachment says, and whether the accessory is snapped on the centre between those girts.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/GirtDraggingInfos")]
public class GirtDraggingInfos : DraggingInfos
{
	// Distance under which the accessory counts as snapped
	private const float c_fSnapTolerance = 0.001f;
	
	public EGirtAttachment girtAttachment = EGirtAttachment.Bottom;
	
	private bool m_bHasGirt = false;
	private float m_fGirtHeight = 0.0f;
	private bool m_bSnappedOnCenter = false;
	
	/// <summary>
	/// Whether the accessory is over an inter-girts area, so has a girt to attach to.
	/// </summary>
	public bool HasGirt
	{
		get { return m_bHasGirt; }
	}
	
	/// <summary>
	/// The height of the attachment girt in surface space: the bottom of the inter-girts area
	/// (top of the girt below) or its top (bottom of the girt above).
	/// </summary>
	public float GirtHeight
	{
		get { return m_fGirtHeight; }
	}
	
	public bool SnappedOnCenter
	{
		get { return m_bSnappedOnCenter; }
	}
	
	public override void UpdateInfos()
	{
		m_bHasGirt = false;
		m_fGirtHeight = 0.0f;
		m_bSnappedOnCenter = false;
		
		InterGirtsArea rInterGirtsArea = draggingController.interGirtsAreaDraggingInfos.InterGirtsArea;
		if (rInterGirtsArea != null)
		{
			BuildingSurfaceBay rBay = rInterGirtsArea.Bay;
			float fBayBottom = rBay.transform.localPosition.y;
			float fBottom = fBayBottom + rInterGirtsArea.Min;
			float fTop = fBayBottom + rInterGirtsArea.Max;
			
			m_bHasGirt = true;
			m_fGirtHeight = (girtAttachment == EGirtAttachment.Bottom) ? fBottom : fTop;
			
			float fCenter = GetAccessoryPositionInSurfaceSpace(rBay.Surface).y;
			m_bSnappedOnCenter = Mathf.Abs(fCenter - (fBottom + fTop) * 0.5f) < c_fSnapTolerance;
		}
	}
}
