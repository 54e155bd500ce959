/*
 * Singleton that maps the template text assets by asset name at wake and returns their text by
 * name. Its static helpers build localisation keys for template titles and descriptions, so these
 * work without an instance.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Project/TemplateFilesManager")]
public class TemplateFilesManager : MonoBehaviour
{
	public List<TextAsset> templateFiles;
	
	Dictionary<string, TextAsset> m_oTemplateFileByNames = new Dictionary<string, TextAsset>();
	
	static TemplateFilesManager ms_oInstance;
	
	public static string GetLocalisedTemplateName(string a_oTemplateFileName)
	{
		// For a template named "Barn", the key is Project_TemplateFile_Barn.
		return Localisation.GetString("Project_TemplateFile_" + a_oTemplateFileName);	
	}
	
	public static string GetLocalisedTemplateDescription(string a_oTemplateFileName)
	{
		return Localisation.GetString("Project_TemplateFile_Description_" + a_oTemplateFileName);	
	}
	
	public static TemplateFilesManager Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	public string GetTemplateFile(string a_oTemplateName)
	{
		// The dictionary indexer throws KeyNotFoundException for a name not in the list.
		return m_oTemplateFileByNames[a_oTemplateName].text;
	}
	
	void Awake()
	{
		if(ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
		
		FillDictionary();
	}
	
	void FillDictionary()
	{
		m_oTemplateFileByNames.Clear();
		foreach(TextAsset templateFile in templateFiles)
		{
			// Dictionary.Add throws on a duplicate asset name, which stops the fill there.
			m_oTemplateFileByNames.Add(templateFile.name, templateFile);
		}
	}
}
