using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds the example's scene for a test and reads what the screen shows.
/// </summary>
public abstract class SceneTest
{
	protected Host m_oHost = new Host(Scene.Build());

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
		string oPrefix = a_oPath + ": ";
		return m_oHost.ScreenLines().Where(l => l.StartsWith(oPrefix)).Select(l => l.Substring(oPrefix.Length)).FirstOrDefault();
	}
}
