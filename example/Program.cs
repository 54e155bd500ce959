using System;

/// <summary>
/// Starts the scene and reads the user's commands from standard input, one a line.
/// Arguments: an optional screen size, e.g. "1280 800".
/// </summary>
public static class Program
{
	public static int Main(string[] a_oArguments)
	{
		int iWidth = a_oArguments.Length > 1 ? int.Parse(a_oArguments[0]) : Scene.c_iDefaultScreenWidth;
		int iHeight = a_oArguments.Length > 1 ? int.Parse(a_oArguments[1]) : Scene.c_iDefaultScreenHeight;
		Host oHost = new Host(Scene.Build(iWidth, iHeight));
		string oLine;
		while ((oLine = Console.ReadLine()) != null)
		{
			try
			{
				foreach (string oOutput in oHost.Execute(oLine))
				{
					Console.WriteLine(oOutput);
				}
			}
			catch (Exception oException) when (oException is ArgumentException || oException is InvalidOperationException || oException is NotSupportedException || oException is FormatException || oException is IndexOutOfRangeException)
			{
				Console.Error.WriteLine(oException.Message);
			}
		}
		return 0;
	}
}
