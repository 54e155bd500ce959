using System.Collections.Generic;

// The studs of an inter girts area: the columns at its bay's limits, then the accessories' studs
public class InterGirtsAreaStuds
{
	List<Stud> m_oStuds = new List<Stud>();

	public List<Stud> StudsList
	{
		get
		{
			return m_oStuds;
		}
	}
}
