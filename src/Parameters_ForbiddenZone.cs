/*
 * Holds two accessory placement limits, the clearance around an accessory and the height of the
 * band under the gutter, each overwritten by its own element of the parameters XML.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_ForbiddenZone")]
public class Parameters_ForbiddenZone : XmlParametersContainer
{
	// Free space kept around an accessory (m)
	public float accessoryForbiddenZoneThickness = 0.1f;

	// Height of the band under the gutter where no accessory goes (m)
	public float underGutterHeight = 0.3f;

	static Parameters_ForbiddenZone ms_oInstance;

	public static Parameters_ForbiddenZone Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	public float AccessoryForbiddenZoneThickness
	{
		get
		{
			return accessoryForbiddenZoneThickness;
		}
	}

	public float UnderGutterHeight
	{
		get
		{
			return underGutterHeight;
		}
	}

	/*
	 * XmlParametersContainer
	 */

	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		// Each element sets only its own value; one missing from the XML leaves the inspector
		// default or the last loaded value, since nothing is reset before loading.
		switch (a_rParameterXmlNode.Name)
		{
			case "AccessoryForbiddenZoneThickness":
				accessoryForbiddenZoneThickness = float.Parse(a_rParameterXmlNode.InnerText, CultureInfo.InvariantCulture);
				return true;
			case "UnderGutterHeight":
				underGutterHeight = float.Parse(a_rParameterXmlNode.InnerText, CultureInfo.InvariantCulture);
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
			// A second instance destroys its whole game object, leaving the first as Instance.
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
	}
}
