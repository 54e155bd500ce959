// Stand-in for the toolkit's button renderer that scales the vertex colour's RGB components
// while pressed (alpha and the colour itself stay to other scripts).
using UnityEngine;

public class gkButtonRenderer_VertexColorComponentIntensity : MonoBehaviour
{
	// Left empty, the button and vertex colour of this object
	public gkButton button;
	public gkVertexColor vertexColor;

	public float downIntensity = 0.7f;

	private Color m_oUpRGB;

	protected void Awake()
	{
		if (button == null)
		{
			button = GetComponent<gkButton>();
		}
		if (vertexColor == null)
		{
			vertexColor = GetComponent<gkVertexColor>();
		}
	}

	protected void OnEnable()
	{
		if (button != null)
		{
			button.onPressStateChange += OnPressStateChange;
		}
	}

	protected void OnDisable()
	{
		if (button != null)
		{
			button.onPressStateChange -= OnPressStateChange;
		}
	}

	private void OnPressStateChange(bool a_bDown)
	{
		if (vertexColor == null)
		{
			return;
		}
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
