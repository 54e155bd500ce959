// Stand-in for the toolkit's rectangle shape: a rectangle in this object's local XY plane.
using System.Collections.Generic;
using UnityEngine;

public class gkRectangleShape : MonoBehaviour
{
	public gkRectangle rectangle = new gkRectangle();

	// Bottom left, top left, top right, bottom right
	public List<Vector3> GetLocalVertices()
	{
		float fHalfWidth = rectangle.width * 0.5f;
		float fHalfHeight = rectangle.height * 0.5f;
		return new List<Vector3>
		{
			new Vector3(-fHalfWidth, -fHalfHeight, 0.0f),
			new Vector3(-fHalfWidth, fHalfHeight, 0.0f),
			new Vector3(fHalfWidth, fHalfHeight, 0.0f),
			new Vector3(fHalfWidth, -fHalfHeight, 0.0f)
		};
	}

	// The screen bounds of the world rectangle seen by the camera, in GUI space (origin top left, y down)
	public Rect GetScreenAlignedRectangle(Camera a_rCamera)
	{
		Vector2 f2Min = new Vector2(float.MaxValue, float.MaxValue);
		Vector2 f2Max = new Vector2(float.MinValue, float.MinValue);
		foreach (Vector3 f3Vertex in GetLocalVertices())
		{
			Vector3 f3Screen = a_rCamera.WorldToScreenPoint(transform.TransformPoint(f3Vertex));
			f2Min = Vector2.Min(f2Min, f3Screen);
			f2Max = Vector2.Max(f2Max, f3Screen);
		}
		return new Rect(f2Min.x, Screen.height - f2Max.y, f2Max.x - f2Min.x, f2Max.y - f2Min.y);
	}
}
