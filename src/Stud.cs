// A vertical frame member in an inter girts area: a column at a bay limit, or the frame along the
// sides of an accessory. Its anchor is its span along the bay's x.
public class Stud
{
	EStudType m_eStudType;
	SnapAnchor m_oAnchor;
	Accessory m_rAccessory;

	public Stud(EStudType a_eStudType, SnapAnchor a_oAnchor, Accessory a_rAccessory)
	{
		m_eStudType = a_eStudType;
		m_oAnchor = a_oAnchor;
		m_rAccessory = a_rAccessory;
	}

	public EStudType StudType
	{
		get
		{
			return m_eStudType;
		}
	}

	public SnapAnchor Anchor
	{
		get
		{
			return m_oAnchor;
		}
	}

	// The framed accessory (null for a column)
	public Accessory Accessory
	{
		get
		{
			return m_rAccessory;
		}
	}
}
