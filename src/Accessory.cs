/*
 * An accessory placed on the building (a door, a window row...). It lives on the prefab that the
 * scene gives for its id, and the factory plugs its renderer, dragging controller and selection
 * parameters under it. It gathers the references that the other accessory components reach it by.
 * Door and window row parameters, and icon parameters, are null for accessories without them.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/Accessory")]
public class Accessory : MonoBehaviour
{
	// Plugin prefabs, plugged by the factory
	public AccessoryRenderer						rendererPrefab = null;
	public AccessoryDraggingController				draggingControllerPrefab = null;
	public AccessorySelectionParameters				selectionParametersPrefab = null;
	
	// Set by the plugins when plugged
	public AccessoryDraggingController				draggingController = null;
	public AccessorySelectionParameters				accessorySelectionParameters = null;
	
	public DraggableObject							draggableObject = null;
	public PolygonShape							polygonShape = null;
	public AccessorySize							size = null;
	public AccessoryParametersReference				accessoryParameters = new AccessoryParametersReference();
	
	// Set by the factory from the plugged renderer when the prefab does not set it
	public AccessoryColors							colors = null;
	
	public AccessoryIconParameters					accessoryIconParameters = null;
	public AccessoryDoorParameters					accessoryDoorParameters = null;
	public WindowRowParameters						windowRowParameters = null;
	
	// An accessory that snaps and parents on the ridge pole
	public bool IsARidgePoleAccessory
	{
		get
		{
			return draggingController != null && draggingController.snapOnRidgePole != null;
		}
	}
	
	// The surfaces the accessory stands on: none while on its icon or dragged, its parent's surface
	// once dropped, and both roof sides for a ridge pole accessory of a double pitch roof
	public List<BuildingSurface> Surfaces
	{
		get
		{
			List<BuildingSurface> oSurfaces = new List<BuildingSurface>();
			Transform rParent = transform.parent;
			if (rParent != null)
			{
				SurfaceAccessories rSurfaceAccessories = rParent.GetComponent<SurfaceAccessories>();
				if (rSurfaceAccessories != null)
				{
					BuildingSurface rSurface = rSurfaceAccessories.Surface;
					oSurfaces.Add(rSurface);
					
					if (IsARidgePoleAccessory && BuildingShapeAndDimensions.Instance.RoofType == ERoofType.DoublePitch)
					{
						ESurface eOtherRoof = (rSurface.surface == ESurface.RoofLeft) ? ESurface.RoofRight : ESurface.RoofLeft;
						oSurfaces.Add(BuildingSurfaces.Instance.GetSurface(eOtherRoof));
					}
				}
			}
			return oSurfaces;
		}
	}
	
	// Called by the selection manager. Selected while a mode is active, the accessory is deleted or
	// duplicated, then unselected so that the next tap on it acts again
	public void OnSelect(bool a_bSelect)
	{
		if (a_bSelect && (DeleteMode.Instance.Active || DuplicateMode.Instance.Active))
		{
			if (DeleteMode.Instance.Active)
			{
				AccessoryFactory.Instance.DestroyAccessory(this, false);
			}
			else
			{
				DuplicateMode.Instance.Duplicate(this);
			}
			AccessorySelectionManager.Instance.Select(null);
		}
	}
}
