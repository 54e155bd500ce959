using UnityEngine;

// Attaches the accessory's bottom on the lower girt of its inter-girts area, or its top under the upper girt
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/DraggingConstraint_AttachOnGirt")]
public class DraggingConstraint_AttachOnGirt : DraggingConstraint
{
	public EGirtAttachment girtAttachment = EGirtAttachment.Bottom;

	// Not while it is selected and placeable vertically: its handles and controls place it then
	public void UpdateGirtAttachement()
	{
		InterGirtsArea rInterGirtsArea = draggingController.interGirtsAreaDraggingInfos.InterGirtsArea;
		bool bPlacedByHand = !IsDragging && AccessorySelectionManager.Instance.IsSelected(Accessory) && Accessory.accessorySelectionParameters.placementReferential.canBePlacedVertically;
		if (rInterGirtsArea != null && !bPlacedByHand)
		{
			BuildingSurfaceBay rBay = rInterGirtsArea.Bay;
			BuildingSurface rSurface = rBay.Surface;

			// Girts are given in the bay's space
			float fBayOffset = rBay.transform.localPosition.y;
			float fHalfHeight = Accessory.size.Height * 0.5f;
			Vector3 f3Position = GetPositionInSurfaceSpace(rSurface);

			switch (girtAttachment)
			{
				case EGirtAttachment.Bottom:
					f3Position.y = fBayOffset + rInterGirtsArea.BottomGirt.Max + fHalfHeight;
					break;

				case EGirtAttachment.Top:
					f3Position.y = fBayOffset + rInterGirtsArea.TopGirt.Min - fHalfHeight;
					break;
			}

			SetPositionInSurfaceSpace(rSurface, f3Position);
		}
	}
}
