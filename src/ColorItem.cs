using System.Globalization;
using System.Xml;
using UnityEngine;

// One colour that a part can take, with its paint
[System.Serializable]
public class ColorItem
{
	public Color color;
	public EPaintType paintType;
	
	// Reads <Color r="0.5" g="0.5" b="0.5" paint="Superpolyester25"/>, components from 0 to 1
	public static ColorItem CreateFromXml(XmlNode a_rColorXmlNode)
	{
		ColorItem oColorItem = new ColorItem();
		XmlAttributeCollection rAttributes = a_rColorXmlNode.Attributes;
		
		oColorItem.color = new Color(ParseFloat(rAttributes["r"].Value), ParseFloat(rAttributes["g"].Value), ParseFloat(rAttributes["b"].Value));
		oColorItem.paintType = (EPaintType)System.Enum.Parse(typeof(EPaintType), rAttributes["paint"].Value);
		
		return oColorItem;
	}
	
	static float ParseFloat(string a_oText)
	{
		return float.Parse(a_oText, CultureInfo.InvariantCulture);
	}
}
