/*
 * Creates accessories by id from the prefabs that the scene lists, and destroys them. A created
 * accessory gets its renderer, dragging controller and selection parameters plugged from the
 * prefabs its own prefab names, its accessory components initialised at once (so that settings
 * made in the frame of the creation reach them) and its first colours. On its icon it takes its
 * icon size; restored, its initial valid size, which the restoration replaces.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/Factory/AccessoryFactory")]
public class AccessoryFactory : MonoBehaviour
{
	// One prefab per accessory id (its accessoryParameters.accessoryID)
	public List<Accessory> accessoryPrefabs = new List<Accessory>();
	
	static AccessoryFactory ms_oInstance;
	
	public static AccessoryFactory Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	public Accessory CreateAccessory(string a_oAccessoryID, EAccessoryCreationMode a_eCreationMode)
	{
		Accessory oAccessory = Instantiate(GetAccessoryPrefab(a_oAccessoryID));
		oAccessory.gameObject.SetActive(true);
		
		AccessoryPlugin.Plug(oAccessory.rendererPrefab, oAccessory);
		AccessoryPlugin.Plug(oAccessory.draggingControllerPrefab, oAccessory);
		AccessoryPlugin.Plug(oAccessory.selectionParametersPrefab, oAccessory);
		
		if (oAccessory.colors == null)
		{
			oAccessory.colors = oAccessory.GetComponentsInChildren<AccessoryColors>(true)[0];
		}
		
		foreach (AccessoryComponent rComponent in oAccessory.GetComponentsInChildren<AccessoryComponent>(true))
		{
			rComponent.InitializeAccessoryComponent();
		}
		
		// An empty choice gives each colour its first value
		oAccessory.colors.ColorValueIndices = new List<int>();
		
		switch (a_eCreationMode)
		{
		case EAccessoryCreationMode.Icon:
			oAccessory.size.SetIconSize();
			oAccessory.draggableObject.DraggableObjectState = EDraggableObjectState.OnIcon;
			break;
		case EAccessoryCreationMode.Restoration:
			oAccessory.size.SetInitialAccessoryValidSize();
			break;
		}
		
		return oAccessory;
	}
	
	// At once when asked (e.g. when the accessory must leave its surface's list in this frame), else
	// at the end of the frame
	public void DestroyAccessory(Accessory a_rAccessory, bool a_bImmediate)
	{
		if (a_bImmediate)
		{
			DestroyImmediate(a_rAccessory.gameObject);
		}
		else
		{
			Destroy(a_rAccessory.gameObject);
		}
	}
	
	Accessory GetAccessoryPrefab(string a_oAccessoryID)
	{
		foreach (Accessory rPrefab in accessoryPrefabs)
		{
			if (rPrefab.accessoryParameters.accessoryID == a_oAccessoryID)
			{
				return rPrefab;
			}
		}
		return null;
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
			Destroy(gameObject);
			return;
		}
	}
}
