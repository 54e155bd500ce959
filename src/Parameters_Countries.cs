/*
 * Collects the country localisation ids listed as Country elements in the parameters XML, in file
 * order, and exposes them through the single instance kept by Awake.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_Countries")]
public class Parameters_Countries : XmlParametersContainer
{
	// Localisation ids of the countries
	public List<string> countryNames = new List<string>();
	
	static Parameters_Countries ms_oInstance;
	
	public List<string> CountryNames
	{
		get
		{
			return countryNames;
		}
	}
	
	public static Parameters_Countries Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	/*
	 * XmlParametersContainer
	 */
	
	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		// Cleared so a reload does not append duplicate ids.
		countryNames.Clear();
	}
	
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if(a_rParameterXmlNode.Name == "Country")
		{
			// Only the id attribute is read; an element without one throws here.
			countryNames.Add(a_rParameterXmlNode.Attributes["id"].Value);
			return true;
		}
		return false;
	}
	
	void Awake()
	{
		if(ms_oInstance == null)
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
