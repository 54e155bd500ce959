// Stand-in for the toolkit's button renderer that scales the vertex colour's RGB components
// while pressed (alpha and the colour itself stay to other scripts).
using UnityEngine;

public class gkButtonRenderer_VertexColorComponentIntensity : gkButtonRenderer_VertexColorBase
{
	public float downIntensity = 0.7f;

	private Color m_oUpRGB;

	protected override void RenderPressState(bool a_bDown)
	{
		if (a_bDown)
		{
			m_oUpRGB = vertexColor.RGB;
			vertexColor.RGB = new Color(m_oUpRGB.r * downIntensity, m_oUpRGB.g * downIntensity, m_oUpRGB.b * downIntensity);
		}
		else
		{
			vertexColor.RGB = m_oUpRGB;
		}
	}
}
