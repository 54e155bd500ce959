/*
 * Selects its item in the owning list when the button is pressed down, not when it is released.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItemSelector")]
public class ProjectItemSelector : MonoBehaviour
{
	public ProjectItem projectItem;
	public gkButton button;
	
	public void Awake()
	{
		button.onDown += OnDown;
	}
	
	public void OnDestroy()
	{
		button.onDown -= OnDown;
	}
	
	void OnDown()
	{
		projectItem.ProjectItemList.Select(projectItem);
	}
}
