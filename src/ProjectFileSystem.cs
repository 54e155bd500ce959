using System.IO;
using UnityEngine;

// Where the project files are kept
public static class ProjectFileSystem
{
	const string c_oProjectsFolderName = "Projects";
	
	const string c_oProjectFileExtension = ".xml";
	
	static string ProjectsFolder
	{
		get
		{
			string oFolder = Path.Combine(Application.persistentDataPath, c_oProjectsFolderName);
			Directory.CreateDirectory(oFolder);
			return oFolder;
		}
	}
	
	// Full paths of all the project files
	public static string[] GetAllProjectFilePaths()
	{
		return Directory.GetFiles(ProjectsFolder, "*" + c_oProjectFileExtension);
	}
	
	// Full path of a project file that does not exist yet
	public static string GenerateUniqueFileName()
	{
		string oFolder = ProjectsFolder;
		int iIndex = 1;
		string oFileName;
		do
		{
			oFileName = Path.Combine(oFolder, "Project_" + iIndex + c_oProjectFileExtension);
			iIndex++;
		}
		while(File.Exists(oFileName));
		return oFileName;
	}
}
