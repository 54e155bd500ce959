/*
 * Presents each template as a radio button labelled by its localisation key. It reports the
 * selected template's asset name by index into the manager's list, so the button order must match
 * that list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Projkect/TemplateList")]
public class TemplateList : MonoBehaviour
{
	public RadioButtonList radioButtonList;
	
	public System.Action onTemplateSelection;
	
	public string SelectedTemplateName
	{
		get
		{
			return TemplateFilesManager.Instance.templateFiles[radioButtonList.SelectedItemIndex].name;
		}
	}
	
	void Awake()
	{
		radioButtonList.onItemSelect += OnItemSelect;
	}
	
	void Start()
	{
		// Runs in Start so that TemplateFilesManager's Awake has already set its instance.
		Initialize();
	}
	
	void OnDestroy()
	{
		radioButtonList.onItemSelect -= OnItemSelect;
	}
	
	void OnItemSelect(int a_iItemIndex)
	{
		if(onTemplateSelection != null)
		{
			onTemplateSelection();
		}
	}
	
	void Initialize()
	{
		List<RadioButtonName> radioButtonNames = new List<RadioButtonName>();
		foreach(TextAsset templateFile in TemplateFilesManager.Instance.templateFiles)
		{
			// Same key that GetLocalisedTemplateName builds, for example
			// Project_TemplateFile_Barn.
			radioButtonNames.Add(new RadioButtonName("Project_TemplateFile_" + templateFile.name, true));
		}
		radioButtonList.Initialize(radioButtonNames, 0);
	}
}
