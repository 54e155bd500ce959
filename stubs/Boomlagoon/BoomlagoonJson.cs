// Stand-in for the JSON plug-in's namespace: nothing of it is used, only `using Boomlagoon.JSON;`.
namespace Boomlagoon.JSON
{
	// An empty namespace leaves no trace in a compiled library: this internal marker keeps it visible.
	internal static class NamespaceMarker
	{
	}
}
