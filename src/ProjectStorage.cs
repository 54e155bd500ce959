using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectStorage")]
public class ProjectStorage : MonoBehaviour
{
	public System.Action onLoadProject;
	
	static XmlSerializer ms_oSerializer = new XmlSerializer(typeof(ProjectData));
	
	static ProjectStorage ms_oInstance;
	
	public static ProjectStorage Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	// Name of the project saved in that file
	public static string GetProjectName(string a_oFilePath)
	{
		return ReadProjectData(File.ReadAllText(a_oFilePath)).projectName;
	}
	
	// The name without its trailing spaces, numbered if a saved project already has it
	public static string GenerateValidProjectName(string a_oProjectName)
	{
		string oBaseName = a_oProjectName.TrimEnd();
		
		HashSet<string> oUsedNames = new HashSet<string>();
		foreach(string oFilePath in ProjectFileSystem.GetAllProjectFilePaths())
		{
			oUsedNames.Add(GetProjectName(oFilePath).ToLower());
		}
		
		string oProjectName = oBaseName;
		int iNumber = 2;
		while(oUsedNames.Contains(oProjectName.ToLower()))
		{
			oProjectName = oBaseName + " (" + iNumber + ")";
			iNumber++;
		}
		return oProjectName;
	}
	
	// Writes the edited project to the file (in the folder if one is given);
	// returns the file's text if asked, else its path
	public string SaveProject(string a_oFileName, string a_oFolder, bool a_bReturnFile = false)
	{
		string oFilePath = a_oFileName;
		if(a_oFolder != string.Empty)
		{
			oFilePath = Path.Combine(a_oFolder, Path.GetFileName(a_oFileName));
		}
		
		ProjectData oProjectData = new ProjectData();
		oProjectData.projectName = ProjectInfos.Instance.ProjectName;
		SaveBuilding(oProjectData);
		oProjectData.buildingColorValueIndices = BuildingSurfaceColors.Instance.ColorValueIndices;
		// Rebuilt from the surfaces while they hold the accessories
		AccessoryLayer.Instance.UpdateSaveState();
		oProjectData.accessories.AddRange(AccessoryLayer.Instance.AccessorySaves);
		
		using(StreamWriter oWriter = new StreamWriter(oFilePath))
		{
			ms_oSerializer.Serialize(oWriter, oProjectData);
		}
		
		if(a_bReturnFile)
		{
			return File.ReadAllText(oFilePath);
		}
		return oFilePath;
	}
	
	// Loads a project file, or a template by its name, into the edited project
	public void LoadProject(string a_oName, bool a_bFromTemplate = false)
	{
		string oText;
		if(a_bFromTemplate)
		{
			oText = TemplateFilesManager.Instance.GetTemplateFile(a_oName);
		}
		else
		{
			oText = File.ReadAllText(a_oName);
		}
		
		ProjectData oProjectData = ReadProjectData(oText);
		ProjectInfos.Instance.ProjectName = oProjectData.projectName;
		LoadBuilding(oProjectData);
		// After the panel types: each colour is chosen in its panel type's list
		BuildingSurfaceColors.Instance.ColorValueIndices = oProjectData.buildingColorValueIndices;
		// Restored on the surfaces when the accessories' categories are entered
		AccessoryLayer.Instance.AccessorySaves = oProjectData.accessories;
		
		if(onLoadProject != null)
		{
			onLoadProject();
		}
	}
	
	public void DeleteProject(string a_oFileName)
	{
		File.Delete(a_oFileName);
	}
	
	// The size category, the dimensions and what the user set on the building
	static void SaveBuilding(ProjectData a_rProjectData)
	{
		BuildingShapeAndDimensions rBuilding = BuildingShapeAndDimensions.Instance;
		
		a_rProjectData.sizeCategory = SizeCategory.Instance.SelectedSizeCategory;
		a_rProjectData.width = rBuilding.Width;
		a_rProjectData.height = rBuilding.Height;
		a_rProjectData.roofSlope = rBuilding.RoofSlope;
		for(int i = 0; i < rBuilding.SideWallBayCount; ++i)
		{
			a_rProjectData.sideWallBaySpacings.Add(rBuilding.GetSideWallBaySpacing(i));
		}
		a_rProjectData.endWallBaySpacingIndices.Add(rBuilding.GetEndWallBaySpacingIndex(EEndWallType.Front));
		a_rProjectData.endWallBaySpacingIndices.Add(rBuilding.GetEndWallBaySpacingIndex(EEndWallType.Back));
		a_rProjectData.panelTypes.Add((int)rBuilding.GetPanelType(EPanelGenre.Wall));
		a_rProjectData.panelTypes.Add((int)rBuilding.GetPanelType(EPanelGenre.Roof));
		a_rProjectData.panelThicknessIndices.Add(rBuilding.GetPanelThicknessIndex(EPanelGenre.Wall));
		a_rProjectData.panelThicknessIndices.Add(rBuilding.GetPanelThicknessIndex(EPanelGenre.Roof));
		a_rProjectData.rainWaterSystem = rBuilding.RainWaterSystem;
		a_rProjectData.parapet = rBuilding.Parapet;
	}
	
	// Selects the saved size category with the saved parapet, then puts the other saved values back
	static void LoadBuilding(ProjectData a_rProjectData)
	{
		BuildingShapeAndDimensions rBuilding = BuildingShapeAndDimensions.Instance;
		
		rBuilding.SelectSizeCategory(a_rProjectData.sizeCategory, a_rProjectData.parapet);
		rBuilding.Width = a_rProjectData.width;
		rBuilding.Height = a_rProjectData.height;
		rBuilding.RoofSlope = a_rProjectData.roofSlope;
		rBuilding.SideWallBayCount = a_rProjectData.sideWallBaySpacings.Count;
		for(int i = 0; i < a_rProjectData.sideWallBaySpacings.Count; ++i)
		{
			rBuilding.SetSideWallBaySpacing(i, a_rProjectData.sideWallBaySpacings[i]);
		}
		rBuilding.SetEndWallBaySpacingIndex(EEndWallType.Front, a_rProjectData.endWallBaySpacingIndices[0]);
		rBuilding.SetEndWallBaySpacingIndex(EEndWallType.Back, a_rProjectData.endWallBaySpacingIndices[1]);
		rBuilding.SetPanelType(EPanelGenre.Wall, (EPanelType)a_rProjectData.panelTypes[0]);
		rBuilding.SetPanelType(EPanelGenre.Roof, (EPanelType)a_rProjectData.panelTypes[1]);
		rBuilding.SetPanelThicknessIndex(EPanelGenre.Wall, a_rProjectData.panelThicknessIndices[0]);
		rBuilding.SetPanelThicknessIndex(EPanelGenre.Roof, a_rProjectData.panelThicknessIndices[1]);
		rBuilding.RainWaterSystem = a_rProjectData.rainWaterSystem;
	}
	
	static ProjectData ReadProjectData(string a_oText)
	{
		using(StringReader oReader = new StringReader(a_oText))
		{
			return (ProjectData)ms_oSerializer.Deserialize(oReader);
		}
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
	}
}
