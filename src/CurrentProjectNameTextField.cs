/*
 * Keeps a text field showing the selected project's name and turns a validated edit into a rename
 * through the edited file. An empty entry is rejected by restoring the current name. With no
 * project selected, neither handler changes anything.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/CurrentProjectNameTextField")]
public class CurrentProjectNameTextField : MonoBehaviour
{
	public TextField textField;
	
	void Awake() 
	{
		EditedFile.onSelectedFileChange += OnSelectedFileChange;
		textField.onValidateField += OnValidateField;
		// Called directly so the field is filled at wake, not only after the next selection
		// change.
		OnSelectedFileChange();
	}
	
	void OnDestroy() 
	{
		EditedFile.onSelectedFileChange -= OnSelectedFileChange;
		textField.onValidateField -= OnValidateField;
	}
	
	void OnSelectedFileChange()
	{
		ProjectFile currentProjectFile = EditedFile.Instance.SelectedProjectFile;
		
		if(currentProjectFile != null)
		{
			textField.Text = ProjectInfos.Instance.ProjectName;
		}
	}
	
	void OnValidateField()
	{
		ProjectFile currentProjectFile = EditedFile.Instance.SelectedProjectFile;
		
		if(currentProjectFile != null)
		{
			string newProjectName = textField.Text;
			if( newProjectName == string.Empty)
			{
				textField.Text = ProjectInfos.Instance.ProjectName;
			}
			else
			{
				// Rename rebuilds the list and reselects the file, which raises the selection
				// change and refills this field with the stored name.
				EditedFile.Instance.Rename(newProjectName);
			}
		}
	}
}
