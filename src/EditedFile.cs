/*
 * Singleton that holds which project file is being edited and routes selection, load, save,
 * create, rename and delete to project storage. Selection goes through the private setter, which
 * records the file name, marks the state valid, loads the project and raises onSelectedFileChange.
 * Create and rename rebuild the file list through projectFilesLoader, then search it for the
 * stored file name to reselect the matching item. Save, rename and delete do nothing unless a file
 * is valid.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Project/EditedFile")]
public class EditedFile : MonoBehaviour
{
	/// <summary>
	/// Raised after the selection moves to a different object, including to null; listeners read
	/// SelectedProjectFile at that point.
	/// </summary>
	public static System.Action onSelectedFileChange;
	
	public ProjectFilesLoader projectFilesLoader;
	
	bool m_bValidFile;
	
	/// <summary>
	/// Storage key of the current file; deselecting leaves it holding the last selected file's
	/// name.
	/// </summary>
	string m_oFileName;
	
	ProjectFile m_rCurrentlySelectedProjectFile;
	
	static EditedFile ms_oInstance;
	
	public ProjectFile SelectedProjectFile
	{
		get
		{
			return m_rCurrentlySelectedProjectFile;
		}
	}
	
	public bool Valid
	{
		get
		{
			return m_bValidFile;
		}
	}
	
	ProjectFile _SelectedProjectFile
	{
		set
		{
			// Compares references, so reselecting the same object neither reloads nor raises the
			// event. A rebuilt list holds new ProjectFile objects, so a match found there counts
			// as a change.
			if(m_rCurrentlySelectedProjectFile != value)
			{
				m_rCurrentlySelectedProjectFile = value;
				
				if(m_rCurrentlySelectedProjectFile != null)
				{
					m_oFileName = m_rCurrentlySelectedProjectFile.FileName;
					m_bValidFile = true;
					_Load();
				}
				else
				{
					m_bValidFile = false;
					
				}
				
				if(onSelectedFileChange != null)
				{
					onSelectedFileChange();
				}
			}
		}
	}
	
	public static EditedFile Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	public void Select(ProjectFile a_rProjectFileToSelect)
	{
		_SelectedProjectFile = a_rProjectFileToSelect;
	}

	/// <summary>
	/// Select a file by its intern file name.
	/// </summary>
	public void SelectFileByName(string fileName)
	{
		RecuperateFileByName(fileName);
	}
	
	public string Save(bool a_bReturnFile = false)
	{
		if(m_bValidFile)
		{
			return _Save(a_bReturnFile);
		}
		return string.Empty;
	}
	
	public void Load()
	{
		if(m_rCurrentlySelectedProjectFile != null)
		{
			_Load();
		}
	}
	
	public void Create(string a_oNewProjectName, string a_oTemplateName)
	{
		if(a_oNewProjectName != string.Empty)
		{
			_Create(a_oNewProjectName, a_oTemplateName);
		}
	}
	
	public void Delete()
	{
		if(m_bValidFile)
		{
			_Delete();
		}
	}
	
	public void Rename(string a_oNewProjectName)
	{
		if(m_bValidFile)
		{
			string currentProjectName = ProjectInfos.Instance.ProjectName;
			
			// A name made only of trailing spaces, or identical to the current one, is ignored.
			if(a_oNewProjectName.TrimEnd() != string.Empty && a_oNewProjectName != currentProjectName)
			{
				// If the current name is "House", then "house " matches after trimming and
				// lowering, so it is stored as "house" with no generated name, while "Barn" goes
				// through GenerateValidProjectName.
				if(a_oNewProjectName.TrimEnd().ToLower() == currentProjectName.TrimEnd().ToLower())
				{
					a_oNewProjectName = a_oNewProjectName.TrimEnd();
				}
				else
				{
					a_oNewProjectName = ProjectStorage.GenerateValidProjectName(a_oNewProjectName);
				}
				
				ProjectInfos.Instance.ProjectName = a_oNewProjectName;
				_Save();
				// Reselecting by file name rebuilds the list, so the renamed item is sorted into
				// its new place.
				RecuperateFileByName(m_oFileName);
			}
		}
	}
	
	void Awake()
	{
		// The first instance wins; any later one logs a warning and destroys its whole GameObject.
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
	}
	
	string _Save(bool a_bReturnFile = false)
	{
		// Returns the storage result unchanged; Save passes it on to callers.
		return ProjectStorage.Instance.SaveProject(m_oFileName,string.Empty, a_bReturnFile);
	}
	
	void _Load()
	{
		ProjectStorage.Instance.LoadProject(m_oFileName);
	}
	
	void _Create(string a_oNewProjectName, string a_oTemplateName)
	{
		// Loads the template configuration
		ProjectStorage.Instance.LoadProject(a_oTemplateName, true);
		
		// Assign an unique id, which is the final file name
		m_oFileName = ProjectFileSystem.GenerateUniqueFileName();
		
		// Allow user to name it already at creation
		ProjectInfos.Instance.ProjectName = ProjectStorage.GenerateValidProjectName(a_oNewProjectName);
		
		// Make a copy of the template with other name
		_Save();
		
		// Keep focus on the new file
		RecuperateFileByName(m_oFileName);
	}
	
	void _Delete()
	{
		ProjectStorage.Instance.DeleteProject(m_oFileName);
		// Reloads with selection refresh, so the item now at the old selected index, clamped to
		// the list, becomes selected, or none if the list is empty.
		projectFilesLoader.LoadFiles();
	}
	
	void RecuperateFileByName(string a_oFileName)
	{
		// Rebuilds without refreshing selection, so no item is auto-selected by index before the
		// name match runs.
		projectFilesLoader.LoadFiles(false);
		List<ProjectItem> projectItems = projectFilesLoader.projectItemList.ProjectItems;
		// Each item whose file name matches is selected in turn; with no match, the selection is
		// left as it was.
		foreach(ProjectItem projectItem in projectItems)
		{
			ProjectFile projectFile = projectItem.ProjectObject as ProjectFile;
			if(projectFile.FileName == a_oFileName)
			{
				_SelectedProjectFile = projectFile;
				projectFilesLoader.projectItemList.Select(projectItem);
			}
		}
	}
}
