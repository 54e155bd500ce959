/*
 * Holds the handle, camera and selection references that a dragging controller prefab needs, and
 * owns the one controller instance built from that prefab. PlugController instantiates a
 * controller only when the prefab differs from the last one passed, destroying any previous
 * instance first. The new instance is parented here with an identity local transform before PlugTo
 * is called, so listeners see it already in place.
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/Selection/HandleDraggingControllerPlug")]
public class HandleDraggingControllerPlug : MonoBehaviour
{
    public AccessorySelection accessorySelection;
    public gkDraggingHandle draggingHandle;
    public Transform handleTransform;
    public AccessorySelectionSizeHandle sizeHandle;
    public Camera handleCamera;

    private HandleDraggingController m_oHandleDraggingController;
    private HandleDraggingController m_rLastHandleDraggingControllerPrefab;

    public void PlugController( HandleDraggingController a_rHandleDraggingControllerPrefab)
    {
        // Passing the same prefab again does nothing. Passing null destroys the current instance
        // and creates no replacement.
        if( m_rLastHandleDraggingControllerPrefab != a_rHandleDraggingControllerPrefab)
        {
            m_rLastHandleDraggingControllerPrefab = a_rHandleDraggingControllerPrefab;

            if( m_oHandleDraggingController != null)
            {
                Destroy( m_oHandleDraggingController.gameObject);
            }
            
            if( a_rHandleDraggingControllerPrefab != null)
            {
                m_oHandleDraggingController = Object.Instantiate(a_rHandleDraggingControllerPrefab);
                
                Transform newTransform = m_oHandleDraggingController.transform;
                
                newTransform.parent = transform;
                newTransform.localPosition = Vector3.zero;
                newTransform.localRotation = Quaternion.identity;
                newTransform.localScale = Vector3.one;
                
                m_oHandleDraggingController.PlugTo( this);
            }
        }
    }
}
