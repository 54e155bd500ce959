using System.Collections.Generic;
using UnityEngine;

// Puts the accessory's forbidden zone (its stud) in each inter-girts area it covers, and takes it off the ones it left
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingModifier/DraggingModifier_AddInterGirtsAreasForbiddenZones")]
public class DraggingModifier_AddInterGirtsAreasForbiddenZones : DraggingModifier
{
	private List<InterGirtsArea> m_oInterGirtsAreas = new List<InterGirtsArea>();
	private Accessory m_rAccessory = null;

	public void UpdateForbiddenZone()
	{
		List<InterGirtsArea> oInterGirtsAreas = draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList;

		foreach (InterGirtsArea rInterGirtsArea in m_oInterGirtsAreas)
		{
			if (oInterGirtsAreas == null || !oInterGirtsAreas.Contains(rInterGirtsArea))
			{
				rInterGirtsArea.RemoveAccessoryStud(m_rAccessory);
			}
		}

		m_oInterGirtsAreas.Clear();
		m_rAccessory = Accessory;

		if (oInterGirtsAreas != null)
		{
			foreach (InterGirtsArea rInterGirtsArea in oInterGirtsAreas)
			{
				rInterGirtsArea.SetAccessoryStud(m_rAccessory, ComputeForbiddenZone(rInterGirtsArea));
				m_oInterGirtsAreas.Add(rInterGirtsArea);
			}
		}
	}

	// The zones go with the accessory
	private void OnDestroy()
	{
		foreach (InterGirtsArea rInterGirtsArea in m_oInterGirtsAreas)
		{
			rInterGirtsArea.RemoveAccessoryStud(m_rAccessory);
		}
	}
}
