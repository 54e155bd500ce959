using System.Collections.Generic;
using UnityEngine;

/*
 * The object under a building surface's origin that holds the surface's accessories as children:
 * their local positions are in the surface's plane. They take touches only while it is edited.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Surfaces/SurfaceAccessories")]
public class SurfaceAccessories : MonoBehaviour
{
	BuildingSurface m_rSurface;

	public BuildingSurface Surface
	{
		get
		{
			return m_rSurface;
		}
		set
		{
			m_rSurface = value;
		}
	}

	// The accessories take touches only while their surface is edited
	void Update()
	{
		bool bEdited = (ModeManager.Instance.EditedSurface == m_rSurface);
		foreach (Accessory rAccessory in GetAccessoryList())
		{
			rAccessory.GetComponent<SelectAccessory>().button.enabled = bEdited;
		}
	}

	// The accessories placed on the surface
	public List<Accessory> GetAccessoryList()
	{
		List<Accessory> oAccessories = new List<Accessory>();
		foreach (Transform rChild in transform)
		{
			Accessory rAccessory = rChild.GetComponent<Accessory>();
			if (rAccessory != null)
			{
				oAccessories.Add(rAccessory);
			}
		}
		return oAccessories;
	}
}
