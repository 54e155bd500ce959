using System.Collections.Generic;

// What the wall frame guides of an accessory show: girts, studs, and the arrows of its free dimensions
[System.Serializable]
public class WallFrameDisplayFilter
{
	public EGirtDisplayMode girtDisplayMode = EGirtDisplayMode.Standard;
	public EStudDisplayMode studDisplayMode = EStudDisplayMode.Standard;

	// The size handles the accessory does not show: their dimensions get no arrow
	public List<ESelectionHandleType> hiddenHandles = new List<ESelectionHandleType>();

	// A size arrow while one of its handles shows, a position arrow if the accessory moves that way
	public bool MustDisplayArrow(EArrowDimensionType a_eArrowDimensionType, Accessory a_rAccessory)
	{
		AccessoryPlacementReferential rPlacementReferential = a_rAccessory.accessorySelectionParameters.placementReferential;
		switch (a_eArrowDimensionType)
		{
			case EArrowDimensionType.Width:
				return hiddenHandles.Contains(ESelectionHandleType.Left) == false || hiddenHandles.Contains(ESelectionHandleType.Right) == false;
			case EArrowDimensionType.Height:
				return hiddenHandles.Contains(ESelectionHandleType.Bottom) == false || hiddenHandles.Contains(ESelectionHandleType.Top) == false;
			case EArrowDimensionType.PositionX:
				return rPlacementReferential.canBePlacedHorizontally;
			case EArrowDimensionType.PositionY:
				return rPlacementReferential.canBePlacedVertically;
		}
		return false;
	}
}
