/*
 * Sorts each vertex of a flat quad mesh into one of four corner groups by the sign of its x and z,
 * and moves each group to a corner of a width-by-length rectangle. The base class calls
 * ChooseVertexGroupIndex and GetVertexGroupOrigin for vertices, and on a shape change
 * UpdateGroupedVertexMeshShapeAndDimension sets all four group targets before applying them
 * together.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingHorizontalQuadGroupedVertexMesh")]
[ExecuteInEditMode]
public class BuildingHorizontalQuadGroupedVertexMesh : BuildingGroupedVertexMesh
{
	/// <summary>
	/// Count is not a group; it sizes the origin table, so the groups must stay in the same order
	/// as that table.
	/// </summary>
	public enum EVertexGroup
	{
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		Count
	}

	/// <summary>
	/// Unit-square corners at y 0, one per quadrant that ChooseVertexGroup assigns.
	/// </summary>
	private static Vector3[] mc_oVertexGroupOrigins = new Vector3[(int)EVertexGroup.Count]{
		new Vector3(-0.5f, 0, 0.5f),
		new Vector3( 0.5f, 0, 0.5f),
		new Vector3(-0.5f, 0, -0.5f),
		new Vector3( 0.5f, 0, -0.5f)
	};

	#region BuildingGroupedVertexMesh impl

	protected override int ChooseVertexGroupIndex(Vector3 a_f3Vertex)
	{
		return (int)ChooseVertexGroup(a_f3Vertex);
	}

	protected override Vector3 GetVertexGroupOrigin(int a_iVertexGroupIndex)
	{
		return mc_oVertexGroupOrigins[a_iVertexGroupIndex];
	}

	#endregion BuildingGroupedVertexMesh impl

	private EVertexGroup ChooseVertexGroup(Vector3 a_f3Vertex)
	{
		EVertexGroup eVertexGroup = EVertexGroup.BottomLeft;
		// Zero counts as right or top, so a vertex at (0, 0, 0) goes to TopRight; a NaN coordinate
		// fails all four tests and keeps BottomLeft.
		if (a_f3Vertex.x < 0 && a_f3Vertex.z >= 0)
		{
			eVertexGroup = EVertexGroup.TopLeft;
		}
		else if (a_f3Vertex.x >= 0 && a_f3Vertex.z >= 0)
		{
			eVertexGroup = EVertexGroup.TopRight;
		}
		else if (a_f3Vertex.x < 0 && a_f3Vertex.z < 0)
		{
			eVertexGroup = EVertexGroup.BottomLeft;
		}
		else if (a_f3Vertex.x >= 0 && a_f3Vertex.z < 0)
		{
			eVertexGroup = EVertexGroup.BottomRight;
		}

		return eVertexGroup;
	}

	protected override void UpdateGroupedVertexMeshShapeAndDimension(GroupedVertexMesh a_rGroupedVertexMesh, BuildingShapeAndDimensions a_rShapeAndDimension)
	{
		UpdateShapeAndDimensions(a_rGroupedVertexMesh, a_rShapeAndDimension.Width, a_rShapeAndDimension.Length);
	}

	private void UpdateShapeAndDimensions(GroupedVertexMesh a_rGroupedVertexMesh, float a_fWidth, float a_fLength)
	{
		// Halving centres the rectangle on the origin: width 4 and length 6 send TopRight to (2,
		// 0, 3) and BottomLeft to (-2, 0, -3).
		float fWidth = a_fWidth * 0.5f;
		float fLength = a_fLength * 0.5f;

		TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.BottomLeft, -fWidth, 0, -fLength);
		TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.TopLeft, -fWidth, 0, fLength);
		TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.BottomRight, fWidth, 0, -fLength);
		TransformVertexGroup(a_rGroupedVertexMesh, (int)EVertexGroup.TopRight, fWidth, 0, fLength);

		a_rGroupedVertexMesh.ApplyVertexGroupsTransformations();
	}
}
