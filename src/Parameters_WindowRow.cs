/*
 * The rules of the window rows, read from the WindowRow section:
 *   <WindowWidth value="1"/>
 *   <WindowCount type="IntRange" min="1" max="10" step="1"/>
 *   <WindowSpacing type="Range" min="0" max="2" step="0.05"/>
 * Each window of a row is windowWidth wide (m); the count and the spacing between two windows
 * follow their dimension rules.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_WindowRow")]
public class Parameters_WindowRow : XmlParametersContainer
{
	// Width of one window (m)
	public float windowWidth = 1.0f;
	
	public AccessoryDimension windowCountDimension = new AccessoryDimension();
	public AccessoryDimension windowRowSpacingDimension = new AccessoryDimension();
	
	static Parameters_WindowRow ms_oInstance;
	
	public static Parameters_WindowRow Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	public AccessoryDimension WindowCountDimension
	{
		get
		{
			return windowCountDimension;
		}
	}
	
	public AccessoryDimension WindowRowSpacingDimension
	{
		get
		{
			return windowRowSpacingDimension;
		}
	}
	
	public float WindowWidth
	{
		get
		{
			return windowWidth;
		}
	}
	
	/*
	 * XmlParametersContainer
	 */
	
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		switch (a_rParameterXmlNode.Name)
		{
		case "WindowWidth":
			windowWidth = float.Parse(a_rParameterXmlNode.Attributes["value"].Value, CultureInfo.InvariantCulture);
			return true;
		case "WindowCount":
			windowCountDimension = AccessoryDimension.CreateFromXml(a_rParameterXmlNode);
			return true;
		case "WindowSpacing":
			windowRowSpacingDimension = AccessoryDimension.CreateFromXml(a_rParameterXmlNode);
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
