/*
 * The base class subscribes its OnPlugged hook to the controller's onPlugged event in Awake and
 * removes it in OnDestroy. The standard setup uses that hook to copy the plug's dragging handle,
 * transform and camera name into a gkDraggingMover.
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/Selection/DragAndDrop/HandleDraggingStandardSetup")]
public abstract class HandleDraggingSetuper : MonoBehaviour
{
    public HandleDraggingController handleDraggingController;

    public HandleDraggingControllerPlug Plug
    {
        get { return handleDraggingController.Plug; }
    }

    protected virtual void OnPlugged()
    {}

    /// <summary>
    /// Unity runs Awake inside Instantiate for active objects, so this subscription exists before
    /// the plug calls PlugTo. handleDraggingController must be assigned.
    /// </summary>
    private void Awake()
    {
        handleDraggingController.onPlugged += OnPlugged;
    }

    private void OnDestroy()
    {
        handleDraggingController.onPlugged -= OnPlugged;
    }
}

[AddComponentMenu("PrivozaSmallBuildings/Selection/DragAndDrop/HandleDraggingStandardSetup")]
public class HandleDraggingStandardSetup : HandleDraggingSetuper
{
	public gkDraggingMover draggingMover;

    protected override void OnPlugged()
    {
        HandleDraggingControllerPlug plug = Plug;

        draggingMover.draggingHandle = plug.draggingHandle;
        draggingMover.transformToDrag = plug.handleTransform;
        // The mover gets the camera by name, so handleCamera must be set on the plug.
        draggingMover.cameraName = plug.handleCamera.name;
    }
}
