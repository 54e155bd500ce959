using UnityEngine;

// Puts the accessory's forbidden zone (its stud) in the inter-girts area it is in, and takes it off the one it left
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingModifier/DraggingModifier_AddInterGirtsAreaForbiddenZone")]
public class DraggingModifier_AddInterGirtsAreaForbiddenZone : DraggingModifier
{
	private InterGirtsArea m_rInterGirtsArea = null;
	private Accessory m_rAccessory = null;

	public void UpdateForbiddenZone()
	{
		InterGirtsArea rInterGirtsArea = draggingController.interGirtsAreaDraggingInfos.InterGirtsArea;

		if (m_rInterGirtsArea != null && m_rInterGirtsArea != rInterGirtsArea)
		{
			m_rInterGirtsArea.RemoveAccessoryStud(m_rAccessory);
		}

		m_rInterGirtsArea = rInterGirtsArea;
		m_rAccessory = Accessory;

		if (m_rInterGirtsArea != null)
		{
			m_rInterGirtsArea.SetAccessoryStud(m_rAccessory, ComputeForbiddenZone(m_rInterGirtsArea));
		}
	}

	// The zone goes with the accessory
	private void OnDestroy()
	{
		if (m_rInterGirtsArea != null)
		{
			m_rInterGirtsArea.RemoveAccessoryStud(m_rAccessory);
		}
	}
}
