/*
 * Holds named colour sets read from the parameters XML, one per ColorsParameters element, and
 * serves them by name through the single instance kept by Awake.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_Colors")]
public class Parameters_Colors : XmlParametersContainer
{
	public List<ColorsParameters> colorsParameters = new List<ColorsParameters>();
	
	static Parameters_Colors ms_oInstance;
	
	public static Parameters_Colors Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	// The colours of that name, or null
	public ColorsParameters GetColorsParameters(string a_oName)
	{
		// Linear search: with duplicate names the first one loaded wins, and the match is
		// case-sensitive.
		foreach (ColorsParameters rColorsParameters in colorsParameters)
		{
			if (rColorsParameters.name == a_oName)
			{
				return rColorsParameters;
			}
		}
		return null;
	}
	
	/*
	 * XmlParametersContainer
	 */
	
	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		// Emptied first so that a new load replaces the sets of an earlier one instead of
		// appending to them.
		colorsParameters.Clear();
	}
	
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (a_rParameterXmlNode.Name == "ColorsParameters")
		{
			colorsParameters.Add(ColorsParameters.CreateFromXml(a_rParameterXmlNode));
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
