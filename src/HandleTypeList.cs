/*
 * Shows the door handle type section only while the selected accessory has door parameters. The
 * radio list is filled with the handle types for that door type and starts on the stored handle
 * index. Picking a button writes the new index into the selected accessory's door parameters.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/HandleTypeList")]
public class HandleTypeList : MonoBehaviour
{
	public GameObject		handleTypeSection;
	public RadioButtonList	radioButtonList;
	
	void	Awake()
	{
		AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelect;

		this.radioButtonList.onItemSelect += OnItemSelect;

		// Applies the current selection once at wake, because the onSelect event reports only
		// later changes.
		this.OnSelect(AccessorySelectionManager.Instance.SelectedAccessory != null);
	}
	
	void	OnDestroy()
	{
		AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelect;
		this.radioButtonList.onItemSelect -= OnItemSelect;
	}

	void	OnSelect(bool _bSelect)
	{
		if (_bSelect)
		{
			if (this.Initialize(AccessorySelectionManager.Instance.accessorySelection.SelectedAccessory))
				Active(true);
			else
				Active(false);
		}
		else
			Active(false);
	}

	void	OnItemSelect(int _iItemIndex)
	{
		// Reads the selected accessory without a null check, which relies on the section being
		// visible only while an accessory with door parameters is selected.
		AccessoryDoorParameters	oDoorParameters = AccessorySelectionManager.Instance.accessorySelection.SelectedAccessory.accessoryDoorParameters;
		
		oDoorParameters.HandleTypeIndex = _iItemIndex;
	}

	void	Active(bool _bActive)
	{
		this.handleTypeSection.SetActive(_bActive);
	}
	
	bool	Initialize(Accessory _rAccessory)
	{
		AccessoryDoorParameters	oDoorParameters = _rAccessory.accessoryDoorParameters;

		// An accessory without door parameters returns false, and OnSelect then hides the section.
		if (oDoorParameters != null)
		{
			EDoorType	eDoorType = oDoorParameters.doorType;

			this.radioButtonList.Initialize(
				Parameters_DoorHandleTypes.Instance.GetDoorHandleTypeRadioButtonNames(eDoorType),
				oDoorParameters.HandleTypeIndex);
			
			return true;
		}
		
		return false;
	}
}
