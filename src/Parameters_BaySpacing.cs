using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_BaySpacing")]
public class Parameters_BaySpacing : XmlParametersContainer
{
	// The bay spacings of each size category
	public List<CategoryBayParameters> categoryBayParametersList = new List<CategoryBayParameters>();

	static Parameters_BaySpacing ms_oInstance;

	AccessoryDimension m_oSideWallBayCountDimension = new AccessoryDimension();

	public static Parameters_BaySpacing Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	// The bay spacings of that size category, null if the XML has none
	public CategoryBayParameters GetCategoryBayParameters(ESizeCategory a_eSizeCategory)
	{
		foreach (CategoryBayParameters rParameters in categoryBayParametersList)
		{
			if (rParameters.sizeCategory == a_eSizeCategory)
			{
				return rParameters;
			}
		}
		return null;
	}

	// The side wall bay count: a whole number between the selected size category's limits
	public AccessoryDimension SideWallBayCountDimension
	{
		get
		{
			m_oSideWallBayCountDimension.dimensionType = EAccessoryDimensionType.IntRange;
			m_oSideWallBayCountDimension.rangeMin = ComputeMinimumSideWallBayCount();
			m_oSideWallBayCountDimension.RangeMax = ComputeMaximumSideWallBayCount();
			m_oSideWallBayCountDimension.step = 1.0f;

			return m_oSideWallBayCountDimension;
		}
	}

	// The spacing of the selected size category's inner side wall bays
	public AccessoryDimension SideWallBaySpacingDimension
	{
		get
		{
			return SelectedSideWallBaySpacings.SideWallBaySpacingDimension;
		}
	}

	// The spacing of the selected size category's first and last side wall bays
	public AccessoryDimension SideWallExtremityBaySpacingDimension
	{
		get
		{
			return SelectedSideWallBaySpacings.SideWallExtremityBaySpacingDimension;
		}
	}

	// The fewest bays of the widest spacing that reach the category's shortest length
	public int ComputeMinimumSideWallBayCount()
	{
		float fLengthMin = SizeCategory.Instance.SelectedSizeCategoryParameters.lengthMin;
		return Mathf.CeilToInt(fLengthMin / SelectedSideWallBaySpacings.baySpacingMax);
	}

	// The most bays of the narrowest spacing that fit in the category's longest length
	public int ComputeMaximumSideWallBayCount()
	{
		float fLengthMax = SizeCategory.Instance.SelectedSizeCategoryParameters.lengthMax;
		return Mathf.FloorToInt(fLengthMax / SelectedSideWallBaySpacings.baySpacingMin);
	}

	// The end wall spacing choices of the selected size category
	public List<EndWallBaySpacings> GetEndWallBaySpacingsList()
	{
		return GetCategoryBayParameters(SizeCategory.Instance.SelectedSizeCategory).endWallBaySpacingsList;
	}

	// The side wall bay spacings of the selected size category
	SideWallBaySpacings SelectedSideWallBaySpacings
	{
		get
		{
			return GetCategoryBayParameters(SizeCategory.Instance.SelectedSizeCategory).sideWallBaySpacings;
		}
	}

	/*
	 * XmlParametersContainer
	 */

	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		categoryBayParametersList.Clear();
	}

	// Each element is named after its size category
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (System.Enum.IsDefined(typeof(ESizeCategory), a_rParameterXmlNode.Name))
		{
			categoryBayParametersList.Add(CategoryBayParameters.CreateFromXml(a_rParameterXmlNode));
			return true;
		}
		return false;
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
