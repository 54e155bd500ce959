/*
 * Colours an item's background and label to show its selection state, switching colour pairs
 * whenever the item raises onSelect. Awake paints the unselected colours, so new items start
 * deselected. Both label colours default to white, so by default only the background changes.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItemSelectionRenderer")]
public class ProjectItemSelectionRenderer : MonoBehaviour
{
	public gkVertexColor backgroundVertexColor;
	public gkTextMeshColor labelTextMeshColor;
	
	public ProjectItem projectItem;
	
	public Color selectedBackgroundColor = Color.blue;
	public Color unselectedBackgroundColor = Color.cyan;
	
	public Color selectedLabelColor = Color.white;
	public Color unselectedLabelColor = Color.white;

	public void Awake()
	{
		projectItem.onSelect += OnSelect;
		SetSelectState(false);
	}
	
	public void OnDestroy()
	{
		projectItem.onSelect -= OnSelect;
	}
	
	void OnSelect(bool a_bSelect)
	{
		SetSelectState(a_bSelect);
	}
	
	void SetSelectState(bool a_bSelected)
	{
		if(a_bSelected)
		{
			backgroundVertexColor.VertexColor = selectedBackgroundColor;
			labelTextMeshColor.Color = selectedLabelColor;
		}
		else
		{
			backgroundVertexColor.VertexColor = unselectedBackgroundColor;
			labelTextMeshColor.Color = unselectedLabelColor;
		}
	}
}
