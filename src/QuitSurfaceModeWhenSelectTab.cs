/*
 * Quits surface edition through ModeManager when the watched Tabs switches to tabToSelectIndex;
 * reselecting the current tab does nothing, since Tabs raises onSelectTab only on a change.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/QuitSurfaceModeWhenSelectTab")]
public class QuitSurfaceModeWhenSelectTab : MonoBehaviour
{
	public Tabs						tabs;
	public int						tabToSelectIndex;
	
	void		Awake()
	{
		this.tabs.onSelectTab += OnSelectTab;
	}
	
    void		OnDestroy()
	{
		this.tabs.onSelectTab -= OnSelectTab;
    }
	
	void		OnSelectTab(int _iSelectedTabIndex)
	{
		if (_iSelectedTabIndex == this.tabToSelectIndex)
		{
			ModeManager.Instance.QuitSurfaceEdition();
		}
	}
}
