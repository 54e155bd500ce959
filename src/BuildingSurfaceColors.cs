using System.Collections.Generic;
using UnityEngine;

// The building's coloured parts (roof, walls, gutter): the roof and walls take the colours of
// their panel type
[AddComponentMenu("PrivozaSmallBuildings/Building/Colors/BuildingSurfaceColors")]
public class BuildingSurfaceColors : SelectableColors
{
	// Colour indices, as saved in the projects
	const int c_iRoofColorIndex = 0;
	const int c_iWallColorIndex = 1;
	const int c_iGutterColorIndex = 2;
	
	// Renderers of each part, set by the scene
	public List<Renderer> roofRenderers = new List<Renderer>();
	public List<Renderer> wallRenderers = new List<Renderer>();
	public List<Renderer> gutterRenderers = new List<Renderer>();
	
	static BuildingSurfaceColors ms_oInstance;
	
	public static BuildingSurfaceColors Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	// Takes the colours of the current panel types and applies the chosen ones
	public void DoInitialize()
	{
		ApplyColors();
	}
	
	/*
	 * SelectableColors
	 */
	
	// "Roof_" and "Wall_" followed by the panel type, then "Gutter"
	protected override List<ColorsParameters> GetColorsParameters()
	{
		Parameters_Colors rColors = Parameters_Colors.Instance;
		BuildingShapeAndDimensions rShapeAndDimensions = BuildingShapeAndDimensions.Instance;
		
		List<ColorsParameters> oColorsParametersList = new List<ColorsParameters>();
		oColorsParametersList.Add(rColors.GetColorsParameters("Roof_" + rShapeAndDimensions.GetPanelType(EPanelGenre.Roof)));
		oColorsParametersList.Add(rColors.GetColorsParameters("Wall_" + rShapeAndDimensions.GetPanelType(EPanelGenre.Wall)));
		oColorsParametersList.Add(rColors.GetColorsParameters("Gutter"));
		return oColorsParametersList;
	}
	
	// Each renderer's own material takes the colour
	protected override void ApplyColor(int a_iColorIndex, Color a_oColor)
	{
		foreach (Renderer rRenderer in GetRenderers(a_iColorIndex))
		{
			rRenderer.material.color = a_oColor;
		}
	}
	
	List<Renderer> GetRenderers(int a_iColorIndex)
	{
		switch (a_iColorIndex)
		{
		case c_iRoofColorIndex:
			return roofRenderers;
		case c_iWallColorIndex:
			return wallRenderers;
		case c_iGutterColorIndex:
		default:
			return gutterRenderers;
		}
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
