// Stand-in for the toolkit's 1D segment helpers.
public static class gkSegment1DUtility
{
	// Whether [min, max] holds [containedMin, containedMax]
	public static bool SegmentContainsSegment_MinMax(float a_fMin, float a_fMax, float a_fContainedMin, float a_fContainedMax)
	{
		return a_fMin <= a_fContainedMin && a_fContainedMax <= a_fMax;
	}
}
