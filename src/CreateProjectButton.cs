/*
 * Checks the project name typed into the field and, on a button click, asks the edited file to
 * create a project from the template chosen in the template list. An empty name marks the field
 * invalid instead, and typing any text clears that mark.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/CreateProjectButton")]
public class CreateProjectButton : MonoBehaviour
{
	public gkButton button;
	
	public TextField projectNameTextField;
	
	public TemplateList templateList;
	
	void Awake()
	{
		button.onClick += OnClick;
		projectNameTextField.onTextChange += OnTextChange;
	}
	
	void OnDestroy()
	{
		button.onClick -= OnClick;
		projectNameTextField.onTextChange -= OnTextChange;
	}
	
	void OnClick()
	{
		TryToCreate();
	}
	
	void OnTextChange()
	{
		if(projectNameTextField.Invalid && projectNameTextField.Text != string.Empty)
		{
			projectNameTextField.Invalid = false;
		}
	}
	
	void TryToCreate()
	{
		string projectNameToCreate = projectNameTextField.Text;
		string templateName = templateList.SelectedTemplateName;
		
		if(projectNameToCreate == string.Empty)
		{
			projectNameTextField.Invalid = true;
		}
		else
		{
			EditedFile.Instance.Create(projectNameToCreate, templateName);
			// Clearing the field means a second click with no new text takes the empty-name branch
			// and creates nothing.
			projectNameTextField.Text = string.Empty;
		}
	}
}
