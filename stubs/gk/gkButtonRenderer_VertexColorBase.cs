// Stand-in for what the toolkit's vertex colour button renderers share: the button and vertex colour
// they take (those of their object when left empty) and the press state they follow while enabled.
using UnityEngine;

public abstract class gkButtonRenderer_VertexColorBase : MonoBehaviour
{
	// Left empty, the button and vertex colour of this object
	public gkButton button;
	public gkVertexColor vertexColor;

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
			RenderPressState(a_bDown);
		}
	}

	protected abstract void RenderPressState(bool a_bDown);
}
