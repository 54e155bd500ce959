/*
 * Forwards a list item's selection state to the edited file: selecting passes the item's
 * ProjectFile, deselecting clears it.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/FileItemSelection")]
public class FileItemSelection : MonoBehaviour
{
	public ProjectItem projectItem;
	
	public void Awake()
	{
		projectItem.onSelect += OnSelect;
	}
	
	public void OnDestroy()
	{
		projectItem.onSelect -= OnSelect;
	}
	
	void OnSelect(bool a_bSelect)
	{
		if(a_bSelect)
		{
			// The cast yields null for an object that is not a ProjectFile, which clears the
			// selection.
			EditedFile.Instance.Select(projectItem.ProjectObject as ProjectFile);
		}
		else
		{
			EditedFile.Instance.Select(null);
		}
	}
}
