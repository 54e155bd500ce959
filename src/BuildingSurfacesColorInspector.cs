/*
 * Color selector for building surfaces, fed by the assigned buildingSurfaceColors and shown
 * without color names. DoInitialize rebuilds that color set and then the base selector. It runs at
 * Start, after a project loads and whenever the panel type changes. Handlers are added in Awake
 * and removed in OnDestroy.
 */
using UnityEngine;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/ColorSelector/BuildingSurfacesColorInspector")]
public class BuildingSurfacesColorInspector : ColorInspector
{
	public BuildingSurfaceColors buildingSurfaceColors;

	protected override SelectableColors	GetSelectableColors()
	{
		return buildingSurfaceColors;
	}
	
	protected override bool MustDisplayColorNames()
	{
		return false;
	}
	
	void Awake()
	{
		BuildingShapeAndDimensions.Instance.onPanelTypeChange += OnPanelTypeChange;
		
		ProjectStorage.Instance.onLoadProject += OnLoadProject;
		
	}
	
	void Start()
	{
		DoInitialize();
	}
	
	void OnDestroy()
	{
		if (BuildingShapeAndDimensions.Instance != null)
			BuildingShapeAndDimensions.Instance.onPanelTypeChange -= OnPanelTypeChange;
		
		ProjectStorage.Instance.onLoadProject -= OnLoadProject;
	}
	
	void OnLoadProject()
	{
		DoInitialize();
	}
	
	void OnPanelTypeChange()
	{
		DoInitialize();
	}
	
	public void	DoInitialize()
	{
		buildingSurfaceColors.DoInitialize();
			
		Initialize();
	}
}
