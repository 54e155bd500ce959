/*
 * Edits the spacing of the bay picked in BluePrintSideWallBaySelector. The first and last bays use
 * the extremity spacing dimension and the others use the regular one. The valid range keeps the
 * total building length inside the selected size category.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/SideWallBaySpacingControlValue")]
public class SideWallBaySpacingControlValue : AccessoryDimensionControlValue
{
	public override bool				IsValid()
	{
		return true;
	}
	
	public override bool				IsEmpty()
	{
		return false;
	}
	
	public override AccessoryDimension	GetAccessoryDimension()
	{
		int		iSelectedSideWallBayIndex = BluePrintSideWallBaySelector.Instance.SelectedSideWallBayIndex;
		int		iSideWallBayCount = BuildingShapeAndDimensions.Instance.SideWallBayCount;
		
		// With 5 bays, indices 0 and 4 are extremities; with a single bay, index 0 is both.
		if (iSelectedSideWallBayIndex == 0 || 
			iSelectedSideWallBayIndex == iSideWallBayCount - 1)
		{
			return Parameters_BaySpacing.Instance.SideWallExtremityBaySpacingDimension;
		}
		
		return Parameters_BaySpacing.Instance.SideWallBaySpacingDimension;
	}

	public override float				GetDimensionValue(bool _bForDisplay = false)
	{
		return BuildingShapeAndDimensions.Instance.GetSideWallBaySpacing(BluePrintSideWallBaySelector.Instance.SelectedSideWallBayIndex);
	}
	
	public override void				SetDimensionValue(float _fValue)
	{
		BuildingShapeAndDimensions.Instance.SetSideWallBaySpacing(BluePrintSideWallBaySelector.Instance.SelectedSideWallBayIndex, _fValue);
	}
	
	/// <summary>
	/// The maximum is lengthMax minus the other bays. For example, with length 20, this bay 5 and
	/// lengthMax 24, the other bays sum to 15, giving 24 - 15 = 9.
	/// </summary>
	public override float				GetMaxValidValue()
	{
		return SizeCategory.Instance.SelectedSizeCategoryParameters.lengthMax - this.ComputeOtherSideWallBaysSpacingSum();
	}
	
	public override float				GetMinValidValue()
	{
		return SizeCategory.Instance.SelectedSizeCategoryParameters.lengthMin - this.ComputeOtherSideWallBaysSpacingSum();
	}
	
	/// <summary>
	/// The other bays' sum is taken as the building Length minus the selected bay's spacing.
	/// </summary>
	float								ComputeOtherSideWallBaysSpacingSum()
	{
		return BuildingShapeAndDimensions.Instance.Length - this.GetDimensionValue(false);
	}
}
