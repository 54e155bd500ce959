using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_BaySpacing")]
public class Parameters_BaySpacing : XmlParametersContainer
{
	// The bay spacings of each size category
	public List<CategoryBayParameters> categoryBayParametersList = new List<CategoryBayParameters>();

	static Parameters_BaySpacing ms_oInstance;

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

	// The end wall spacing choices of the selected size category
	public List<EndWallBaySpacings> GetEndWallBaySpacingsList()
	{
		return GetCategoryBayParameters(SizeCategory.Instance.SelectedSizeCategory).endWallBaySpacingsList;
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
