// Stand-in for the toolkit's float comparison helpers.
using UnityEngine;

public static class gkApproximationUtility
{
	public static bool Approximately(float a_fA, float a_fB, float a_fEpsilon)
	{
		return Mathf.Abs(a_fA - a_fB) <= a_fEpsilon;
	}
}
