/*
 * Shows its GameObject only while the selected accessory has window row parameters. It reads the
 * selection itself, so the bool passed by onSelect is not used, and Awake applies the current
 * state once.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/WindowRowSection")]
public class WindowRowSection : MonoBehaviour
{
	void	Awake()
	{
		AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelect;

		this.OnSelect(AccessorySelectionManager.Instance.SelectedAccessory != null);
	}
	
	void	OnDestroy()
	{
		AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelect;
	}

	void	OnSelect(bool _bSelect)
	{
		Accessory	oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;

		if (oAccessory == null ||
			oAccessory.windowRowParameters == null)
		{
			this.Active(false);
		}
		else
		{
			this.Active(true);
		}
	}

	void	Active(bool _bActive)
	{
		gameObject.SetActive(_bActive);
	}
}
