/// <summary>
/// Class with no state or behaviour, only an empty parameterless constructor.
/// </summary>
internal class EmptyMarker
{
	public EmptyMarker()
	{
	}
}
