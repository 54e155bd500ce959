/*
 * Represents one tab header that holds its index, width and selection flag, and scales its
 * background along x to the width. Select goes through the owning Tabs, which calls back OnSelect
 * to set the flag and raise onSelect.
 */
using UnityEngine;
using System;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Tab/Tab")]
public class Tab : MonoBehaviour
{
	public Action<bool>	onSelect;

	
	public Transform		tabBackgroundTransform;
	public TextMesh			titleTextMesh;
	public float			textMargin = 0.1f;
	public bool				keepTextRatio = true;

	string					m_oTitleID;

	float					m_fSize;

	int						m_iTabIndex;
	
	Tabs					m_rTabs;

	bool					m_bIsSelected = false;
	
	
		
	public bool				IsSelected
	{
		get
		{
			return m_bIsSelected;
		}
	}
	
	public float			Size
	{
		get
		{
			return m_fSize;
		}
		
		set
		{
			// Rescales the background only when the value actually changes.
			if (m_fSize != value)
			{
				m_fSize = value;
				
				OnSizeChange();
			}
		}
	}
	
	public int				TabIndex
	{
		get
		{
			return m_iTabIndex;
		}
	}

	

	public void				Select()
	{
		m_rTabs.Select(this);
	}
	
	public void				OnSelect(bool _bSelect)
	{
		m_bIsSelected = _bSelect;
		
		if (this.onSelect != null)
			this.onSelect(_bSelect);
	}
		


	public void				Initialize(string _oTitle, float _fSize, int _iIndex, Tabs _rTabs)
	{
		m_oTitleID = _oTitle;
		m_fSize = _fSize;
		m_iTabIndex = _iIndex;

		// Fits the title text to the tab width minus textMargin.
		LocalisedTextMesh.Add(titleTextMesh.gameObject, m_oTitleID, true, m_fSize - this.textMargin, this.keepTextRatio);

		this.OnSizeChange();

		// Select uses this owner, so it needs Initialize to have run first.
		m_rTabs = _rTabs;
	}

	void					OnSizeChange()
	{
		tabBackgroundTransform.localScale = new Vector3(m_fSize, 1f, 1f);
	}
}
