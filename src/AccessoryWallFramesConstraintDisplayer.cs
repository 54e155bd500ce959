/*
 * Shows frame guides on the edited surface while an accessory is placed. It displays the wall
 * frames through the filter, adds a horizontal line at the accessory's y when it is snapped on a
 * girt center, and adds a vertical line at its x when it is snapped on a stud or surface-stud
 * center. Dimension arrows are shown only while the accessory is on the surface, and nothing is
 * drawn when no surface is edited.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryWallFramesConstraintDisplayer")]
public class AccessoryWallFramesConstraintDisplayer : MonoBehaviour
{
	public AccessorySelectionParameters				selectionParameters = null;
	public WallFrameDisplayFilter 					wallFramesDisplayFilter;
	
	
	public void DisplayWallFrames()
	{
		var accessory = selectionParameters.Accessory;
		var draggingController = accessory.draggingController;

		var surface = ModeManager.Instance.EditedSurface;
		if (surface != null)
		{
			var wallFramesRenderer = WallFramesRenderer.Instance;
			wallFramesRenderer.Display(surface, wallFramesDisplayFilter);
			
			// The accessory's local coordinates give where the guide lines are drawn.
			var position = accessory.transform.localPosition;
			
			var girtDraggingInfos = draggingController.girtDraggingInfos;
			if (girtDraggingInfos != null && girtDraggingInfos.SnappedOnCenter)
				wallFramesRenderer.DisplayHorizontal(surface, position.y);
				
			// Stud and surface-stud snapping both draw the same vertical line, so with both
			// snapped it is requested twice.
			var studDraggingInfos = draggingController.studDraggingInfos;
			if (studDraggingInfos != null && studDraggingInfos.SnappedOnCenter)
				wallFramesRenderer.DisplayVertical(surface, position.x);
				
			var surfaceStudsDraggingInfos = draggingController.surfaceStudsDraggingInfos;
			if (surfaceStudsDraggingInfos != null && surfaceStudsDraggingInfos.SnappedOnCenter)
				wallFramesRenderer.DisplayVertical(surface, position.x);
			
			if (draggingController.surfaceDraggingInfos.IsOnSurface)
				AccessoriesDimensionsArrows.Instance.DisplayArrows(accessory);
		}
	}
}
