using UnityEngine;

// Steps the accessory's horizontal position by a third of a wall panel
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_ThirdOfAPanel")]
public class DraggingConstraint_ThirdOfAPanel : DraggingConstraint
{
	private AccessoryDimension m_oPositionDimension;

	#region Accessors
	// The dimension of the position in the placement referential: any value from zero, by thirds of a panel
	public AccessoryDimension PositionDimension
	{
		get
		{
			if (m_oPositionDimension == null)
			{
				m_oPositionDimension = new AccessoryDimension();
				m_oPositionDimension.dimensionType = EAccessoryDimensionType.Range;
				m_oPositionDimension.rangeMin = 0.0f;
				m_oPositionDimension.RangeMax = float.MaxValue;
			}

			// The panel width follows the building
			m_oPositionDimension.step = BuildingShapeAndDimensions.Instance.WallPanelWidth / 3.0f;

			return m_oPositionDimension;
		}
	}
	#endregion

	#region Updates
	// After the mover has dragged the accessory: its position snaps on the steps
	private void LateUpdate()
	{
		if (IsDragging && draggingController.surfaceDraggingInfos.IsOnSurface)
		{
			AccessoryPlacementReferential rPlacementReferential = Accessory.accessorySelectionParameters.placementReferential;

			// A bay referential needs the bay under the accessory
			if (rPlacementReferential.placementReferentialType == EPlacementReferentialType.Surface || rPlacementReferential.BayIndex >= 0)
			{
				Vector3 f3Placement = rPlacementReferential.GetPlacementInReferentialSpace();
				f3Placement.x = PositionDimension.Constrain(f3Placement.x);
				rPlacementReferential.SetPlacementInReferentialSpace(f3Placement);
			}
		}
	}
	#endregion
}
