/*
 * Wall panel that builds six quads from structural vertices 0 to 11, including the two edge
 * midpoints, and tiles each quad along X or Z. Before the quads are copied, it can raise the top
 * to the parapet height. For a parapet interior, it also moves the bottom to the building height
 * and pulls every vertex inward by the wall thickness.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingWallMesh")]
[ExecuteInEditMode]
public class BuildingWallMesh : BuildingPanelMesh
{

	public bool parapetInterior = false;

	private float WallThickness
	{
		get
		{
			return ShapeAndDimensions.WallThickness;
		}
	}

	#region Override

	protected override EPanelGenre GetPanelGenre()
	{
		return EPanelGenre.Wall;
	}

	protected override float GetPanelWidth()
	{
		if (parapetInterior)
		{
			return ShapeAndDimensions.RoofPanelWidth / 3.0f;
		}
		return ShapeAndDimensions.WallPanelWidth;
	}

	protected override void PostProcessStructuralVertices(Vector3[] a_oStructuralVertices)
	{
		if (ShapeAndDimensions.Parapet)
		{
			// The tops are raised for the outer face or for the parapet interior; a plain interior
			// face keeps its original top.
			if (! interior || parapetInterior)
			{
				float fParapetHeight = ShapeAndDimensions.ParapetHeightFromBuildingBottom;
				a_oStructuralVertices[4].y = fParapetHeight;
				a_oStructuralVertices[5].y = fParapetHeight;
				a_oStructuralVertices[6].y = fParapetHeight;
				a_oStructuralVertices[7].y = fParapetHeight;
				a_oStructuralVertices[8].y = fParapetHeight;
				a_oStructuralVertices[9].y = fParapetHeight;
			}
		}

		if (parapetInterior)
		{
			float fHeight = ShapeAndDimensions.Height;
			a_oStructuralVertices[0].y = fHeight;
			a_oStructuralVertices[1].y = fHeight;
			a_oStructuralVertices[2].y = fHeight;
			a_oStructuralVertices[3].y = fHeight;
			a_oStructuralVertices[10].y = fHeight;
			a_oStructuralVertices[11].y = fHeight;

			for (int i=0 ; i<a_oStructuralVertices.Length ; ++i)
			{
				Vector3 f3Vertex = a_oStructuralVertices[i];
				// Each vertex moves WallThickness toward the origin on x and z separately: (2, 3,
				// -1.5) with thickness 0.2 becomes (1.8, 3, -1.3). Mathf.Sign(0) is 1, so a zero
				// coordinate moves by +WallThickness.
				Vector3 f3OffsetDir = -f3Vertex;
				f3OffsetDir.x = Mathf.Sign(f3OffsetDir.x);
				f3OffsetDir.y = 0;
				f3OffsetDir.z = Mathf.Sign(f3OffsetDir.z);
				a_oStructuralVertices[i] = f3Vertex + f3OffsetDir * WallThickness;
			}
		}
	}

	protected override void UpdateVertices()
	{
		int iInsertionVertexIndex = 0;

		iInsertionVertexIndex = CopyQuadVertices(0, 4, 8, 10, iInsertionVertexIndex); //FRONT LEFT BOT
		iInsertionVertexIndex = CopyQuadVertices(10, 8, 7, 3, iInsertionVertexIndex); //FRONT LEFT TOP
		iInsertionVertexIndex = CopyQuadVertices(1, 5, 4, 0, iInsertionVertexIndex); //RIGHT FRONT BOT
		iInsertionVertexIndex = CopyQuadVertices(2, 6, 9, 11, iInsertionVertexIndex); //BACK RIGHT TOP
		iInsertionVertexIndex = CopyQuadVertices(11, 9, 5, 1, iInsertionVertexIndex); //RIGHT FRONT TOP
		iInsertionVertexIndex = CopyQuadVertices(3, 7, 6, 2, iInsertionVertexIndex); //BACK LEFT BOT
	}

	protected override void UpdateMeshUVs()
	{
		int iInsertionUVIndex = 0;

		// The second quad of each pair is offset so that its U continues from the first.
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.X);
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.X, true);
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.Z);
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.X);
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.X, true);
		iInsertionUVIndex = UpdateQuadUV(iInsertionUVIndex, E3DSpaceAxis.Z);
	}

	#endregion Override

}
