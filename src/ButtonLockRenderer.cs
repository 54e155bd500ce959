using UnityEngine;

// Colours a button as locked when its value has reached a limit
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/ButtonLockRenderer")]
public class ButtonLockRenderer : MonoBehaviour
{
	public gkVertexColor vertexColor;

	public Color lockColor = Color.gray;
	public Color unlockColor = Color.white;

	public void LockColor(bool a_bLock)
	{
		vertexColor.VertexColor = a_bLock ? lockColor : unlockColor;
	}
}
