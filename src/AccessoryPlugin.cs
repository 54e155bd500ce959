/*
 * Base for components that attach to an accessory as a child object. Plug clones a plugin prefab
 * under the accessory and resets its local position, rotation and scale to identity. It then
 * stores the accessory reference and calls OnPlug.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryPlugin")]
public abstract class AccessoryPlugin : AccessoryComponent
{
	[SerializeField, HideInInspector]
	private Accessory m_rAccessory = null;
	
	public Accessory Accessory
	{
		get { return m_rAccessory; }
		set { m_rAccessory = value; }
	}
	
	public static void Plug(AccessoryPlugin a_rAccessoryPluginPrefab, Accessory a_rAccessory)
	{
		var instance = GameObject.Instantiate(a_rAccessoryPluginPrefab);
		var accessoryTransform = a_rAccessory.transform;
		var pluginTransform = instance.transform;
		
		pluginTransform.parent = accessoryTransform;
		pluginTransform.localPosition = Vector3.zero;
		pluginTransform.localRotation = Quaternion.identity;
		pluginTransform.localScale = Vector3.one;
		
		// Set before OnPlug, because subclasses read Accessory from inside OnPlug.
		instance.m_rAccessory = a_rAccessory;
		
		instance.OnPlug();
	}
	
	protected virtual void OnPlug()
	{
	}
}
