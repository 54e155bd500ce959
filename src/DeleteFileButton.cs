/*
 * Shows a delete button beside the project item selected in the list and hides it when nothing is
 * selected. A click opens a yes/no pop-up naming the current project. Only the yes callback
 * deletes through the edited file, which then reloads the file list.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/DeleteFileButton")]
public class DeleteFileButton : MonoBehaviour
{
	public gkButton button;
	
	public ProjectFilesLoader projectFilesLoader;
	
	void Awake()
	{
		// Hidden at start, until the list reports a selected item.
		Active(false);
		button.onClick += OnClick;
		projectFilesLoader.projectItemList.onSelectItem += OnSelectItem;
	}
	
	void OnDestroy()
	{
		button.onClick -= OnClick;
		projectFilesLoader.projectItemList.onSelectItem -= OnSelectItem;
	}
	
	void OnClick()
	{
		RequestConfirmationBeforeDelete();
	}
	
	void RequestConfirmationBeforeDelete()
	{
		ProjectFile currentProjectFile = EditedFile.Instance.SelectedProjectFile;
		
		if(currentProjectFile != null)
		{
			// The message is the localised prompt, a colon, a newline, then the project name.
			string message = PopUpManager.GetPopUpMessage("Delete_Message") + ": \n" + ProjectInfos.Instance.ProjectName;
			
			PopUpManager.CallPopUp(message, OnValidateDelete, OnCancelDelete, 
									PopUpManager.GetPopUpMessage("Yes"), PopUpManager.GetPopUpMessage("No"), false);
		}
	}
	
	void OnValidateDelete()
	{
		DeleteSelectedFile();
	}
	
	void OnCancelDelete()
	{

	}
	
	void DeleteSelectedFile()
	{
		EditedFile.Instance.Delete();
	}
	
	void OnSelectItem(ProjectItem a_rProjectItem)
	{
		if(a_rProjectItem == null)
		{
			Active(false);
		}
		else
		{
			PlaceButtonToItemHeight(a_rProjectItem);
			Active(true);
		}
	}
	
	void Active(bool a_bActive)
	{
		gameObject.SetActive(a_bActive);
	}
	
	void PlaceButtonToItemHeight(ProjectItem a_rProjectItem)
	{
		Vector3 position = transform.localPosition;
		// Only y is taken from the item, so the button keeps its own x and z and lines up with the
		// row.
		position.y = a_rProjectItem.transform.localPosition.y;
		transform.localPosition = position;
	}
}
