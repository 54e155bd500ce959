/*
 * The colours of an accessory: each colour takes its choices from the colour parameters of its
 * name and is given to the vertex colours of the meshes it paints.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryColors")]
public class AccessoryColors : SelectableColors
{
	// One coloured part of the accessory
	[System.Serializable]
	public class ColoredPart
	{
		// Name of its colour parameters in Parameters_Colors
		public string colorsParametersName;
		public List<gkVertexColor> vertexColors = new List<gkVertexColor>();
	}
	
	public List<ColoredPart> coloredParts = new List<ColoredPart>();
	
	/*
	 * SelectableColors
	 */
	
	protected override List<ColorsParameters> GetColorsParameters()
	{
		List<ColorsParameters> oColorsParametersList = new List<ColorsParameters>();
		foreach (ColoredPart rPart in coloredParts)
		{
			oColorsParametersList.Add(Parameters_Colors.Instance.GetColorsParameters(rPart.colorsParametersName));
		}
		return oColorsParametersList;
	}
	
	protected override void ApplyColor(int a_iColorIndex, Color a_oColor)
	{
		foreach (gkVertexColor rVertexColor in coloredParts[a_iColorIndex].vertexColors)
		{
			rVertexColor.RGB = a_oColor;
		}
	}
}
