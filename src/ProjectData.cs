using System.Collections.Generic;

// The saved state of a project, as written in its file
[System.Serializable]
public class ProjectData
{
	public string projectName;

	// The building
	public ESizeCategory sizeCategory;
	public float width;
	public float height;
	public int roofSlope;
	public List<float> sideWallBaySpacings = new List<float>();
	// By EEndWallType
	public List<int> endWallBaySpacingIndices = new List<int>();
	// By EPanelGenre
	public List<int> panelTypes = new List<int>();
	public List<int> panelThicknessIndices = new List<int>();
	public bool rainWaterSystem;
	public bool parapet;
	// By BuildingSurfaceColors' colour index
	public List<int> buildingColorValueIndices = new List<int>();
	// The accessories on the building's surfaces, as AccessoryLayer saves them
	public List<AccessorySave> accessories = new List<AccessorySave>();
}
