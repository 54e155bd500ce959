/*
 * The delete mode: while it is active, an accessory that gets selected is deleted
 * (Accessory.OnSelect). Switching it on switches the duplicate mode off.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/DeleteMode")]
public class DeleteMode : AccessoryMode<DeleteMode>
{
	protected override void SwitchOtherModeOff()
	{
		DuplicateMode.Instance.Active = false;
	}
}
