// Stand-in for the toolkit's rectangle: a size in local units, centred on its shape's origin.
using UnityEngine;

[System.Serializable]
public class gkRectangle
{
	public float width = 1.0f;
	public float height = 1.0f;

	public Vector2 Size
	{
		get { return new Vector2(width, height); }
	}
}
