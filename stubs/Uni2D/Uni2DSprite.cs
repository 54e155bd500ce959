// Stand-in for the sprite plug-in's sprite: its animation and its vertex colour (written to the
// object's mesh when it has one).
using UnityEngine;

public class Uni2DSprite : MonoBehaviour
{
	public Uni2DSpriteAnimation spriteAnimation = new Uni2DSpriteAnimation();

	[SerializeField]
	private Color m_oVertexColor = Color.white;

	public Color VertexColor
	{
		get { return m_oVertexColor; }
		set
		{
			m_oVertexColor = value;
			MeshFilter rMeshFilter = GetComponent<MeshFilter>();
			if (rMeshFilter != null && rMeshFilter.sharedMesh != null)
			{
				Color[] oColors = new Color[rMeshFilter.sharedMesh.vertexCount];
				for (int i = 0; i < oColors.Length; ++i)
				{
					oColors[i] = value;
				}
				rMeshFilter.sharedMesh.colors = oColors;
			}
		}
	}

	protected void Update()
	{
		spriteAnimation.Advance(Time.deltaTime);
	}
}
