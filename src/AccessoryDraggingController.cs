/*
 * Groups the dragging infos, modifiers and constraints configured for an accessory and refreshes
 * them together. A null field means that behaviour is absent. Once plugged, it registers itself on
 * the accessory, wires the mover to the accessory's drag handle and transform, and gives the
 * surface infos the accessory's polygon shape. UpdateAllDraggingInfosAndModifiers updates every
 * info before the forbidden zones and constraints, and restoration calls it after placing an
 * accessory.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/AccessoryDraggingController")]
public class AccessoryDraggingController : AccessoryPlugin
{
	public gkDraggingMover draggingMover = null;
	
	/// <summary>
	/// Read without a null check by the placement referential, the wall-frame displayer and
	/// restoration, so accessories using those paths need it assigned.
	/// </summary>
	public SurfaceDraggingInfos								surfaceDraggingInfos		= null;
	public BayDraggingInfos									bayDraggingInfos			= null;
    /// <summary>
    /// When both bay infos are set, the placement referential takes its bay from these multi-bay
    /// infos.
    /// </summary>
    public BaysDraggingInfos                                baysDraggingInfos           = null;
	public InterGirtsAreaDraggingInfos						interGirtsAreaDraggingInfos	= null;
	public InterGirtsAreasDraggingInfos						interGirtsAreasDraggingInfos= null;
	public DraggingModifier_AddInterGirtsAreaForbiddenZone	addInterGirtsAreaForbiddenZone= null;
	public DraggingModifier_AddInterGirtsAreasForbiddenZones addInterGirtsAreasForbiddenZone = null;
	public DraggingConstraint_AttachOnGirt               	attachOnGirt                = null;
	public GirtDraggingInfos								girtDraggingInfos			= null;
	public StudDraggingInfos								studDraggingInfos			= null;
	public SurfaceStudsDraggingInfos						surfaceStudsDraggingInfos	= null;
	public DraggingValidityInfos draggingValidityInfos;
	
	public DraggingConstraint_SnapAndParentOnRidgePole   	snapOnRidgePole            	= null;
	public DraggingConstraint_SnapBottomOnStandardGirt   	snapBottomOnStandardGirt   	= null;
    public DraggingConstraint_SurfacePanel snapOnSurfacePanel = null;
    public DraggingConstraint_KeepOnePanelFromSide keepOnePanelFromSide = null;
    public DraggingConstraint_ThirdOfAPanel thirdOfAPanelPosition = null;
   
	/// <summary>
	/// Infos are refreshed in a fixed order, then the forbidden zones, girt attachment and snap
	/// constraints. Only the constraints listed here are updated.
	/// </summary>
	public void UpdateAllDraggingInfosAndModifiers()
	{
		UpdateDraggingInfos(bayDraggingInfos);
		UpdateDraggingInfos(baysDraggingInfos);
		UpdateDraggingInfos(interGirtsAreaDraggingInfos);
		UpdateDraggingInfos(interGirtsAreasDraggingInfos);
		UpdateDraggingInfos(girtDraggingInfos);
		UpdateDraggingInfos(studDraggingInfos);
		UpdateDraggingInfos(surfaceStudsDraggingInfos);
		
		if (addInterGirtsAreaForbiddenZone != null)
			addInterGirtsAreaForbiddenZone.UpdateForbiddenZone();
	
		if (addInterGirtsAreasForbiddenZone != null)
			addInterGirtsAreasForbiddenZone.UpdateForbiddenZone();
			
		if (attachOnGirt != null)
			attachOnGirt.UpdateGirtAttachement();
			
		if (snapOnRidgePole != null)
			snapOnRidgePole.UpdateConstraint();
			
		if (snapBottomOnStandardGirt != null)
			snapBottomOnStandardGirt.UpdateConstraint();
        if (snapOnSurfacePanel != null)
			snapOnSurfacePanel.UpdateConstraint();
	}
	
	/// <summary>
	/// Runs from Plug, after Accessory has been assigned.
	/// </summary>
	protected override void OnPlug()
	{
		{
			var accessory = Accessory;
			
			accessory.draggingController = this;
			
			draggingMover.draggingHandle = accessory.draggableObject.draggingHandle;
			draggingMover.transformToDrag = accessory.transform;
		}
		
		// Surface infos are optional here, unlike the mover, which must be set.
		if (surfaceDraggingInfos != null)
			surfaceDraggingInfos.polygonShape = Accessory.polygonShape;
	}
	
	/// <summary>
	/// Skips absent infos.
	/// </summary>
	private void UpdateDraggingInfos(DraggingInfos a_rDraggingInfos)
	{
		if (a_rDraggingInfos != null)
			a_rDraggingInfos.UpdateInfos();
	}
}
