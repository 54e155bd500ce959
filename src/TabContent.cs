/*
 * Shows its GameObject only while tab tabIndex of tabs is selected. It raises onOpenTab or
 * onCloseTab on each change of that tab's selection.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Tab/TabContent")]
public class TabContent : MonoBehaviour
{
	public Action	onOpenTab;
	public Action	onCloseTab;
	
	public Tabs		tabs;
	public int		tabIndex;
	
	public bool		dontDeactiveOnAwake = false;
	
	Tab				m_rTab;
	bool			m_bStarted = false;
	
	
	

	public bool	IsOpen
	{
		get
		{
			return m_rTab.IsSelected;
		}
	}
	
	void		Awake()
	{
		// Without tabs the component disables itself and m_bStarted stays false, so OnDestroy
		// skips unsubscribing.
		if (this.tabs == null)
		{
			this.enabled = false;

			return;
		}
		
		m_bStarted = true;
		
		m_rTab = tabs.GetTab(tabIndex);
		
		m_rTab.onSelect += OnSelect;
		
		// Starts hidden unless its tab is already selected or dontDeactiveOnAwake is set.
		if (this.dontDeactiveOnAwake == false &&
			m_rTab.IsSelected == false)
		{
			Active(false);
		}
	}
	
    void		OnDestroy()
	{
		if (!m_bStarted)
			return;

		m_rTab.onSelect -= OnSelect;
    }

	void		OnSelect(bool _bSelect)
	{
		if (_bSelect)
			Open();
		else
			Close();
	}
	
	void		Open()
	{
		Active(true);
		
		if (this.onOpenTab != null)
			this.onOpenTab();
	}

	void		Close()
	{
		Active(false);

		if (this.onCloseTab != null)
			this.onCloseTab();
	}

	void		Active(bool _bSelect)
	{
		gameObject.SetActive(_bSelect);
	}
}
