/*
 * Static helpers shared by the building mesh components: binding a mesh or material to an object,
 * copying structural vertices into per-face slots, writing triangle indices and writing quad UVs.
 * The copy and topology writers take a start index and return the index after what they wrote, so
 * callers chain them to fill an array face by face. The UV writers build on each other:
 * SetQuadUVWidthTiled works out a U size from the quad's extent, the invert overload reorders the
 * corners, and the base SetQuadUV writes the four coordinates.
 */
using UnityEngine;

public static class  BuildingMeshUtility
{

	public static void EnsureMeshFilterHasTheBuildingMesh(GameObject a_rGameObject, Mesh a_rBuildingMesh)
	{
		MeshFilter rMeshFilter = a_rGameObject.GetComponent<MeshFilter>();
		// Does nothing on an object without a MeshFilter, and assigns only when the mesh differs.
		if (rMeshFilter != null && rMeshFilter.sharedMesh != a_rBuildingMesh)
		{
			rMeshFilter.sharedMesh = a_rBuildingMesh;
		}
	}

	public static void EnsureMeshRendererHasTheBuildingMaterial(GameObject a_rGameObject, Material a_rBuildingMaterial)
	{
		MeshRenderer rMeshRenderer = a_rGameObject.GetComponent<MeshRenderer>();
		if (rMeshRenderer != null && rMeshRenderer.sharedMaterial != a_rBuildingMaterial)
		{
			rMeshRenderer.sharedMaterial = a_rBuildingMaterial;
		}
	}

	/// <summary>
	/// Copies three source vertices into consecutive destination slots; starting from slot 20 it
	/// fills 20-22 and returns 23.
	/// </summary>
	public static int CopyTriVertices(int a_iIndex1, int a_iIndex2, int a_iIndex3, Vector3[] a_rVerticesToCopyFrom, Vector3[] a_rVerticesToCopyTo, int a_iDestinationIndexBegin)
	{
		a_rVerticesToCopyTo[a_iDestinationIndexBegin] = a_rVerticesToCopyFrom[a_iIndex1];
		a_rVerticesToCopyTo[a_iDestinationIndexBegin + 1] = a_rVerticesToCopyFrom[a_iIndex2];
		a_rVerticesToCopyTo[a_iDestinationIndexBegin + 2] = a_rVerticesToCopyFrom[a_iIndex3];

		return (a_iDestinationIndexBegin + 3);
	}

	public static int CopyQuadVertices(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, Vector3[] a_rVerticesToCopyFrom, Vector3[] a_rVerticesToCopyTo, int a_iDestinationIndexBegin)
	{
		a_rVerticesToCopyTo[a_iDestinationIndexBegin] = a_rVerticesToCopyFrom[a_iIndex1];
		a_rVerticesToCopyTo[a_iDestinationIndexBegin + 1] = a_rVerticesToCopyFrom[a_iIndex2];
		a_rVerticesToCopyTo[a_iDestinationIndexBegin + 2] = a_rVerticesToCopyFrom[a_iIndex3];
		a_rVerticesToCopyTo[a_iDestinationIndexBegin + 3] = a_rVerticesToCopyFrom[a_iIndex4];

		return (a_iDestinationIndexBegin + 4);
	}

	public static int SetTriTopology(int a_iIndex1, int a_iIndex2, int a_iIndex3, int[] a_rTriangles, int a_iIndexBegin)
	{
		a_rTriangles[a_iIndexBegin]	 = a_iIndex1;
		a_rTriangles[a_iIndexBegin + 1]	 = a_iIndex2;
		a_rTriangles[a_iIndexBegin + 2]	 = a_iIndex3;

		return (a_iIndexBegin + 3);
	}

	/// <summary>
	/// With a_bInverseNormal the corner order is reversed to 4, 3, 2, 1. This flips the winding of
	/// both triangles, and so the side the face points to.
	/// </summary>
	public static int SetQuadTopology(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, int[] a_rTriangles, int a_iIndexBegin, bool a_bInverseNormal)
	{
		int iIndex1 = a_iIndex1;
		int iIndex2 = a_iIndex2;
		int iIndex3 = a_iIndex3;
		int iIndex4 = a_iIndex4;

		if (a_bInverseNormal)
		{
			iIndex1 = a_iIndex4;
			iIndex2 = a_iIndex3;
			iIndex3 = a_iIndex2;
			iIndex4 = a_iIndex1;
		}

		return SetQuadTopology(iIndex1, iIndex2, iIndex3, iIndex4, a_rTriangles, a_iIndexBegin);
	}

	/// <summary>
	/// Splits the quad along its 1-3 diagonal into triangles (1, 2, 3) and (1, 3, 4), six entries
	/// in all.
	/// </summary>
	public static int SetQuadTopology(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, int[] a_rTriangles, int a_iIndexBegin)
	{
		a_rTriangles[a_iIndexBegin]	 = a_iIndex1;
		a_rTriangles[a_iIndexBegin + 1]	 = a_iIndex2;
		a_rTriangles[a_iIndexBegin + 2]	 = a_iIndex3;
		a_rTriangles[a_iIndexBegin + 3]	 = a_iIndex1;
		a_rTriangles[a_iIndexBegin + 4]	 = a_iIndex3;
		a_rTriangles[a_iIndexBegin + 5]	 = a_iIndex4;

		return (a_iIndexBegin + 6);
	}

	public static void SetQuadUV(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, Vector2[] a_rUVs, float a_fSizeU = 1, float a_fSizeV = 1, float a_fOffsetU = 0, float a_fOffsetV = 0, bool a_bCentered = false)
	{
		// Corners 1 to 4 get (0, 0), (0, V), (U, V) and (U, 0), each plus the offset.
		Vector2 f2UV1, f2UV2, f2UV3, f2UV4;

		Vector2 f2Dec = new Vector2(a_fOffsetU, a_fOffsetV);
		f2UV1 = new Vector2( 0, 0) + f2Dec;
		f2UV2 = new Vector2( 0, 1 * a_fSizeV) + f2Dec;
		f2UV3 = new Vector2( 1 * a_fSizeU, 1 * a_fSizeV) + f2Dec; 
		f2UV4 = new Vector2( 1 * a_fSizeU, 0) + f2Dec;

		// Centring shifts by (0.5 - U/2, 0.5 - V/2), so a size of 2 by 1 spans U -0.5 to 1.5
		// around 0.5.
		if (a_bCentered)
		{
			Vector2 f2Center = Vector2.one * 0.5f;
			Vector2 f2HalfSize = new Vector2(a_fSizeU * 0.5f, a_fSizeV * 0.5f);
			Vector2 f2CenterOffset = f2Center - f2HalfSize;
			f2UV1 += f2CenterOffset;
			f2UV2 += f2CenterOffset;
			f2UV3 += f2CenterOffset;
			f2UV4 += f2CenterOffset;
		}

		a_rUVs[a_iIndex1] = f2UV1;
		a_rUVs[a_iIndex2] = f2UV2;
		a_rUVs[a_iIndex3] = f2UV3;
		a_rUVs[a_iIndex4] = f2UV4;
	}

	public static void SetQuadUV(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, Vector2[] a_rUVs, float a_fSizeU, float a_fSizeV, float a_fOffsetU, float a_fOffsetV, bool a_bCentered, bool a_bInvertU, bool a_bInvertV)
	{
		int iIndex1, iIndex2, iIndex3, iIndex4;

		// Inverting changes which vertex receives each corner. Both axes swap 1 with 3 and 2 with
		// 4; U alone swaps 1 with 4 and 2 with 3; V alone swaps 1 with 2 and 3 with 4.
		if (a_bInvertU && a_bInvertV) 
		{
			iIndex1 = a_iIndex3;
			iIndex2 = a_iIndex4;
			iIndex3 = a_iIndex1;
			iIndex4 = a_iIndex2;
		}
		else if (a_bInvertU)
		{
			iIndex1 = a_iIndex4;
			iIndex2 = a_iIndex3;
			iIndex3 = a_iIndex2;
			iIndex4 = a_iIndex1;
		}
		else if (a_bInvertV)
		{
			iIndex1 = a_iIndex2;
			iIndex2 = a_iIndex1;
			iIndex3 = a_iIndex4;
			iIndex4 = a_iIndex3;
		}
		else
		{
			iIndex1 = a_iIndex1;
			iIndex2 = a_iIndex2;
			iIndex3 = a_iIndex3;
			iIndex4 = a_iIndex4;
		}

		SetQuadUV(iIndex1, iIndex2, iIndex3, iIndex4, a_rUVs, a_fSizeU, a_fSizeV, a_fOffsetU, a_fOffsetV, a_bCentered);
	}

	public static void SetQuadUVWidthTiled(int a_iIndex1, int a_iIndex2, int a_iIndex3, int a_iIndex4, Vector2[] a_rUVs, Vector3[] a_rVertices, float a_fTileUWorldWidthSize, float a_fSizeV, E3DSpaceAxis a_eWidthAxis, float a_fOffsetUInPercent, float a_fOffsetV, bool a_bInvertU = false, bool a_bInvertV = false, bool a_bCentered = false)
	{
		// The U size is how many tile widths fit along the chosen axis of the quad's bounding box:
		// 3 units with a 1.5 tile width give U 0 to 2. A flat extent leaves the size at 0.
		Bounds rQuadAABB = gkAABBUtility.ComputeAABB(a_rVertices, new int [] { a_iIndex1, a_iIndex2, a_iIndex3, a_iIndex4 });

		float fWidthAxisSize = gk3DSpaceUtility.GetAxisValue(rQuadAABB.size, a_eWidthAxis);
		float fSizeU = 0;
		if (fWidthAxisSize != 0)
		{
			fSizeU = fWidthAxisSize / a_fTileUWorldWidthSize;
		}
		// The offset is a fraction of this quad's own U size, so a value of 1 starts it where a
		// neighbouring quad of equal width ends.
		float fOffsetU = fSizeU * a_fOffsetUInPercent;

		SetQuadUV(a_iIndex1, a_iIndex2, a_iIndex3, a_iIndex4, a_rUVs, fSizeU, a_fSizeV, fOffsetU, a_fOffsetV, a_bCentered, a_bInvertU, a_bInvertV);
	}

	/// <summary>
	/// Midpoint of the two indexed vertices.
	/// </summary>
	public static Vector3 ComputeEdgeMiddle(int a_iIndex1, int a_iIndex2, Vector3[] a_rVertices)
	{
		return Lerp(a_iIndex1, a_iIndex2, a_rVertices, 0.5f);
	}

	public static Vector3 Lerp(int a_iIndexFrom, int a_iIndexTo, Vector3[] a_rVertices, float a_fLerpPercent)
	{
		Vector3 f3From = a_rVertices[a_iIndexFrom];
		Vector3 f3To = a_rVertices[a_iIndexTo];

		return Vector3.Lerp(f3From, f3To, a_fLerpPercent);
	}

}
