/*
 * Converts an accessory's position between the local space of its surface and a referential space,
 * and fires onPlacementChange when a set moves it. The referential origin is either the bay the
 * accessory is dragged over or the surface origin. Referential coordinates are also offset by half
 * the accessory size (its Extent). The bay comes from the accessory's dragging controller, which
 * prefers the multi-bay infos over the single-bay infos. When called for saving, ridge pole
 * accessories on another surface are mirrored along the building length and get a reversed bay
 * index, so the save is expressed on RidgePoleSaveSurface. Apart from that mirroring, the setter
 * and getter undo each other for the same bay and size.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryPlacementReferential")]
public class AccessoryPlacementReferential : MonoBehaviour
{
	/// <summary>
	/// Raised by SetPlacementInReferentialSpace, and only when the accessory's local position
	/// actually changes.
	/// </summary>
	public Action onPlacementChange;
	
	public AccessorySelectionParameters selectionParameters = null;
	/// <summary>
	/// Bay measures positions from the bay's local position. Surface keeps the origin at zero, so
	/// referential space is surface space minus the half-size offset.
	/// </summary>
	public EPlacementReferentialType placementReferentialType = EPlacementReferentialType.Bay;
	
	public bool canBePlacedHorizontally = true;
	public bool canBePlacedVertically = true;
	
	
	
	// ------
    // Getter
    // ------
    
    public int BayIndex
    {
    	get { return GetBayIndex(); }
    }
    
    /// <summary>
    /// Returns -1 when no bay is found. With a_bForSave, a ridge pole accessory on another surface
    /// yields the mirrored bay on the save surface.
    /// </summary>
    public int GetBayIndex(bool a_bForSave = false)
    {
    	int index = -1;
    	BuildingSurfaceBay bay = GetBay(a_bForSave);
    	if (bay != null)
    		index = bay.BayIndex;
        return index;
    }
    
    /// <summary>
    /// Only the Bay referential has a non-zero origin. A bay passed in is used as is; otherwise it
    /// is looked up from the dragging infos; with no bay found, the origin stays at zero.
    /// </summary>
    public Vector3 GetPlacementReferentialOriginInSurfaceSpace(BuildingSurfaceBay a_rBay = null, bool a_bForSave = false)
    {
        var origin = Vector3.zero;
        if (placementReferentialType == EPlacementReferentialType.Bay)
        {
        	if (a_rBay == null)
        		a_rBay = GetBay(a_bForSave);
        	if (a_rBay != null)
            	origin = a_rBay.transform.localPosition;
        }
        return origin;
    }
    
    /// <summary>
    /// For Bay this is the bay polygon's size (zero with no bay found), and for Surface the size of the surface currently
    /// tracked by the dragging controller. Any other type gives zero.
    /// </summary>
    public Vector2 GetPlacementReferentialSize()
    {
    	Vector2 size = Vector2.zero;
    	switch (placementReferentialType)
    	{
    		case EPlacementReferentialType.Bay:
    			var bay = GetBay();
    			if (bay != null)
    				size = bay.Polygon.ComputeLocalSize();
    		break;
    		
    		case EPlacementReferentialType.Surface:
    			var draggingController = selectionParameters.Accessory.draggingController;
    			size = draggingController.surfaceDraggingInfos.Surface.Polygon.ComputeLocalSize();
    		break;
    	}
    	return size;
    }
    
    
    
    // ------
    // Setter
    // ------
    
    public void SetPlacementInReferentialSpace(Vector3 a_f3PositionInReferentialSpace, BuildingSurfaceBay a_rBay = null)
    {
        // No save mirroring here, so restoring places the accessory relative to exactly the bay it
        // is given.
        var referentialOriginInSurfaceSpace = GetPlacementReferentialOriginInSurfaceSpace(a_rBay);
        
        var halfSize = (Vector3)selectionParameters.Accessory.size.Extent;
        // E.g. bay origin (2,0,0), referential position (0.5,0.5,0) and size 1 x 3 (Extent
        // 0.5,1.5) give a surface position of (3,2,0).
        var placementInSurfaceSpace = referentialOriginInSurfaceSpace + a_f3PositionInReferentialSpace + halfSize;

        // Comparing first keeps onPlacementChange silent when nothing moves.
        if (selectionParameters.Accessory.transform.localPosition != placementInSurfaceSpace)
        {
            selectionParameters.Accessory.transform.localPosition = placementInSurfaceSpace;
            if (onPlacementChange != null)
                onPlacementChange();
        }
    }

    // -----
    // Other
    // -----
    
    public Vector3 GetPlacementInReferentialSpace(bool a_bForSave = false)
    {
        var referentialOriginInSurfaceSpace = GetPlacementReferentialOriginInSurfaceSpace(null, a_bForSave);
        
        var accessory = selectionParameters.Accessory;
        var placementInSurfaceSpace = accessory.transform.localPosition;
        // Mirrors x so that, together with the reversed bay index in GetBay, both sides save in
        // one frame. E.g. length 10 and x 3 become x 7.
        if (a_bForSave && accessory.IsARidgePoleAccessory && accessory.transform.parent.GetComponent<SurfaceAccessories>().Surface.surface != AccessoryLayer.RidgePoleSaveSurface)
    	{
    		placementInSurfaceSpace.x = BuildingShapeAndDimensions.Instance.Length - placementInSurfaceSpace.x;
    	}

        // Reverse of the setter: surface position (3,2,0), origin (2,0,0) and Extent (0.5,1.5)
        // give (0.5,0.5,0).
        return placementInSurfaceSpace - referentialOriginInSurfaceSpace - (Vector3)selectionParameters.Accessory.size.Extent;
    }
    
    private BuildingSurfaceBay GetBay(bool a_bForSave = false)
    {
    	BuildingSurfaceBay bay = null;
    	
    	var draggingController = selectionParameters.Accessory.draggingController;
        // The first of the multi-bay infos' bays is the referential whenever those infos exist.
        if (draggingController.baysDraggingInfos != null)
        {
        	bay = draggingController.baysDraggingInfos.Bays[0];
        }
        else
        {
        	if (draggingController.bayDraggingInfos != null)
	        	bay = draggingController.bayDraggingInfos.Bay;
	        else
	        	bay = null;
        }
    	
        if (bay != null) // may be null if in dragging mode for example
        {
	    	var accessory = selectionParameters.Accessory;
	    	// The bay order is reversed on the save surface. E.g. with 5 bays, bay 1 maps to bay 3
	    	// of RidgePoleSaveSurface.
	    	if (a_bForSave && accessory.IsARidgePoleAccessory && bay.Surface.surface != AccessoryLayer.RidgePoleSaveSurface)
	    	{
	    		// compute the fake bay to save
	    		var bayIndex = bay.Surface.Bays.NumberOfBays - 1 - bay.BayIndex;
	    		bay = BuildingSurfaces.Instance.GetSurface(AccessoryLayer.RidgePoleSaveSurface).Bays.GetBay(bayIndex);
	    	}
        }
        
        return bay;
    }
}
