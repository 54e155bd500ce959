// Stand-in for the toolkit's text mesh helper: sets the text and colour of this object's TextMesh.
using UnityEngine;

public class gkTextMeshColor : MonoBehaviour
{
	public TextMesh TextMesh
	{
		get { return GetComponent<TextMesh>(); }
	}

	public Color Color
	{
		get { return TextMesh.color; }
		set { TextMesh.color = value; }
	}

	public void SetText(string a_sText)
	{
		TextMesh.text = a_sText;
	}
}
