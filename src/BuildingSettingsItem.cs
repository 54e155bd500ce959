/*
 * Handles one settings row: a localised label, a panel type list and a thickness list, all set up
 * by Initialize with the row's item type. When the building's parapet flag changes, a Gutter row
 * is relabelled as ParapetCap and its panel type list is hidden while the parapet is on.
 * OnParapetChange does nothing until Initialize has created the label.
 */
using UnityEngine;
using gk;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/BuildingSettings/BuildingSettingsItem")]
public class BuildingSettingsItem : MonoBehaviour
{
	public gkTextMeshColor itemNameTextMesh;
	
	public PanelTypeList panelTypeList;

	public PanelThicknessList panelThicknessList;
	
	LocalisedTextMesh	m_oLabel;
	
	EBuildingSettingsItemType	m_eBuildingSettingsItemType;


	public void		Initialize(EBuildingSettingsItemType a_eBuildingSettingsItemType)
	{
		// Store initialization datas in member variable
		m_eBuildingSettingsItemType = a_eBuildingSettingsItemType;

		// Create item type label
		m_oLabel = LocalisedTextMesh.Add(itemNameTextMesh.gameObject, GetItemNameLocalisationId());
		
		
		// Initialize panel type list
		panelTypeList.Initialize(a_eBuildingSettingsItemType);
		
		
		// Initialize panel thickness list
		panelThicknessList.Initialize(a_eBuildingSettingsItemType);

		UpdatePanelTypeListActivity();
	}


	void Start()
	{
		BuildingShapeAndDimensions.Instance.onParapetChange += OnParapetChange;
	}
	
	void OnDestroy()
	{
		// The singleton may already be gone during teardown, so the handler is removed only if it
		// still exists.
		if (BuildingShapeAndDimensions.Instance != null)
			BuildingShapeAndDimensions.Instance.onParapetChange -= OnParapetChange;
	}

	
	void OnParapetChange()
	{
		if (m_oLabel == null)
            return;

		m_oLabel.stringId = GetItemNameLocalisationId();
		m_oLabel.ForceUpdate();

		UpdatePanelTypeListActivity();
	}
	
	void UpdatePanelTypeListActivity()
	{
		if (panelTypeList == null)
            return;

		if (m_eBuildingSettingsItemType != EBuildingSettingsItemType.Gutter)
            return;

		panelTypeList.gameObject.SetActive(!BuildingShapeAndDimensions.Instance.Parapet);
	}
	
	string		GetItemNameLocalisationId()
	{
		// The id is ConstructionTerms_ followed by the enum name. For example, Roof gives
		// ConstructionTerms_Roof, and a Gutter with a parapet gives ConstructionTerms_ParapetCap.
		string partName = m_eBuildingSettingsItemType.ToString();
		if (m_eBuildingSettingsItemType == EBuildingSettingsItemType.Gutter && 
			BuildingShapeAndDimensions.Instance.Parapet)
		{
			partName = "ParapetCap";
		}
		
		string localisationId = "ConstructionTerms_" + partName;
		
		return localisationId;
	}
}
