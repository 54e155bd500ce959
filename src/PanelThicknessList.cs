/*
 * Radio list of insulation thickness values for one building settings row. Nothing is built until
 * Initialize is called with an item type; a Gutter row destroys its own game object instead. Each
 * rebuild, also run on project load and panel type change, asks Parameters_PanelThickness for the
 * values of the row's panel genre and current panel type. It shows 0 as a localised Not_insulated
 * and other values in millimetres, then selects the stored thickness index. Choosing an item
 * writes its index back to BuildingShapeAndDimensions.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/BuildingSettings/PanelThicknessList")]
public class PanelThicknessList : MonoBehaviour
{


	public RadioButtonList radioButtonList;
	
	EBuildingSettingsItemType m_eBuildSettingsItemType;

	/// <summary>
	/// This flag guards the private Initialize, so project-load or panel-type events that fire
	/// before the manager's setup build nothing.
	/// </summary>
	bool m_bInitializedByManager = false;

	public float maxTextLength = 1f;
	public bool keepTextRatio = true;

    //Get the panel thickness string representation of the given value
    public static string GetThicknessValueCaption(int a_iThicknessValue)
    {
        if( a_iThicknessValue == 0)
        {
			return Localisation.GetString("Not_insulated");
		}
		else
		{
			return a_iThicknessValue.ToString() + "mm";
		}
	}

    //Given a thickness value, compute and return the appropriate radio button reference where appropriate localisation keys are applied to relevant items.
    public RadioButtonName GetThicknessValueRadioButtonName(int a_iThicknessValue)
    {
        if( a_iThicknessValue == 0)
        {
			// For 0 the caption is a localisation key, passed with true flags and the text length
			// and ratio settings. Any other value is passed as literal text with false flags, for
			// example 50 gives 50mm.
			return new RadioButtonName("Not_insulated", true, true, maxTextLength, keepTextRatio);
		}
		else
		{
			return new RadioButtonName(a_iThicknessValue.ToString() + "mm", false, false);
		}		
	}
	
	public void Initialize(EBuildingSettingsItemType a_eBuildSettingsItemType)
	{
		m_bInitializedByManager = true;
		
		
		m_eBuildSettingsItemType = a_eBuildSettingsItemType;
		
		if (m_eBuildSettingsItemType == EBuildingSettingsItemType.Gutter)
		{
			// Gutters don't have thickness list
			Destroy(gameObject);
			// Destroy only takes effect at the end of the frame, so returning here skips building
			// a list for the Gutter row.
			return;
		}
		
		Initialize();
	}


	void Awake()
	{
		// Link radio button list
		radioButtonList.onItemSelect += OnItemSelect;
		
		BuildingShapeAndDimensions.Instance.onPanelTypeChange += OnPanelTypeChange;
		
		ProjectStorage.Instance.onLoadProject += OnLoadProject;
	}
	
	void OnDestroy()
	{
		radioButtonList.onItemSelect -= OnItemSelect;
		
		if (BuildingShapeAndDimensions.Instance != null)
			BuildingShapeAndDimensions.Instance.onPanelTypeChange -= OnPanelTypeChange;
		
		ProjectStorage.Instance.onLoadProject -= OnLoadProject;
	}
	
	
	void OnLoadProject()
	{
		Initialize();
	}

	void	OnItemSelect(int a_iItemIndex)
	{
		// The stored value is the selected index, not the thickness itself. It indexes the array
		// Parameters_PanelThickness returns for this genre and the current panel type.
		BuildingShapeAndDimensions.Instance.
			SetPanelThicknessIndex(BuildingSettings.GetPanelGenre(m_eBuildSettingsItemType), a_iItemIndex);
	}
	
	void	OnPanelTypeChange()
	{
		Initialize();
	}
	
	void	UpdateCheckState()
	{
		switch (m_eBuildSettingsItemType)
		{
			// Don't try to select check box of a gutter item, a rain water system check box is inside the gutter item
		case EBuildingSettingsItemType.Gutter:
			return;
		default:
			radioButtonList.SelectedItemIndex = BuildingShapeAndDimensions.Instance.GetPanelThicknessIndex(BuildingSettings.GetPanelGenre(m_eBuildSettingsItemType));
			break;
		}
	}
	
	void Initialize()
	{
		if (m_bInitializedByManager == false)
        {
			return;
		}

		EPanelGenre ePanelGenre;
		EPanelType ePanelType;
		
		GetPanelGenreAndType(out ePanelGenre, out ePanelType);

		List<RadioButtonName> thicknessValuesRadioButtonList = new List<RadioButtonName>();
		
		// Get thickness value array
		int[] thicknessValues = Parameters_PanelThickness.Instance.GetPanelThicknessValues(ePanelGenre, ePanelType);
		
		// Initialize thickness value list items
		foreach(int thicknessValue in thicknessValues)
		{
			thicknessValuesRadioButtonList.Add(GetThicknessValueRadioButtonName(thicknessValue));
		}
		
		// The list is built with the stored index preselected, and UpdateCheckState then sets it
		// again through SelectedItemIndex.
		radioButtonList.Initialize(thicknessValuesRadioButtonList, 
            BuildingShapeAndDimensions.Instance.GetPanelThicknessIndex(BuildingSettings.GetPanelGenre(m_eBuildSettingsItemType)));
		
		UpdateCheckState();
	}
	
	void			GetPanelGenreAndType(out EPanelGenre a_ePanelGenre, out EPanelType a_ePanelType)
	{
		a_ePanelGenre = BuildingSettings.GetPanelGenre(m_eBuildSettingsItemType);
		a_ePanelType = BuildingShapeAndDimensions.Instance.GetPanelType(a_ePanelGenre);
	}
}
