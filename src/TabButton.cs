/*
 * Selects its tab through the owning Tabs when the button raises onDown.
 */
using UnityEngine;
using Boomlagoon.JSON;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Tab/TabButton")]
public class TabButton : MonoBehaviour
{
	public gkButton		button;
	public Tab			tab;
	
	void		Awake()
	{
		this.button.onDown += OnDown;
	}
	
    void		OnDestroy()
	{
		this.button.onDown -= OnDown;
    }
	
	void		OnDown()
	{
		this.tab.Select();
	}
}
