// Stand-in for the Unity engine's Debug, Application, Time, TextAsset, LayerMask and script
// attributes: a plain stand-in that lets the scripts run; nothing is drawn.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	// Standard error only: standard output belongs to the host
	public static class Debug
	{
		public static void Log(object message) { System.Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { System.Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { System.Console.Error.WriteLine("Error: " + message); }
	}

	public static class Application
	{
		// The environment variable that holds the folder of the saved files
		internal const string c_oDataPathVariable = "CONFIGURATOR_DATA_PATH";

		public static bool isPlaying { get { return true; } }

		// The variable's folder; created if missing
		public static string persistentDataPath
		{
			get
			{
				string oPath = System.Environment.GetEnvironmentVariable(c_oDataPathVariable);
				Directory.CreateDirectory(oPath);
				return oPath;
			}
		}
	}

	public static class Time
	{
		// The host's fixed frame time
		public static float deltaTime { get { return EngineHost.FrameTime; } }

		// Seconds since the start, advanced by deltaTime after each frame
		public static float time { get; internal set; }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }

		public string text { get; private set; }
	}

	public struct LayerMask
	{
		private static readonly List<string> ms_oLayerNames = new List<string>();

		// The project's layers are not available, so each name gets the next free user layer
		// (from 8) when first asked
		public static int NameToLayer(string layerName)
		{
			if (ms_oLayerNames.Contains(layerName) == false)
			{
				if (ms_oLayerNames.Count == 24)
				{
					return -1;
				}
				ms_oLayerNames.Add(layerName);
			}
			return 8 + ms_oLayerNames.IndexOf(layerName);
		}

		internal static void Reset() { ms_oLayerNames.Clear(); }
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class SerializeField : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public sealed class HideInInspector : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Class)]
	public sealed class AddComponentMenu : System.Attribute
	{
		public AddComponentMenu(string menuName) { }
	}
}
