/*
 * Sets the drag handle's touch update priority to droppedPriority once the accessory leaves its
 * icon. It checks the current state on Start and then on every state change. The OnIcon state
 * makes no change to the priority.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryDraggingModePriority")]
public class AccessoryDraggingModePriority : MonoBehaviour
{
	public Accessory accessory = null;
	private DraggableObject draggableObject = null;

    public int droppedPriority = -21;
	
	private void Start()
	{
		// Needs accessory and its draggableObject assigned before Start.
		draggableObject = accessory.draggableObject;
		draggableObject.onStateChange += OnStateChange;
		OnStateChange(draggableObject.DraggableObjectState);
	}
	
	private void OnDestroy()
	{
		if (draggableObject != null)
		{
			draggableObject.onStateChange -= OnStateChange;	
		}
	}
	
	private void OnStateChange(EDraggableObjectState a_eDraggableObjectState)
	{
		if (a_eDraggableObjectState != EDraggableObjectState.OnIcon)
		{
			draggableObject.draggingHandle.touchButtonController.ControllerUpdatePriority = droppedPriority;
		}
	}
}
