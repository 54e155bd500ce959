using UnityEngine;

/*
 * BuildingGroupedVertexMesh
 *
 *		Base of the building meshes made from a source mesh whose vertex groups follow the
 * building's shape and dimensions. The subclass splits the vertices and places the groups.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingGroupedVertexMesh")]
[ExecuteInEditMode]
public abstract class BuildingGroupedVertexMesh : BuildingShapeAndDimensionsAttribute
{
	// The art mesh, whose vertices lie around the group origins
	public Mesh sourceMesh;

	[SerializeField]
	[HideInInspector]
	private GroupedVertexMesh m_oGroupedVertexMesh;

	#region Override

	protected override void OnInitialize()
	{
		m_oGroupedVertexMesh = new GroupedVertexMesh(sourceMesh, ChooseVertexGroupIndex, GetVertexGroupOrigin);
	}

	protected override void OnUpdate()
	{
		BuildingMeshUtility.EnsureMeshFilterHasTheBuildingMesh(gameObject, m_oGroupedVertexMesh.Mesh);
	}

	protected override void OnShapeOrDimensionChange()
	{
		UpdateGroupedVertexMeshShapeAndDimension(m_oGroupedVertexMesh, ShapeAndDimensions);
	}

	#endregion Override

	// Group of a source vertex
	protected abstract int ChooseVertexGroupIndex(Vector3 a_f3Vertex);

	// Origin of a group in the source mesh
	protected abstract Vector3 GetVertexGroupOrigin(int a_iVertexGroupIndex);

	// Places the groups from the building's shape and dimensions
	protected abstract void UpdateGroupedVertexMeshShapeAndDimension(GroupedVertexMesh a_rGroupedVertexMesh, BuildingShapeAndDimensions a_rShapeAndDimension);

	/*
	 * Moves a group's origin to the given position, keeping its vertices' offsets.
	 */
	protected void TransformVertexGroup(GroupedVertexMesh a_rGroupedVertexMesh, int a_iVertexGroupIndex, float a_fX, float a_fY, float a_fZ)
	{
		a_rGroupedVertexMesh.TransformVertexGroup(a_iVertexGroupIndex, new Vector3(a_fX, a_fY, a_fZ), Quaternion.identity, Vector3.one);
	}
}
