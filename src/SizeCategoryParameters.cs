using System.Collections.Generic;
using System.Globalization;
using System.Xml;

// The dimensions and roof that a size category allows, read from the parameters XML
[System.Serializable]
public class SizeCategoryParameters
{
	public ESizeCategory sizeCategory;

	// Heights (m): a list of whole values, or a range
	public bool heightUseMinMax;
	public List<int> heights = new List<int>();
	public float heightMin;
	public float heightMax;

	// Width (m): one value, or a range
	public bool widthUseMinMax;
	public float width;
	public float widthMin;
	public float widthMax;

	// Length (m), the sum of the side wall bays
	public float lengthMin;
	public float lengthMax;

	public ERoofType roofType;

	// Roof slopes (%)
	public List<int> roofSlopes = new List<int>();

	public EParapetType parapetType;

	// The width the building takes when the category is selected
	public float DefaultWidth
	{
		get
		{
			return widthUseMinMax ? widthMin : width;
		}
	}

	// The height the building takes when the category is selected
	public float DefaultHeight
	{
		get
		{
			return heightUseMinMax ? heightMin : heights[0];
		}
	}

	// Reads <SizeCategory id="XS" .../>: a range is given by its min and max attributes
	public static SizeCategoryParameters CreateFromXml(XmlNode a_rSizeCategoryXmlNode)
	{
		SizeCategoryParameters oParameters = new SizeCategoryParameters();
		XmlAttributeCollection rAttributes = a_rSizeCategoryXmlNode.Attributes;

		oParameters.sizeCategory = (ESizeCategory)System.Enum.Parse(typeof(ESizeCategory), rAttributes["id"].Value);

		oParameters.heightUseMinMax = rAttributes["heights"] == null;
		if (oParameters.heightUseMinMax)
		{
			oParameters.heightMin = ParseFloat(rAttributes["heightMin"].Value);
			oParameters.heightMax = ParseFloat(rAttributes["heightMax"].Value);
		}
		else
		{
			oParameters.heights = ParseIntList(rAttributes["heights"].Value);
		}

		oParameters.widthUseMinMax = rAttributes["width"] == null;
		if (oParameters.widthUseMinMax)
		{
			oParameters.widthMin = ParseFloat(rAttributes["widthMin"].Value);
			oParameters.widthMax = ParseFloat(rAttributes["widthMax"].Value);
		}
		else
		{
			oParameters.width = ParseFloat(rAttributes["width"].Value);
		}

		oParameters.lengthMin = ParseFloat(rAttributes["lengthMin"].Value);
		oParameters.lengthMax = ParseFloat(rAttributes["lengthMax"].Value);
		oParameters.roofType = (ERoofType)System.Enum.Parse(typeof(ERoofType), rAttributes["roofType"].Value);
		oParameters.roofSlopes = ParseIntList(rAttributes["roofSlopes"].Value);
		oParameters.parapetType = (EParapetType)System.Enum.Parse(typeof(EParapetType), rAttributes["parapetType"].Value);

		return oParameters;
	}

	static float ParseFloat(string a_oText)
	{
		return float.Parse(a_oText, CultureInfo.InvariantCulture);
	}

	// Values separated by '|'
	static List<int> ParseIntList(string a_oText)
	{
		List<int> oValues = new List<int>();
		foreach (string oValue in a_oText.Split('|'))
		{
			oValues.Add(int.Parse(oValue, CultureInfo.InvariantCulture));
		}
		return oValues;
	}
}
