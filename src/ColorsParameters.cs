using System.Collections.Generic;
using System.Xml;

// The colours that one coloured part can take, read from the parameters XML
[System.Serializable]
public class ColorsParameters
{
	public string name;
	
	public List<ColorItem> colorsList = new List<ColorItem>();
	
	public List<ColorItem> ColorsList
	{
		get
		{
			return colorsList;
		}
	}
	
	// True when the user has more than one colour to choose from
	public bool HasColorChoice
	{
		get
		{
			return colorsList.Count > 1;
		}
	}
	
	// Reads <ColorsParameters name="..."> and its <Color .../> children
	public static ColorsParameters CreateFromXml(XmlNode a_rColorsXmlNode)
	{
		ColorsParameters oParameters = new ColorsParameters();
		oParameters.name = a_rColorsXmlNode.Attributes["name"].Value;
		
		foreach (XmlNode rChildNode in a_rColorsXmlNode.ChildNodes)
		{
			if (rChildNode.Name == "Color")
			{
				oParameters.colorsList.Add(ColorItem.CreateFromXml(rChildNode));
			}
		}
		
		return oParameters;
	}
}
