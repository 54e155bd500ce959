/*
 * Builds the building settings under the given parent: a model item with a label, a panel type
 * list and a panel thickness list, which BuildingSettings takes as its item model, plus a separate
 * rain water check box. Each component is added after those it refers to, so its setup lambda can
 * be handed their references.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The building settings of the Configuration category: panel type, thickness and rain water by
/// roof, gutter and wall.
/// </summary>
public partial class Scene
{
	private void BuildBuildingSettings(Transform a_rParent)
	{
		GameObject rSettings = Make("BuildingSettings", a_rParent, -3.0f, 2.0f);
		GameObject rModel = Make("Item", rSettings.transform);
		gkTextMeshColor rLabel = MakeText("Label", rModel.transform, 0, 0);
		GameObject rTypes = Make("PanelTypes", rModel.transform, 1.0f, 0);
		// This radio button list must exist before PanelTypeList, which is given it as its list.
		RadioButtonList rTypeList = Add<RadioButtonList>(rTypes, l =>
		{
			l.radioButtonListItemPrefab = MakeRadioButtonListItem(rTypes.transform);
			l.fillMode = RadioButtonList.EFillMode.LineFirst;
		});
		PanelTypeList rPanelTypeList = Add<PanelTypeList>(rTypes, l => l.radioButtonList = rTypeList);
		GameObject rThicknesses = Make("PanelThicknesses", rModel.transform, 1.0f, -0.5f);
		RadioButtonList rThicknessList = Add<RadioButtonList>(rThicknesses, l =>
		{
			l.radioButtonListItemPrefab = MakeRadioButtonListItem(rThicknesses.transform);
			l.fillMode = RadioButtonList.EFillMode.LineFirst;
			// Only the thickness list sets six items per line; the type list keeps the component's
			// default.
			l.numberOfItemsByLine = 6;
		});
		PanelThicknessList rPanelThicknessList = Add<PanelThicknessList>(rThicknesses, l => l.radioButtonList = rThicknessList);
		BuildingSettingsItem rItem = Add<BuildingSettingsItem>(rModel, i =>
		{
			i.itemNameTextMesh = rLabel;
			i.panelTypeList = rPanelTypeList;
			i.panelThicknessList = rPanelThicknessList;
		});
		Add<BuildingSettings>(rSettings, s =>
		{
			s.buildingSettingsItemModel = rItem;
			s.spaceBetweenItem = 1.2f;
		});

		// The rain water system's own check box
		GameObject rRainWater = Make("RainWater", a_rParent, -3.0f, -2.0f);
		RadioButtonListItem rRainWaterItem = MakeRadioButtonListItem(rRainWater.transform);
		// Activated because this item is used directly, not handed to a list as an item prefab.
		rRainWaterItem.gameObject.SetActive(true);
		Add<LocalisedTextMesh>(rRainWaterItem.itemNameTextMesh.gameObject, l => l.stringId = "ConstructionTerms_RainWaterSystem");
		Add<EnableRainWaterSystemCheckBox>(rRainWater, c => c.checkBox = rRainWaterItem.checkBox);
	}
}
