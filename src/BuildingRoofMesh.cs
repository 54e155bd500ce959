/*
 * Roof panel that fills two quads from structural vertices 4 to 9 and tiles their texture along Z,
 * with a tile one third of the roof panel width.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingRoofMesh")]
[ExecuteInEditMode]
public class BuildingRoofMesh : BuildingPanelMesh
{

	#region Om

	protected override EPanelGenre GetPanelGenre()
	{
		return EPanelGenre.Roof;
	}

	#endregion Om

	#region Override

	protected override float GetPanelWidth()
	{
		return ShapeAndDimensions.RoofPanelWidth / 3.0f;
	}

	protected override void UpdateVertices()
	{
		int iInsertionVertexIndex = 0;

		iInsertionVertexIndex = CopyQuadVertices(5, 9, 8, 4, iInsertionVertexIndex); // LEFT
		iInsertionVertexIndex = CopyQuadVertices(7, 8, 9, 6, iInsertionVertexIndex); // RIGHT
	}

	protected override void UpdateMeshUVs()
	{
		int iInsertionUVIndex = 0;

		bool bHeightInvert = false;
		int iPortionCount = 1;

		// A single pitch maps the left quad to the upper half of V, flipped, and the right quad to
		// the lower half. A double pitch, or any other roof type, gives both quads the full V
		// range.
		switch (ShapeAndDimensions.RoofType)
		{
			case ERoofType.SinglePitch:
				bHeightInvert = true;
				iPortionCount = 2;
				break;

			case ERoofType.DoublePitch:
				bHeightInvert = false;
				iPortionCount = 1;
				break;
		}

		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.Z, false, true, bHeightInvert, iPortionCount, 1); //LEFT
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.Z, false, false, false, iPortionCount); //RIGHT
	}

	#endregion Override

}
