/*
 * Shows a hint message in place of the Configuration tab content when that content has nothing to
 * show. The hint appears when no surface is being edited, no accessory is selected, an accessory
 * has neither door nor window row properties, or it offers no color choice. Every subscribed event
 * (tab, accessory selection, surface mode begin and end, mode category launch) calls the same
 * RefreshInfos, which recomputes everything from the current state. Outside the Configuration
 * category the message is hidden.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/InspectorInfos")]
public class InspectorInfos : MonoBehaviour
{
	public gkTextMeshColor	infosTextMesh;
	public Tabs				tabs;
	
	/// <summary>
	/// Tabs in surfaceTabIndices need an edited surface, and tabs in accessoryTabIndices need both
	/// an edited surface and a selected accessory.
	/// </summary>
	public List<int>		surfaceTabIndices;
	public List<int>		accessoryTabIndices;
	
	/// <summary>
	/// For these two tabs ShowTabMessage dereferences the selected accessory, which relies on both
	/// indices also being listed in accessoryTabIndices.
	/// </summary>
	public int				accessoryPropertiesIndex = 2;
	public int				accessoryColorsIndex = 3;
	
	
		
	void				Awake()
	{
		this.tabs.onSelectTab += OnSelectTab;
		
		AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelectAccessory;

		ModeManager.onSurfaceModeBegin	+= OnSurfaceModeBegin;
		ModeManager.onSurfaceModeEnd	+= OnSurfaceModeEnd;
		
		ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
		
		this.RefreshInfos();
	}
	
	void				OnDestroy()
	{
		this.tabs.onSelectTab -= OnSelectTab;
		
		AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelectAccessory;
		
		ModeManager.onSurfaceModeBegin	-= OnSurfaceModeBegin;
		ModeManager.onSurfaceModeEnd	-= OnSurfaceModeEnd;

		ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
	}
		
		
	/// <summary>
	/// Looks up the localisation key "Configuration_Infos_" followed by the message id.
	/// </summary>
	string				GetInfosText(string _oInfosID)
	{
		return Localisation.GetString("Configuration_Infos_" + _oInfosID);
	}


	void				OnSelectAccessory(bool _bSelected)
	{
		RefreshInfos();
	}
	
	void				OnSurfaceModeBegin()
	{
		this.RefreshInfos();
	}
	
	void				OnSurfaceModeEnd()
	{
		this.RefreshInfos();
	}
	
	void				OnSelectTab(int _iSelectedTabIndex)
	{
		this.RefreshInfos();
	}
	
	void				OnLaunchModeCategory(EModeCategory _eModeCategory, EModeCategory _ePreviousModeCategory)
	{
		this.RefreshInfos();
	}
	
	void				RefreshInfos()
	{
		// With no selected tab the index is -1, so the message is hidden unless -1 appears in one
		// of the index lists or fields.
		if (ModeManager.Instance.ModeCategory == EModeCategory.Configuration)
			this.ShowTabMessage(this.tabs.SelectedTabIndex);
		else
			this.HideMessage();
	}

	void				ShowTabMessage(int _iSelectedTabIndex)
	{
		bool	bTabNeedsASurface = this.surfaceTabIndices.Contains(_iSelectedTabIndex);
		bool	bTabNeedsAnAccessory = this.accessoryTabIndices.Contains(_iSelectedTabIndex);
		
		if (bTabNeedsASurface || bTabNeedsAnAccessory)
		{
			// Without an edited surface, the surface message is shown even for accessory tabs.
			if (ModeManager.Instance.EditedSurface != null)
			{
				if (bTabNeedsAnAccessory &&
					AccessorySelectionManager.Instance.SelectedAccessory == null)
				{
					this.ShowNeedAccessoryMessage();
					
					return;
				}
			}
			else
			{
				this.ShowNeedSurfaceMessage();
				
				return;
			}
		}
		
		if (_iSelectedTabIndex == this.accessoryPropertiesIndex)
		{
			Accessory oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
			
			if (oAccessory.accessoryDoorParameters == null &&
				oAccessory.windowRowParameters == null)
			{
				this.ShowNoPropertiesMessage();
				
				return;
			}
		}
		
		else if (_iSelectedTabIndex == this.accessoryColorsIndex)
		{
			bool	bNoColor = false;
			
			Accessory				oAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
			List<ColorsParameters>	oColorParametersList = oAccessory.colors.GetColorParametersList();

			int	iColorParametersCount = oColorParametersList.Count;
			
			// The no-color message is shown for zero color parameter sets, or for exactly one set
			// holding fewer than two colors. For example, a single set with one color shows it,
			// while a single set with three colors, or two sets of any size, hide it.
			if (iColorParametersCount < 1)
			{
				bNoColor = true;
			}
			else if (iColorParametersCount < 2)
			{
				ColorsParameters	oColorsParameters = oColorParametersList[0];
				
				if (oColorsParameters.ColorsList.Count < 2)
				{
					bNoColor = true;
				}
			}
			
			if (bNoColor)
			{
				this.ShowNoColorMessage();
				
				return;
			}
		}
		
		this.HideMessage();
	}
	
	void				HideMessage()
	{
		this.Active(false);
	}
	
	void				ShowNeedSurfaceMessage()
	{
		this.infosTextMesh.SetText(this.GetInfosText("SelectASurface"));
		this.Active(true);
	}
	
	void				ShowNeedAccessoryMessage()
	{
		this.infosTextMesh.SetText(this.GetInfosText("SelectAnAccessory"));
		this.Active(true);
	}
	
	void				ShowNoPropertiesMessage()
	{
		this.infosTextMesh.SetText(this.GetInfosText("NoProperties"));
		this.Active(true);
	}
	
	void				ShowNoColorMessage()
	{
		this.infosTextMesh.SetText(this.GetInfosText("NoColor"));
		this.Active(true);
	}

	void				Active(bool _bSelect)
	{
		// Deactivates this component's own GameObject, and the event subscriptions remain, because
		// they are removed only in OnDestroy.
		gameObject.SetActive(_bSelect);
	}
}
