/*
 * Selects tab tabToSelectIndex each time orbital mode begins. An out-of-range index clears the
 * selection, because Tabs.Select turns it into null.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/SelectTabWhenStartOrbitalMode")]
public class SelectTabWhenStartOrbitalMode : MonoBehaviour
{
	public Tabs						tabs;
	public int						tabToSelectIndex;
	
	void		Awake()
	{
		ModeManager.onOrbitalModeBegin	+= OnOrbitalModeBegin;
	}
	
    void		OnDestroy()
	{
		ModeManager.onOrbitalModeBegin	-= OnOrbitalModeBegin;
    }
    
	void		OnOrbitalModeBegin()
	{
		this.tabs.Select(this.tabToSelectIndex);
	}
}
