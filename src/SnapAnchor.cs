// A span along an axis that a dragged side snaps against (a stud, a forbidden zone)
public class SnapAnchor
{
	float m_fMin;
	float m_fMax;

	public SnapAnchor(float a_fMin, float a_fMax)
	{
		m_fMin = a_fMin;
		m_fMax = a_fMax;
	}

	public SnapAnchor(SnapAnchor a_rAnchor)
	{
		m_fMin = a_rAnchor.m_fMin;
		m_fMax = a_rAnchor.m_fMax;
	}

	public float Min
	{
		get
		{
			return m_fMin;
		}
	}

	public float Max
	{
		get
		{
			return m_fMax;
		}
	}

	// Moves the span along its axis
	public void Offset(float a_fOffset)
	{
		m_fMin += a_fOffset;
		m_fMax += a_fOffset;
	}
}
