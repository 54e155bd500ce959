/*
 * Writes the item's object name into its text mesh once at Start, which runs after the list has
 * initialised and activated the item.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItemDisplayName")]
public class ProjectItemDisplayName : MonoBehaviour
{
	public ProjectItem projectItem;
	public gkTextMeshColor textMeshColor;
	
	void Start()
	{
		ProjectObject projectObject = projectItem.ProjectObject;
		if(projectObject != null)
		{
			textMeshColor.SetText(projectObject.name);
		}
	}
}
