using UnityEngine;

// The size of an accessory while it sits on its icon
[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryIconParameters")]
public class AccessoryIconParameters : MonoBehaviour
{
	public Vector2 iconSize = Vector2.one;
}
