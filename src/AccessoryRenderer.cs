/*
 * Plugin with no behaviour of its own; other components use it to reach their Accessory.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryRenderer")]
public class AccessoryRenderer : AccessoryPlugin
{
}
