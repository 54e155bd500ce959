using System.Collections.Generic;
using UnityEngine;
using gk;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/BuildingSettings/PanelTypeList")]
public class PanelTypeList : MonoBehaviour
{
	public EBuildingSettingsItemType	buildingSettingsItemType;
	
	public RadioButtonList radioButtonList;
	
	


    public float maxPanelTypeTextLength = 3.4f;
    public bool panelTypeTextKeepRatio = true;

	CheckBox			m_oRainWaterSystemCheckBox;
    
    static List<string> mc_oPanelTypeNamesID = new List<string> {
        "SingleSkin",
        "Sandwich",
    };

    //Given a panel type, returns the corresponding resource key for the locale of the given panel type.
    public static string GetPanelTypeNameID(EPanelType a_ePanelType)
    {
		return "ConstructionTerms_" + mc_oPanelTypeNamesID[(int)a_ePanelType];
	}

    //Given a panel type, returns the locale string representation reference for given panel type.
    public static string GetPanelTypeName(EPanelType a_ePanelType)
    {
		return Localisation.GetString(GetPanelTypeNameID(a_ePanelType));
	}
	
	public void		Initialize(EBuildingSettingsItemType a_eBuildingSettingsItemType)
	{
		buildingSettingsItemType = a_eBuildingSettingsItemType;
		Initialize();
	}
	
	
	void Start()
	{
		ProjectStorage.Instance.onLoadProject += OnLoadProject;
	}
	
	void OnDestroy()
	{
		ProjectStorage.Instance.onLoadProject -= OnLoadProject;
	}
	
	
	void OnEnable()
	{
		UpdateCheckState();
	}
	
	 List<RadioButtonName> GetPanelTypeRadioButtonNames()
	{
		List<RadioButtonName> panelTypeRadioButtonNames = new List<RadioButtonName>();
        
		for (int i = 0; i < (int)EPanelType.Count; ++i)
		{
			panelTypeRadioButtonNames.Add(new RadioButtonName(GetPanelTypeNameID((EPanelType) i), true, true, this.maxPanelTypeTextLength, panelTypeTextKeepRatio));
		}

		return panelTypeRadioButtonNames;
	}
	
	
	void	OnLoadProject()
	{
		UpdateCheckState();
	}

	void	OnPanelItemSelect(int a_iItemIndex)
	{
	    EPanelGenre panelGenre = BuildingSettings.GetPanelGenre(buildingSettingsItemType);
		BuildingShapeAndDimensions.Instance.SetPanelType(panelGenre, (EPanelType)a_iItemIndex);
        
        AccessoryLayer.Instance.Refresh();
	}

	
	void	OnCheckRainWaterSystem(bool a_bCheck)
	{
		BuildingShapeAndDimensions.Instance.RainWaterSystem = a_bCheck;
	}
	
	
	
	void	UpdateCheckState()
	{
		switch (buildingSettingsItemType)
		{
			// The gutter has a check box for the rain water system type
		case EBuildingSettingsItemType.Gutter:
			if (m_oRainWaterSystemCheckBox != null)
			{
				m_oRainWaterSystemCheckBox.Check = BuildingShapeAndDimensions.Instance.RainWaterSystem;
			}
			break;
		default:
			radioButtonList.SelectedItemIndex = (int) BuildingShapeAndDimensions.Instance.GetPanelType(BuildingSettings.GetPanelGenre(buildingSettingsItemType));
			break;
		}
	}
	
	void Initialize()
	{
		switch (buildingSettingsItemType)
		{
			// Get a copy of the panel type list, remove radio buttons items, replace radio buttons by check box 
		case EBuildingSettingsItemType.Gutter:

			// Copy panel radio button list item, activate it 
			RadioButtonListItem item = Instantiate(radioButtonList.radioButtonListItemPrefab);
			item.gameObject.SetActive(true);

			CheckBox checkBox = item.checkBox;
			Transform transform = item.transform;
			transform.parent = radioButtonList.transform;
			transform.localPosition = Vector3.zero;
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.one;
			
			LocalisedTextMesh.Add(item.itemNameTextMesh.gameObject, "ConstructionTerms_RainWaterSystem");

			// Destroy radio button list
			Destroy(radioButtonList);
			Destroy(item);

			// Link check box
			checkBox.onCheck += OnCheckRainWaterSystem;
			
			// Initialize check box state
			checkBox.Check = BuildingShapeAndDimensions.Instance.RainWaterSystem;
			
			// Store it for for state update
			m_oRainWaterSystemCheckBox = checkBox;

			break;
		default:
			radioButtonList.Initialize(GetPanelTypeRadioButtonNames(), 
                (int) BuildingShapeAndDimensions.Instance.GetPanelType(BuildingSettings.GetPanelGenre(buildingSettingsItemType)));
			
			// Link radio button list
			radioButtonList.onItemSelect += OnPanelItemSelect;
			
			break;
		}
	}
}
