/*
 * Base for components that react to an accessory's size. On Start it uses the assigned
 * AccessorySize, or else the size of the renderer's accessory, and subscribes OnSizeChange to it.
 * It unsubscribes on destroy, and subclasses override OnSizeChange.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessorySizeAttribute")]
public class AccessorySizeAttribute : MonoBehaviour
{
	public AccessorySize			accessorySize = null;
	public AccessoryRenderer		accessoryRenderer = null;
    
    protected virtual void OnSizeChange()
    {
    }

	protected virtual void Start()
	{
		if (accessorySize == null)
		{
			var accessory = accessoryRenderer.Accessory;
			if (accessory != null)
				accessorySize = accessory.size;
		}
		
		if (accessorySize != null)
			accessorySize.onSizeChange += OnSizeChange;
	}
	
	private void OnDestroy()
	{
		if (accessorySize != null)
			accessorySize.onSizeChange -= OnSizeChange;
	}
}
