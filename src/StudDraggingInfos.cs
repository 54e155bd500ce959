/*
 * Keeps the studs of the accessory's inter-girts area on each side of its centre (its own stud
 * left out), and whether the accessory is snapped on the centre between them.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/StudDraggingInfos")]
public class StudDraggingInfos : DraggingInfos
{
	// Distance under which the accessory counts as snapped
	private const float c_fSnapTolerance = 0.001f;
	
	private Stud m_rLeftStud = null;
	private Stud m_rRightStud = null;
	private bool m_bSnappedOnCenter = false;
	
	/// <summary>
	/// The nearest stud ending left of the accessory's centre.
	/// </summary>
	public Stud LeftStud
	{
		get { return m_rLeftStud; }
	}
	
	/// <summary>
	/// The nearest stud starting right of the accessory's centre.
	/// </summary>
	public Stud RightStud
	{
		get { return m_rRightStud; }
	}
	
	public bool SnappedOnCenter
	{
		get { return m_bSnappedOnCenter; }
	}
	
	public override void UpdateInfos()
	{
		m_rLeftStud = null;
		m_rRightStud = null;
		m_bSnappedOnCenter = false;
		
		InterGirtsArea rInterGirtsArea = draggingController.interGirtsAreaDraggingInfos.InterGirtsArea;
		if (rInterGirtsArea != null)
		{
			BuildingSurfaceBay rBay = rInterGirtsArea.Bay;
			// Stud anchors are in the bay's space
			float fCenter = GetAccessoryPositionInSurfaceSpace(rBay.Surface).x - rBay.transform.localPosition.x;
			Stud rAccessoryStud = rInterGirtsArea.GetAccessoryStud(Accessory);
			
			foreach (Stud rStud in rInterGirtsArea.Studs.StudsList)
			{
				if (rStud == rAccessoryStud)
					continue;
				
				SnapAnchor rAnchor = rStud.Anchor;
				if (rAnchor.Max <= fCenter && (m_rLeftStud == null || rAnchor.Max > m_rLeftStud.Anchor.Max))
					m_rLeftStud = rStud;
				if (rAnchor.Min >= fCenter && (m_rRightStud == null || rAnchor.Min < m_rRightStud.Anchor.Min))
					m_rRightStud = rStud;
			}
			
			if (m_rLeftStud != null && m_rRightStud != null)
			{
				float fStudsCenter = (m_rLeftStud.Anchor.Max + m_rRightStud.Anchor.Min) * 0.5f;
				m_bSnappedOnCenter = Mathf.Abs(fCenter - fStudsCenter) < c_fSnapTolerance;
			}
		}
	}
}
