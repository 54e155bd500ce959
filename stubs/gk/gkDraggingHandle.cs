// Stand-in for the toolkit's dragging handle: the part a finger drags. The host's drag gives it
// a world offset for one frame; the movers that follow it move their transforms by it.
using UnityEngine;

public class gkDraggingHandle : MonoBehaviour
{
	public gkTouchButtonController touchButtonController = new gkTouchButtonController();

	private bool m_bDragging;
	private Vector3 m_f3FrameWorldDelta;

	public bool IsDragging
	{
		get { return m_bDragging; }
	}

	// The drag's world offset in the current frame
	internal Vector3 FrameWorldDelta
	{
		get { return m_f3FrameWorldDelta; }
	}

	internal void BeginDrag(Vector3 a_f3WorldDelta)
	{
		m_bDragging = true;
		m_f3FrameWorldDelta = a_f3WorldDelta;
	}

	internal void EndDrag()
	{
		m_bDragging = false;
		m_f3FrameWorldDelta = Vector3.zero;
	}
}
