/*
 * Moves the accessory's mesh pivots between two anchors according to the draggable object's state.
 * The icon anchor is used while the accessory sits on its icon, and the surface anchor while it is
 * dragged or on a surface. It subscribes during one-time initialization and applies the current
 * state at once, so the meshes start under the right anchor. It unsubscribes on destroy.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryDraggingModeOrientation")]
public class AccessoryDraggingModeOrientation : AccessoryComponent
{
    public Transform             onIconAnchor;
    public Transform             onSurfaceAnchor;
	public AccessoryRenderer     accessoryRenderer;

    public Transform[]           meshesPivots;

    private DraggableObject      m_rDraggableObject = null;


    protected override void OnInitializeAccessoryComponent()
    {
        var accessory = accessoryRenderer.Accessory;
        if (accessory != null)
        {
            m_rDraggableObject = accessory.draggableObject;
        }
        // Without an accessory nothing subscribes, and the pivots stay where they are.
        if (m_rDraggableObject != null)
        {
            m_rDraggableObject.onStateChange += OnStateChange;
            OnStateChange(m_rDraggableObject.DraggableObjectState);
        }
    }

    void OnDestroy()
    {
        if (m_rDraggableObject != null)
        {
            m_rDraggableObject.onStateChange -= OnStateChange;
        }
    }

    void OnStateChange(EDraggableObjectState a_eDraggableObjectState)
    {
        var anchor = GetAnchor(a_eDraggableObjectState);
        // Each pivot is reparented and reset to the anchor's origin with identity rotation and
        // unit scale, discarding any offset it had under the other anchor.
        foreach (var meshPivot in meshesPivots)
        {
            meshPivot.parent = anchor;
            meshPivot.localPosition = Vector3.zero;
            meshPivot.localRotation = Quaternion.identity;
            meshPivot.localScale = Vector3.one;
        }
    }

    Transform GetAnchor (EDraggableObjectState a_eDraggableObjectState)
    {
        switch (a_eDraggableObjectState)
        {
            case EDraggableObjectState.OnIcon:
                return onIconAnchor;
            case EDraggableObjectState.OnSurface:
            case EDraggableObjectState.Dragging:
            // Every state except OnIcon, including unlisted ones, uses the surface anchor.
            default:
                return onSurfaceAnchor;
        }
    }
}
