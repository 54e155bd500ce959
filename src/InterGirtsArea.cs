using UnityEngine;

/*
 * The space between two girts (or the bottom, or the top of the surface) in a bay: its heights in
 * the bay's plane and its studs, each an anchor along the bay's x.
 */
public class InterGirtsArea
{
	BuildingSurfaceBay m_rBay;
	float m_fMin;
	float m_fMax;
	InterGirtsAreaStuds m_oStuds = new InterGirtsAreaStuds();

	public InterGirtsArea(BuildingSurfaceBay a_rBay, float a_fMin, float a_fMax)
	{
		m_rBay = a_rBay;
		m_fMin = a_fMin;
		m_fMax = a_fMax;
	}

	public BuildingSurfaceBay Bay
	{
		get
		{
			return m_rBay;
		}
	}

	// Height of the lower girt (or of the bottom of the surface)
	public float Min
	{
		get
		{
			return m_fMin;
		}
	}

	// Height of the upper girt (or of the top of the bay)
	public float Max
	{
		get
		{
			return m_fMax;
		}
	}

	public InterGirtsAreaStuds Studs
	{
		get
		{
			return m_oStuds;
		}
	}

	// The girts below and above the area, as anchors of no thickness
	public SnapAnchor BottomGirt
	{
		get
		{
			return new SnapAnchor(m_fMin, m_fMin);
		}
	}

	public SnapAnchor TopGirt
	{
		get
		{
			return new SnapAnchor(m_fMax, m_fMax);
		}
	}

	// Frames the accessory in this area with a stud over that anchor
	public void SetAccessoryStud(Accessory a_rAccessory, SnapAnchor a_oAnchor)
	{
		RemoveAccessoryStud(a_rAccessory);
		m_oStuds.StudsList.Add(new Stud(EStudType.Accessory, a_oAnchor, a_rAccessory));
	}

	public void RemoveAccessoryStud(Accessory a_rAccessory)
	{
		m_oStuds.StudsList.RemoveAll(rStud => rStud.StudType == EStudType.Accessory && rStud.Accessory == a_rAccessory);
	}

	// The stud that frames the accessory in this area, null if there is none
	public Stud GetAccessoryStud(Accessory a_rAccessory)
	{
		foreach (Stud rStud in m_oStuds.StudsList)
		{
			if (rStud.StudType == EStudType.Accessory && rStud.Accessory == a_rAccessory)
			{
				return rStud;
			}
		}
		return null;
	}
}
