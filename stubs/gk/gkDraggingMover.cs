// Stand-in for the toolkit's dragging mover: moves a transform with its handle's drag, in Update,
// so that LateUpdate constraints see the moved transform while the handle is dragging.
using UnityEngine;

public class gkDraggingMover : MonoBehaviour
{
	public gkDraggingHandle draggingHandle;
	public Transform transformToDrag;

	// The camera the drag is seen through; the host's drags come in world units, so it is only kept
	public string cameraName;

	protected void Update()
	{
		if (draggingHandle != null && draggingHandle.IsDragging && transformToDrag != null)
		{
			transformToDrag.position += draggingHandle.FrameWorldDelta;
		}
	}
}
