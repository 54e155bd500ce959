/*
 * Binds the selected accessory's window spacing to a dimension control, with a valid range from 0
 * to GetMaxWindowSpacing. The value is stored as given, without rounding. The control is valid and
 * non-empty only while an accessory is selected, and the getters rely on that accessory having
 * window row parameters.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/WindowSpacingControlValue")]
public class WindowSpacingControlValue : AccessoryDimensionControlValue
{
	public override bool				IsValid()
	{
		Accessory	oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;

		if (oAccessory == null)
			return false;
			
		return true;
	}
	
	public override bool				CanBeEdited()
	{
		Accessory	oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
		
		// The accessory is dereferenced only when the base check passes, and the window row
		// parameters must then also allow spacing.
		return base.CanBeEdited() && oAccessory.windowRowParameters.IsWindowSpacingAllowed();
	}
	
	public override bool				IsEmpty()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory == null;
	}
	
	public override AccessoryDimension	GetAccessoryDimension()
	{
		return Parameters_WindowRow.Instance.WindowRowSpacingDimension;
	}

	public override float				GetDimensionValue(bool _bForDisplay = false)
	{
		return AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.WindowSpacing;
	}
	
	public override void				SetDimensionValue(float _fValue)
	{
		AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.WindowSpacing = _fValue;
	}
	
	public override float				GetMinValidValue()
	{
		// Zero spacing is the lowest valid value.
		return 0.0f;
	}
	
	public override float				GetMaxValidValue()
	{
		return this.GetMaxPossibleValue();
	}
	
	public override float				GetMaxPossibleValue()
	{
		return AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters.GetMaxWindowSpacing();
	}
}
