/*
 * Fills a radio button list with the end wall bay spacing options and writes the picked index back
 * to the building for the configured end wall type. The list is rebuilt each time the component is
 * enabled and whenever a size category is selected, and it reselects the index the building
 * currently stores, so the buttons and the stored choice stay in step.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/EndWallBaySpacingList")]
public class EndWallBaySpacingList : MonoBehaviour
{
	public RadioButtonList	radioButtonList;
	public EEndWallType	endWallType;

	void		Awake()
	{
		this.radioButtonList.onItemSelect += OnItemSelect;
		
		// Subscribed in Awake and removed only in OnDestroy, so a size category change also
		// rebuilds the list while this component is disabled.
		SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorySelection;
    }
	
    void		OnDestroy()
	{
		this.radioButtonList.onItemSelect -= OnItemSelect;
		
		SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorySelection;
    }
	
    void		OnEnable()
	{
		Initialize();
    }
	
	void		OnSizeCategorySelection()
	{
		Initialize();
	}
		
	void		OnItemSelect(int _iItemIndex)
	{
		BuildingShapeAndDimensions.Instance.SetEndWallBaySpacingIndex(this.endWallType, _iItemIndex);
	}
	
	void		Initialize()
	{
		List<RadioButtonName>	oButtonNames = new List<RadioButtonName>();
		
		foreach (EndWallBaySpacings oSpacings in Parameters_BaySpacing.Instance.GetEndWallBaySpacingsList())
		{
			string	sButtonName = string.Empty;
			
			// Center and column spacing options show a localised term, while every other type
			// lists its bay spacings, each formatted by DimensionUtility with an "m" suffix and
			// separated by " | ".
			switch (oSpacings.spacingType)
			{
				case EEndWallBaySpacingType.CenterSpacing:
				case EEndWallBaySpacingType.ColumnSpacing:
					sButtonName = Localisation.GetString("ConstructionTerms_" + oSpacings.spacingType);
					break;
					
				default:
					int iSpacingIndex = 0;
					foreach (float fSpacing in oSpacings.BaySpacings)
					{
						if (iSpacingIndex > 0)
						{
							sButtonName += " | ";
						}
						sButtonName += DimensionUtility.MetersToString_DecimalPrecision(fSpacing) + "m";
						++iSpacingIndex;
					}
					break;
			}
			
			oButtonNames.Add(new RadioButtonName(sButtonName, false, false, 1f, true));
		}
		
		// Button order follows GetEndWallBaySpacingsList, so the stored index is a position in
		// that list.
		int	iInitialButtonIndex = BuildingShapeAndDimensions.Instance.GetEndWallBaySpacingIndex(this.endWallType);
		this.radioButtonList.Initialize(oButtonNames, iInitialButtonIndex);
	}
}
