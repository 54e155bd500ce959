/*
 * Holds the references used while an accessory is selected. When plugged, it registers itself on
 * the accessory so other code reaches these references through
 * accessory.accessorySelectionParameters.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessorySelectionParameters")]
public class AccessorySelectionParameters : AccessoryPlugin
{
	public HandleDraggingController 						handleDraggingControllerPrefab = null;
	public AccessoryWallFramesConstraintDisplayer 			wallFramesDisplayer = null;
	public AccessoryPlacementReferential 					placementReferential = null;
	
	
	protected override void OnPlug()
	{
		Accessory.accessorySelectionParameters = this;
	}
}
