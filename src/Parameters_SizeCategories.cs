/*
 * Keeps one SizeCategoryParameters per SizeCategory element of the parameters XML, for lookup
 * through the single instance kept by Awake.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_SizeCategories")]
public class Parameters_SizeCategories : XmlParametersContainer
{
	// One entry a size category
	public List<SizeCategoryParameters> sizeCategoriesParameters = new List<SizeCategoryParameters>();

	static Parameters_SizeCategories ms_oInstance;

	public static Parameters_SizeCategories Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	// The parameters of that size category; false if the XML has none
	public bool TryGetSizeCategoryParameters(ESizeCategory a_eSizeCategory, out SizeCategoryParameters a_rSizeCategoryParameters)
	{
		// Linear search over the loaded entries; if the XML repeats a category, the first entry is
		// the one returned.
		foreach (SizeCategoryParameters rParameters in sizeCategoriesParameters)
		{
			if (rParameters.sizeCategory == a_eSizeCategory)
			{
				a_rSizeCategoryParameters = rParameters;
				return true;
			}
		}
		// A miss gives null with false, as the out value must be set on every path.
		a_rSizeCategoryParameters = null;
		return false;
	}

	/*
	 * XmlParametersContainer
	 */

	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		// Emptied so a reload replaces the categories; otherwise the old entries would come first
		// and hide the new ones from the lookup.
		sizeCategoriesParameters.Clear();
	}

	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (a_rParameterXmlNode.Name == "SizeCategory")
		{
			sizeCategoriesParameters.Add(SizeCategoryParameters.CreateFromXml(a_rParameterXmlNode));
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
