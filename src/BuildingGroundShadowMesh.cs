/*
 * A horizontal quad grouped-vertex mesh with its own component menu entry.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingGroundShadowMesh")]
public class BuildingGroundShadowMesh : BuildingHorizontalQuadGroupedVertexMesh 
{
}
