/*
 * Keeps the scene's building surfaces in one instance reached through Instance, finds a surface by
 * its ESurface value and destroys the accessories on every surface. Awake registers the first
 * instance. A later one logs a warning and destroys its own game object, so Instance stays null
 * until a first Awake has run.
 */
using System.Collections.Generic;
using UnityEngine;

// The six surfaces of the building, that the scene gives
[AddComponentMenu("PrivozaSmallBuildings/Building/Surfaces/BuildingSurfaces")]
public class BuildingSurfaces : MonoBehaviour
{
	public List<BuildingSurface> surfaces;

	static BuildingSurfaces ms_oInstance;

	public static BuildingSurfaces Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	public List<BuildingSurface> Surfaces
	{
		get
		{
			return surfaces;
		}
	}

	public BuildingSurface GetSurface(ESurface a_eSurface)
	{
		// Returns the first surface in list order that matches; null when none does.
		foreach (BuildingSurface rSurface in surfaces)
		{
			if (rSurface.surface == a_eSurface)
			{
				return rSurface;
			}
		}
		return null;
	}

	// Destroys the accessories of all the surfaces
	public void RemoveAllAccessories()
	{
		foreach (BuildingSurface rSurface in surfaces)
		{
			foreach (Accessory rAccessory in rSurface.Accessories.GetAccessoryList())
			{
				AccessoryFactory.Instance.DestroyAccessory(rAccessory, true);
			}
		}
	}

	void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			// The whole game object goes, not just this component.
			Destroy(gameObject);
			return;
		}
	}
}
