// Stand-in for the toolkit's button renderer that gives a vertex colour per press state.
using UnityEngine;

public class gkButtonRenderer_VertexColor : MonoBehaviour
{
	// Left empty, the button and vertex colour of this object
	public gkButton button;
	public gkVertexColor vertexColor;

	public Color up = Color.white;
	public Color down = Color.gray;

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
		if (vertexColor != null)
		{
			vertexColor.VertexColor = a_bDown ? down : up;
		}
	}
}
