/*
 * Shrinks this object's local scale whenever the shape or dimensions change, so that an interior
 * fits inside the building's panels.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingInteriorMeshScale")]
[ExecuteInEditMode]
public class BuildingInteriorMeshScale : BuildingShapeAndDimensionsAttribute
{
	#region Override

	protected override void OnShapeOrDimensionChange()
	{
		AdapatInteriorScale();
	}

	#endregion Override

	private void AdapatInteriorScale()
	{
		transform.localScale = ComputeInteriorScale(ShapeAndDimensions.PanelThickness, ShapeAndDimensions.BaseSize, ShapeAndDimensions.RoofAngleRad);
	}

	private Vector3 ComputeInteriorScale(float a_fPanelThickness, Vector3 a_f3BaseSize, float a_fRoofAngleRad)
	{
		Vector3 f3Scale = Vector3.one;
		if (a_f3BaseSize.x != 0)
		{
			// Removes one panel thickness per side in proportion to the base: thickness 0.1 on
			// width 4 gives 1 - 0.05 = 0.95, and the height reuses that factor. A zero size leaves
			// the axis at 1.
			f3Scale.x -= (2 * (a_fPanelThickness / a_f3BaseSize.x));
		}
		f3Scale.y = f3Scale.x;
		if (a_f3BaseSize.z != 0)
		{
			f3Scale.z -= (2 * (a_fPanelThickness / a_f3BaseSize.z));
		}
		return f3Scale;
	}

}
