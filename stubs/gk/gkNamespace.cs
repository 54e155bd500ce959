// Stand-in for the maker's toolkit namespace `gk` (its classes live in the global namespace).
namespace gk
{
	// An empty namespace leaves no trace in a compiled library, so `using gk;` in another
	// assembly would not compile: this internal marker keeps the namespace visible.
	internal static class NamespaceMarker
	{
	}
}
