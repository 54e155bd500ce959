using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectFilesLoader")]
public class ProjectFilesLoader : MonoBehaviour
{
	public ProjectItemList projectItemList;
	
	public void LoadFiles(bool a_bRefreshSelection = true)
	{
		// Clear items
		projectItemList.ClearItems();
		
		// Get all files by path, create items and add them to the list
		List<ProjectFile> projectFiles = new List<ProjectFile>();
		
		string[] allProjectFilePaths = ProjectFileSystem.GetAllProjectFilePaths();
		foreach(string projectFilePath in allProjectFilePaths)
		{
			ProjectFile projectFile = new ProjectFile();
			projectFile.name = ProjectStorage.GetProjectName(projectFilePath);
			projectFile.FileName = projectFilePath;
			
			projectFiles.Add(projectFile);
		}
		
		// Sort them alphabetically (this edits indices)
		projectFiles.Sort();
		
		// Order items in form
		int iindex = 0;
		foreach(ProjectFile projectFile in projectFiles)
		{
			projectFile.FileIndex = iindex;
			projectItemList.AddItem(projectFile, a_bRefreshSelection);
			iindex++;
		}
		
		// Refresh keeping the selected item by taking his new item index
		if(a_bRefreshSelection)
		{
			projectItemList.RefreshSelection();
		}
	}
	
	void Awake()
	{
		ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
	}
	
	void OnDestroy()
	{
		ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
	}
	
	void OnLaunchModeCategory(EModeCategory a_eModeCategory, EModeCategory a_ePreviousModeCategory)
	{
		if(a_eModeCategory == EModeCategory.Project)
		{
			LoadFiles();
		}
	}
	
	void OnSelect(bool a_bSelect)
	{
		if(a_bSelect)
		{
			LoadFiles();
		}
	}
}
