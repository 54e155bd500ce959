/*
 * When surface mode begins, switches from the tab at tabThatCanBeUnselectedIndex to the tab at
 * tabToSelectIndex (5 by default). Any other selected tab is left in place.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/SelectTabWhenStartSurfaceMode")]
public class SelectTabWhenStartSurfaceMode : MonoBehaviour
{
	public Tabs	tabs;
	public int	tabThatCanBeUnselectedIndex;
	public int	tabToSelectIndex = 5;
	
	void		Awake()
	{
		ModeManager.onSurfaceModeBegin	+= OnSurfaceModeBegin;
	}
	
    void		OnDestroy()
	{
		ModeManager.onSurfaceModeBegin	-= OnSurfaceModeBegin;
    }
    
	void		OnSurfaceModeBegin()
	{
		if (this.tabs.SelectedTabIndex == this.tabThatCanBeUnselectedIndex)
		{
			this.tabs.Select(this.tabToSelectIndex);
		}
	}
}
