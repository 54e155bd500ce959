/*
 * Binds the selected accessory's window row count to a dimension control. The control is valid and
 * non-empty only while an accessory is selected. Incoming values are floored, and the bounds come
 * from GetMinWindowCount and GetMaxWindowCount, with the maximum valid value equal to the maximum
 * possible one. The value and bound methods read windowRowParameters directly, so they rely on a
 * selected accessory that has window row parameters.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/WindowCountControlValue")]
public class WindowCountControlValue : AccessoryDimensionControlValue
{
	public override bool				IsValid()
	{
		Accessory	oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;

		if (oAccessory == null)
			return false;
			
		return true;
	}
	
	public override bool				IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}
	
	public override AccessoryDimension	GetAccessoryDimension()
	{
		return Parameters_WindowRow.Instance.WindowCountDimension;
	}

	public override float				GetDimensionValue(bool _bForDisplay = false)
	{
		return AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.WindowCount;
	}
	
	public override void				SetDimensionValue(float _fValue)
	{
		// Flooring means 4.7 stores 4 windows.
		AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.WindowCount = Mathf.FloorToInt(_fValue);
	}
	
	public override float				GetMinValidValue()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.GetMinWindowCount();
	}
	
	public override float				GetMaxValidValue()
	{
		return this.GetMaxPossibleValue();
	}
	
	public override float				GetMaxPossibleValue()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.GetMaxWindowCount();
	}
}
