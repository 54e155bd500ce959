// The saved state of a project, as written in its file
[System.Serializable]
public class ProjectData
{
	public string projectName;
}
