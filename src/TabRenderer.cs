/*
 * Colors the tab background with selectedColor or notSelectedColor, following tab.onSelect. Awake
 * sets the unselected color regardless of the tab's current state.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Tab/TabRenderer")]
public class TabRenderer : MonoBehaviour
{
	public Tab			tab;
	
	public gkVertexColor	tabBackgroundVertexColor;

	public Color			selectedColor = Color.blue;
	public Color			notSelectedColor = Color.cyan;
	
	void		Awake()
	{
		this.tab.onSelect += OnSelect;
		
		this.Select(false);
	}
	
	void		OnDestroy()
	{
		this.tab.onSelect -= OnSelect;
	}
	
	void		OnSelect(bool _bSelect)
	{
		this.Select(_bSelect);
	}

	void		Select(bool _bSelect)
	{
		this.tabBackgroundVertexColor.VertexColor = _bSelect ? this.selectedColor : this.notSelectedColor;
	}
}
