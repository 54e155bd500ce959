// Stand-in for the toolkit's axis-aligned bounding box helpers.
using UnityEngine;

public static class gkAABBUtility
{
	// Bounds of the indexed vertices
	public static Bounds ComputeAABB(Vector3[] a_rVertices, int[] a_rIndices)
	{
		Bounds oBounds = new Bounds(a_rVertices[a_rIndices[0]], Vector3.zero);
		foreach (int iIndex in a_rIndices)
		{
			oBounds.Encapsulate(a_rVertices[iIndex]);
		}
		return oBounds;
	}
}
