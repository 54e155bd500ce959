// Stand-in for the toolkit's button renderer that gives a vertex colour per press state.
using UnityEngine;

public class gkButtonRenderer_VertexColor : gkButtonRenderer_VertexColorBase
{
	public Color up = Color.white;
	public Color down = Color.gray;

	protected override void RenderPressState(bool a_bDown)
	{
		vertexColor.VertexColor = a_bDown ? down : up;
	}
}
