/*
 * Shows one of two child objects, depending on whether the edited file has a project selected. It
 * refreshes once at wake and again on every selection change.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/CurrentProjectField")]
public class CurrentProjectField : MonoBehaviour
{
	public GameObject noProjectPivot;
	public GameObject projectPivot;
	
	void Awake() 
	{
		// EditedFile.Instance must already exist here, or this call throws.
		UpdatePivotsActivation();
		
		EditedFile.onSelectedFileChange += OnSelectedFileChange;
	}
	
	void OnDestroy() 
	{
		EditedFile.onSelectedFileChange -= OnSelectedFileChange;
	}
	
	void OnSelectedFileChange()
	{
		UpdatePivotsActivation();
	}
	
	void UpdatePivotsActivation()
	{
		if(EditedFile.Instance.SelectedProjectFile == null)
		{
			noProjectPivot.SetActive(true);
			projectPivot.SetActive(false);
		}
		else
		{
			noProjectPivot.SetActive(false);
			projectPivot.SetActive(true);
		}
	}
}
