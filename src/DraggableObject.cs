/*
 * The dragging state of an accessory. It starts on its icon (created from the accessory bar) or
 * with no state (restored); a drag of its handle makes it Dragging, taking its initial valid size
 * when it leaves its icon; at the end of the drag it is dropped on the surface that its surface
 * dragging infos find under it, or destroyed when there is none or the accessory cannot be used
 * there. Each change of state is raised with the new state.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/DraggableObject")]
public class DraggableObject : MonoBehaviour
{
	public Action<EDraggableObjectState> onStateChange = null;
	
	public Accessory			accessory = null;
	public gkDraggingHandle		draggingHandle = null;
	
	private EDraggableObjectState m_eDraggableObjectState = EDraggableObjectState.None;
	
	public EDraggableObjectState DraggableObjectState
	{
		get { return m_eDraggableObjectState; }
		set
		{
			if (m_eDraggableObjectState != value)
			{
				m_eDraggableObjectState = value;
				if (onStateChange != null)
					onStateChange(m_eDraggableObjectState);
			}
		}
	}
	
	/// <summary>
	/// Parents the accessory to the surface's accessories where it stands, flat on the surface,
	/// then refreshes its dragging infos, forbidden zones and constraints against that surface.
	/// False, and nothing done, when the accessory cannot be used on that surface.
	/// </summary>
	public bool TryToDropOnSurface(BuildingSurface a_rSurface)
	{
		if (accessory.accessoryParameters.AccessoryParameters.CanBeUsed(a_rSurface) == false)
			return false;
		
		Transform rAccessoryTransform = accessory.transform;
		rAccessoryTransform.parent = a_rSurface.Accessories.transform;
		Vector3 f3LocalPosition = rAccessoryTransform.localPosition;
		f3LocalPosition.z = 0.0f;
		rAccessoryTransform.localPosition = f3LocalPosition;
		rAccessoryTransform.localRotation = Quaternion.identity;
		rAccessoryTransform.localScale = Vector3.one;
		
		var draggingController = accessory.draggingController;
		draggingController.surfaceDraggingInfos.ReinitializeInfos(a_rSurface);
		draggingController.UpdateAllDraggingInfosAndModifiers();
		
		DraggableObjectState = EDraggableObjectState.OnSurface;
		return true;
	}
	
	// After the movers (Update) and the dragging constraints
	void LateUpdate()
	{
		if (draggingHandle.IsDragging)
		{
			if (m_eDraggableObjectState != EDraggableObjectState.Dragging)
			{
				if (m_eDraggableObjectState == EDraggableObjectState.OnIcon)
					accessory.size.SetInitialAccessoryValidSize();
				
				DraggableObjectState = EDraggableObjectState.Dragging;
			}
		}
		else if (m_eDraggableObjectState == EDraggableObjectState.Dragging)
		{
			Drop();
		}
	}
	
	void Drop()
	{
		var surfaceDraggingInfos = accessory.draggingController.surfaceDraggingInfos;
		if (surfaceDraggingInfos.IsOnSurface && TryToDropOnSurface(surfaceDraggingInfos.Surface))
			return;
		
		AccessoryFactory.Instance.DestroyAccessory(accessory, false);
	}
}
