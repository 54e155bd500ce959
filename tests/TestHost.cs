using System;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene for a test, with an empty folder for the projects, and reads what
/// the screen shows.
/// </summary>
public abstract class SceneTest
{
	protected Host m_oHost;

	protected SceneTest()
	{
		string oDataPath = Path.Combine(Path.GetTempPath(), "configurator-tests", Guid.NewGuid().ToString());
		Environment.SetEnvironmentVariable("CONFIGURATOR_DATA_PATH", oDataPath);
		m_oHost = new Host(Scene.Build());
	}

	protected void Run(params string[] a_oCommands)
	{
		foreach (string oCommand in a_oCommands)
		{
			m_oHost.Execute(oCommand);
		}
	}

	// The value that the screen shows for that object's path
	protected string Shown(string a_oPath)
	{
		return ShownAll(a_oPath).FirstOrDefault();
	}

	protected string[] ShownAll(string a_oPath)
	{
		string oPrefix = a_oPath + ": ";
		return m_oHost.ScreenLines().Where(l => l.StartsWith(oPrefix)).Select(l => l.Substring(oPrefix.Length)).ToArray();
	}

	// Starts the app and creates the projects from the first template
	protected void CreateProjects(params string[] a_oNames)
	{
		if (ModeManager.Instance.ModeCategory == EModeCategory.Splash)
		{
			Run("tap Start");
		}
		foreach (string oName in a_oNames)
		{
			Run("type NewProjectName " + oName, "tap Create");
		}
	}
}
