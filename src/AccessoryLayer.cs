/*
 * Singleton that carries accessories across mode changes. Leaving the surface-modding categories
 * saves every accessory as an AccessorySave record and removes it from the building. Entering them
 * again rebuilds each accessory from its record. Refresh saves, clears and restores in one go
 * while surface modding is active, and UpdateSaveState only rebuilds the list. Ridge pole
 * accessories are saved only from RidgePoleSaveSurface, and a restored accessory that no longer
 * fits its surface is destroyed.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/Factory/AccessoryLayer")]
public class AccessoryLayer : MonoBehaviour
{
    static AccessoryLayer ms_oInstance = null;


    /// <summary>
    /// The setter copies into the existing list instead of keeping the caller's list.
    /// </summary>
    private List<AccessorySave> m_oAccessorySaves = new List<AccessorySave>();
    /// <summary>
    /// Gets or sets the saves.
    /// </summary>
    /// <value>The saves.</value>
    public List<AccessorySave> AccessorySaves
    {
        get
        {
            return m_oAccessorySaves;
        }
        set
        {
            m_oAccessorySaves.Clear();
            m_oAccessorySaves.AddRange(value);
        }
    }
    
    /// <summary>
    /// The one surface that ridge pole placements are saved against. The placement referential
    /// mirrors ridge pole positions and bays from other surfaces into it.
    /// </summary>
    public static ESurface RidgePoleSaveSurface
    {
        get
        {
        	// now the save works on roof left/right
            return ESurface.RoofRight;
        }
    }

    /// <summary>
    /// Outside the surface-modding categories the last saved list is left untouched.
    /// </summary>
    public void UpdateSaveState()
    {
        if (ModeManager.Instance.ModeCategory >= EModeCategory.SurfaceModding)
            _Save();
    }

    public static AccessoryLayer Instance
    {
        get
        {
            return ms_oInstance;
        }
    }

    /// <summary>
    /// Refresh the AccessoryLayer. 
    /// </summary>
    public void Refresh()
    {
        // Saving must come first, because _Clear removes the accessories the list is built from.
        if (ModeManager.Instance.ModeCategory >= EModeCategory.SurfaceModding)
        {
            _Save();
            _Clear();
            _Restore();
        }
    }

    /// <summary>
    /// A second instance destroys its own GameObject and returns before subscribing, so only the
    /// first instance listens to mode changes.
    /// </summary>
    void Awake()
    {
        if (ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            Debug.LogWarning("A singleton can only be instantiated once!");
            GameObject.Destroy(gameObject);
            return;
        }
        ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
    }

    void OnDestroy()
    {
        ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
    }

    void OnLaunchModeCategory(EModeCategory a_eCategory, EModeCategory p_ePreviousCategory)
    {
        // Only crossings of the SurfaceModding boundary act. Leaving it saves then clears,
        // entering it restores, and moves within one side do nothing.
        if (a_eCategory < EModeCategory.SurfaceModding && p_ePreviousCategory >= EModeCategory.SurfaceModding)
        {
            _Save();
            _Clear();
        }
        else if (a_eCategory >= EModeCategory.SurfaceModding && p_ePreviousCategory < EModeCategory.SurfaceModding)
        {
            _Restore();
        }
    }

    private void _Save()
    {
        // The list is rebuilt from scratch, so accessories removed since the last save are not
        // kept.
        m_oAccessorySaves.Clear();
        foreach (var surface in BuildingSurfaces.Instance.Surfaces)
        {
            foreach (var acc in surface.Accessories.GetAccessoryList())
            {
            	// Only save left/right ridge pole accessories for now
            	if (acc.IsARidgePoleAccessory && surface.surface != RidgePoleSaveSurface)
            		continue;
            	
                m_oAccessorySaves.Add(CreateAccessorySave(surface, acc));
            }
        }
    }

    private void _Restore()
    {
        // Records stay in the list after restoring, so they are still available until the next
        // save replaces them.
        foreach (var save in m_oAccessorySaves)
        {
            TryToRestoreAccessory(save);
        }
    }

    private void _Clear()
    {
        BuildingSurfaces.Instance.RemoveAllAccessories();
    }

    /// <summary>
    /// The order matters. The saved size is set silently before positioning, so the half-size
    /// offset matches it. Dragging infos are then reinitialized and updated, and a single size
    /// notification follows. Colours and door and window settings are applied last, before the drop
    /// and the final fit check.
    /// </summary>
    public void TryToRestoreAccessory(AccessorySave a_rAccessorySave)
    {
        var surface = BuildingSurfaces.Instance.GetSurface(a_rAccessorySave.surface);
        BuildingSurfaceBay toDropOn = null;
        // -1 means a surface-referenced save. A bay index whose bay no longer exists skips the
        // accessory before anything is created.
        if (a_rAccessorySave.bayIndex >= 0)
        {
            toDropOn = surface.Bays.GetBay(a_rAccessorySave.bayIndex);
            if (toDropOn == null)
                return;
        }

        var accessory = AccessoryFactory.Instance.CreateAccessory(a_rAccessorySave.accessoryID, EAccessoryCreationMode.Restoration);
        var placement = (Vector3)a_rAccessorySave.position;
        // E.g. a local height of 3 and a saved height of 0.4 give y = 2.8. Placement then adds the
        // 0.2 half height back, giving 3 plus the bay origin's y.
        if (accessory.IsARidgePoleAccessory)
        {
        	// The ridge pole coordinates are saved as follows : (X, 0, 0)
        	// Then the Y value should be temporarily (for computation) set to the height of the surface.
        	placement.y = surface.Polygon.ComputeLocalHeight() - a_rAccessorySave.size.y * 0.5f;
        }
        
        var accessories = surface.Accessories;
        var accessoryTransform = accessory.transform;
        // Parented before positioning, so the local position set next is relative to the surface's
        // accessories.
        accessoryTransform.parent = accessories.transform;
        
        // Constrained against the target surface, with notifications left to ForceNotifySizeChange
        // after placement.
        accessory.size.SetValidSize(a_rAccessorySave.size, surface, false);
        
        accessory.accessorySelectionParameters.placementReferential.SetPlacementInReferentialSpace(placement, toDropOn);
        
        accessoryTransform.localRotation = Quaternion.identity;
        accessoryTransform.localScale = Vector3.one;
        accessory.draggingController.surfaceDraggingInfos.ReinitializeInfos(surface);
        accessory.draggingController.UpdateAllDraggingInfosAndModifiers();

		accessory.size.ForceNotifySizeChange();
		
		accessory.colors.ColorValueIndices = a_rAccessorySave.colorValueIndices;
		
		var doorParameters = accessory.accessoryDoorParameters;
		if (doorParameters != null)
		{
			doorParameters.HandleTypeIndex = a_rAccessorySave.handleTypeIndex;
		}
		
		var windowRowParameters = accessory.windowRowParameters;
		if (windowRowParameters != null)
		{
			windowRowParameters.WindowCount = a_rAccessorySave.windowCount;
			windowRowParameters.EnableWindowSpacing = a_rAccessorySave.enableWindowSpacing;
			windowRowParameters.WindowSpacing = a_rAccessorySave.windowSpacing;
		}
		
		accessory.draggableObject.TryToDropOnSurface(surface);
		
		// The fit is checked after dropping, against the final position.
		if (!CheckIfAccesoryIsRestorable(accessory, surface, toDropOn))
			AccessoryFactory.Instance.DestroyAccessory(accessory, true);
    }

    /// <summary>
    /// Positions and bay indexes are read in their save form (a_bForSave true).
    /// </summary>
    public AccessorySave CreateAccessorySave(BuildingSurface a_rSurface, Accessory a_rAccessory )
    {
        AccessorySave save = new AccessorySave();
        var placementReferential = a_rAccessory.accessorySelectionParameters.placementReferential;
        save.accessoryID = a_rAccessory.accessoryParameters.accessoryID;
        save.surface = a_rSurface.surface;
        if (placementReferential.placementReferentialType == EPlacementReferentialType.Bay)
        {
            save.bayIndex = placementReferential.GetBayIndex(true);
        }
        else
        {
            // Restore reads -1 as having no bay to drop on.
            save.bayIndex = -1;
        }
        save.size = a_rAccessory.size.Size;
        // Only x and y are stored, since position is a Vector2, so restore brings z back as zero.
        save.position = placementReferential.GetPlacementInReferentialSpace(true);
        save.colorValueIndices = a_rAccessory.colors.ColorValueIndices;
        var doorParameters = a_rAccessory.accessoryDoorParameters;
        if (doorParameters != null)
        {
            save.handleTypeIndex = doorParameters.HandleTypeIndex;
        }
        var windowRowParameters = a_rAccessory.windowRowParameters;
        if (windowRowParameters != null)
        {
	        save.windowCount = windowRowParameters.WindowCount;	
	        save.enableWindowSpacing = windowRowParameters.EnableWindowSpacing;
	        save.windowSpacing = windowRowParameters.WindowSpacing;
        }
        return save;
    }
    
    /// <summary>
    /// Ridge pole accessories only need their horizontal span inside the surface width. E.g. width
    /// 10, center 9.6 and accessory width 1 give [9.1, 10.1], which fails. Other accessories need
    /// their polygon contained in the surface polygon, tested as convex.
    /// </summary>
    private bool CheckIfAccesoryIsRestorable(Accessory a_rAccessory, BuildingSurface a_rSurface, BuildingSurfaceBay a_rBay)
    {
   		var parameters = a_rAccessory.accessoryParameters.AccessoryParameters;
	    if (!parameters.CanBeUsed(a_rSurface))
	    	return false;
	    
		if (a_rAccessory.IsARidgePoleAccessory)
		{
			var width = a_rSurface.Polygon.ComputeLocalWidth();
			var center = a_rAccessory.transform.localPosition.x;
			var halfSize = a_rAccessory.size.Width * 0.5f;
			var min = center - halfSize;
			var max = center + halfSize;
			
			if (!gkSegment1DUtility.SegmentContainsSegment_MinMax(0, width, min, max))
				return false;
		}
		else
		{
   			if (!a_rSurface.Polygon.ContainsAsConvex(a_rAccessory.polygonShape.polygon, null))
   				return false;	
		}
   		
	    return true;
    }
}

/// <summary>
/// One accessory's saved state, with position in referential space. Door and window fields keep
/// their defaults for accessories without those parameters.
/// </summary>
[System.Serializable]
[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessorySave")]
public class AccessorySave
{
    public string               accessoryID;
    public Vector2 position;
    public Vector2              size;
    public ESurface             surface;
    public int                  bayIndex;
    public System.Collections.Generic.List<int>         colorValueIndices;
    public int 					handleTypeIndex;
    public int 					windowCount;
    public bool 				enableWindowSpacing;
    public float 				windowSpacing;
}
