/*
 * Builds tab headers from the tabs list by cloning modelTab and docking each one left or right
 * within tabsPanelSize. It keeps at most one tab selected: the previous tab receives
 * OnSelect(false), the new one OnSelect(true), and then onSelectTab receives the new index.
 * Clearing the selection raises no onSelectTab. Enabling the component selects tab 0, and
 * disabling it clears the selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Tab/Tabs")]
public class Tabs : MonoBehaviour
{
	public Action<int>				onSelectTab;
	
	public string					localisationIdPrefix;
	public Tab						modelTab;
	public List<TabParameters>		tabs;
	
	public float					tabsPanelSize = 9.15f;
	public float					spaceBetweenTabs = 0.1f;
	
	
	/// <summary>
	/// Null means no selection, which SelectedTabIndex reports as -1.
	/// </summary>
	Tab								m_rSelectedTab = null;
	
	List<Tab>						m_oTabs = new List<Tab>();
	
	
	
	public int						SelectedTabIndex
	{
		get
		{
			if (m_rSelectedTab == null)
				return -1;

			return m_rSelectedTab.TabIndex;
		}
	}

	public Tab						GetTab(int _iTabIndex)
	{
		// A tab content may wake before its tabs
		if (m_oTabs.Count == 0)
			this.CreateTabs();
		
		// An index outside the created tabs makes the List indexer throw.
		return m_oTabs[_iTabIndex];
	}
	
	public void						Select(int _iTabIndex)
	{
		Tab	oTab = null;
		
		// Any out-of-range index, including -1, becomes null and clears the selection.
		if (_iTabIndex >= 0 && _iTabIndex < m_oTabs.Count)
			oTab = m_oTabs[_iTabIndex];
			
		this.Select(oTab);
	}
	
	public void						Select(Tab _rTabToSelect)
	{
		// Selecting the tab that is already selected changes nothing and raises no events.
		if (_rTabToSelect != m_rSelectedTab)
		{
			if (m_rSelectedTab != null)
				m_rSelectedTab.OnSelect(false);
		
			m_rSelectedTab = _rTabToSelect;
		
			if (m_rSelectedTab != null)
			{
				m_rSelectedTab.OnSelect(true);
				
				if (this.onSelectTab != null)
					this.onSelectTab(m_rSelectedTab.TabIndex);
			}
		}
	}



	void							Awake()
	{
		this.modelTab.gameObject.SetActive(false);
		
		// GetTab may already have created the tabs when a TabContent woke first, so this avoids
		// duplicating them.
		if (m_oTabs.Count == 0)
			this.CreateTabs();
	}
	
	void							Start()
	{
		// Changes nothing when OnEnable has already selected tab 0, since Select ignores the
		// current tab.
		Select(0);
	}
	
	void							OnEnable()
	{
		this.Select(0);
	}
	
	void							OnDisable()
	{
		this.Select(-1);
	}
	
	
	
	void							CreateTabs()
	{
		// Left tabs fill rightward from -half and right tabs fill leftward from +half. For
		// example, with a panel of 9.15, spacing 0.1 and left tabs of widths 2 then 3: the first
		// is centred at -4.575 + 1 = -3.575 and the cursor moves to -2.575. The second gets a gap
		// to -2.475, is centred at -0.975, and leaves the cursor at 0.525.
		float	fHalfSize = this.tabsPanelSize * 0.5f;
		
		float	fLeft = -fHalfSize;
		float	fRight = fHalfSize;
		int		iLeftIndex = 0;
		int		iRightIndex = 0;
		
		int		iTabIndex = 0;
		foreach (TabParameters oTabParameters in this.tabs)
		{
			this.CreateTab(oTabParameters, ref fLeft, ref fRight, ref iLeftIndex, ref iRightIndex, iTabIndex);
		
			++iTabIndex;
		}
	}
	
	void							CreateTab(TabParameters _rTabParameters, ref float _fLeft, ref float _fRight, ref int _iLeftIndex, ref int _iRightIndex, int _iTabIndex)
	{
		Tab	oTab = this.CreateTab();
		
		oTab.Initialize(this.GetTitleID(_rTabParameters), _rTabParameters.size, _iTabIndex, this);
		
		float	fSize = oTab.Size;
		
		Vector3	v3Position = Vector3.zero;
		
		switch (_rTabParameters.docking)
		{
			case ETabDocking.Left:
				// The gap is added only before the second and later tabs on the same side.
				if (_iLeftIndex > 0)
					_fLeft += this.spaceBetweenTabs;
				
				v3Position.x = _fLeft + fSize * 0.5f;

				_fLeft += fSize;

				++_iLeftIndex;
				break;
				
			case ETabDocking.Right:
				if (_iRightIndex > 0)
					_fRight -= this.spaceBetweenTabs;
				
				v3Position.x = _fRight - fSize * 0.5f;

				_fRight -= fSize;

				++_iRightIndex;
				break;
		}
		
		// Only x is set; y and z become zero and replace the model position copied in CreateTab.
		oTab.transform.localPosition = v3Position;
	}
	
	Tab								CreateTab()
	{
		Tab		oNewTab = Instantiate(this.modelTab);
		
		// The model is deactivated in Awake, so the clone is activated explicitly.
		oNewTab.gameObject.SetActive(true);
		
		oNewTab.transform.parent			= transform;
		oNewTab.transform.localPosition		= this.modelTab.transform.localPosition;
		oNewTab.transform.localRotation		= this.modelTab.transform.localRotation;
		oNewTab.transform.localScale		= this.modelTab.transform.localScale;
		
		m_oTabs.Add(oNewTab);
		
		return oNewTab;
	}
	
	string							GetTitleID(TabParameters _rTabParamaters)
	{
		// Builds the key as the prefix, then "_Tab_", then the tab title.
		return this.localisationIdPrefix + "_Tab_" + _rTabParamaters.title;
	}
 
	
	
	[Serializable]
	public class TabParameters
	{
		public string		title = "(Tab Title)";
		public ETabDocking	docking;
		public float		size;
	}

	public enum ETabDocking
	{
		Left,
		Right
	}
}
