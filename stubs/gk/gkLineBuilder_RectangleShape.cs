// Stand-in for the toolkit's line builder that outlines a rectangle shape in one colour.
using System.Collections.Generic;
using UnityEngine;

public class gkLineBuilder_RectangleShape : gkLineBuilder
{
	// Left empty, the rectangle shape of this object
	public gkRectangleShape rectangleShape;

	[SerializeField]
	private Color m_oLineColor = Color.white;

	public Color LineColor
	{
		get { return m_oLineColor; }
		set { m_oLineColor = value; }
	}

	protected override Vector3[] GetLineVertices()
	{
		gkRectangleShape rShape = rectangleShape != null ? rectangleShape : GetComponent<gkRectangleShape>();
		if (rShape == null)
		{
			return new Vector3[0];
		}

		// The shape's corners, in this object's space, as four sides
		List<Vector3> f3Corners = rShape.GetLocalVertices();
		Vector3[] f3Vertices = new Vector3[8];
		for (int i = 0; i < 4; ++i)
		{
			f3Vertices[i * 2] = transform.InverseTransformPoint(rShape.transform.TransformPoint(f3Corners[i]));
			f3Vertices[i * 2 + 1] = transform.InverseTransformPoint(rShape.transform.TransformPoint(f3Corners[(i + 1) % 4]));
		}
		return f3Vertices;
	}

	protected override Color GetLineVerticesColor()
	{
		return m_oLineColor;
	}

	protected override Vector2[] GetLineVerticesUvs()
	{
		return null;
	}

	protected override void UpdateLineVertexFormat()
	{
		m_eLineVertexFormat.colorFormat = ELineComponentFormat.Uniform;
		m_eLineVertexFormat.uvFormat = ELineComponentFormat.None;
	}
}
