/*
 * Shows the color selector for the accessory currently selected through AccessorySelectionManager,
 * and hides it when nothing is selected. Awake subscribes OnSelect to the selection's onSelect
 * event and runs it once with the current state, and OnDestroy unsubscribes.
 */
using UnityEngine;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/ColorSelector/AccessoryColorSelectorsList")]
public class AccessoryColorInspector : ColorInspector
{

	Accessory SelectedAccessory
	{
		get
		{
			return AccessorySelectionManager.Instance.accessorySelection.SelectedAccessory;
		}
	}
		
	protected override SelectableColors GetSelectableColors()
	{
		return SelectedAccessory.colors;
	}


	void Awake()
    {
		AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelect;
			
		OnSelect(AccessorySelectionManager.Instance.SelectedAccessory != null);
	}
	
	void OnDestroy()
	{
        AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelect;

	}
	
	void OnSelect(bool a_bSelect)
	{
		if (a_bSelect)
		{
			// The selector is shown only when Initialize reports success; if Initialize fails, the
			// selector stays hidden even though an accessory is selected.
			if (Initialize())
			{
				Active(true);
			}
			else
			{
				Active(false);
			}
		}
		else
		{
			Active(false);
		}
	}
}
