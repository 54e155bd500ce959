/*
 * Stores the plug it is attached to, then raises onPlugged, so listeners can already read Plug
 * inside the callback.
 */
using System;
using gk;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Selection/DragAndDrop/HandleDraggingController")]
public class HandleDraggingController : MonoBehaviour
{
    public System.Action onPlugged;
    public HandleDraggingConstraint_SnapOnSurfaceStuds snapOnSurfaceStuds;

    private HandleDraggingControllerPlug m_rPlug;

    public HandleDraggingControllerPlug Plug
    {
        get { return m_rPlug; }
    }

    public void PlugTo( HandleDraggingControllerPlug a_rPlug)
    {
        m_rPlug = a_rPlug;
        if( onPlugged != null)
        {
            onPlugged();
        }
    }
}
