/*
 * Exposes the building's side wall bay count as a dimension control, with minimum and maximum
 * computed by Parameters_BaySpacing. Incoming values are floored to an integer, so 3.9 stores 3,
 * and the control reports itself valid and non-empty at all times.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/SideWallBayCountControlValue")]
public class SideWallBayCountControlValue : AccessoryDimensionControlValue
{
	public override AccessoryDimension	GetAccessoryDimension()
	{
		return Parameters_BaySpacing.Instance.SideWallBayCountDimension;
	}

	public override float				GetDimensionValue(bool _bForDisplay = false)
	{
		return BuildingShapeAndDimensions.Instance.SideWallBayCount;
	}
	
	public override void				SetDimensionValue(float _fValue)
	{
		BuildingShapeAndDimensions.Instance.SideWallBayCount = Mathf.FloorToInt(_fValue);
	}
	
	public override float				GetMinPossibleValue()
	{
		return Parameters_BaySpacing.Instance.ComputeMinimumSideWallBayCount();
	}
	
	public override float				GetMaxPossibleValue()
	{
		return Parameters_BaySpacing.Instance.ComputeMaximumSideWallBayCount();
	}

	public override bool				IsValid()
	{
		return true;
	}
	
	public override bool				IsEmpty()
	{
		return false;
	}
}
