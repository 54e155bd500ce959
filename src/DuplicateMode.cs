/*
 * The duplicate mode: while it is active, an accessory that gets selected is duplicated
 * (Accessory.OnSelect): the accessory's save, moved by its width, is restored by the accessory
 * layer beside it on its surface, on its right or else on its left, and the copy is kept only where
 * it is valid. Switching it on switches the delete mode off.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/DuplicateMode")]
public class DuplicateMode : AccessoryMode<DuplicateMode>
{
	protected override void SwitchOtherModeOff()
	{
		DeleteMode.Instance.Active = false;
	}
	
	public void Duplicate(Accessory a_rAccessory)
	{
		List<BuildingSurface> oSurfaces = a_rAccessory.Surfaces;
		if (oSurfaces.Count <= 0)
			return;
		
		BuildingSurface rSurface = oSurfaces[0];
		if (TryToDuplicate(a_rAccessory, rSurface, a_rAccessory.size.Width) == false)
			TryToDuplicate(a_rAccessory, rSurface, -a_rAccessory.size.Width);
	}
	
	// The copy is restored from the accessory's save moved across by the offset, then kept if valid
	bool TryToDuplicate(Accessory a_rAccessory, BuildingSurface a_rSurface, float a_fOffset)
	{
		AccessorySave oSave = AccessoryLayer.Instance.CreateAccessorySave(a_rSurface, a_rAccessory);
		oSave.position.x += a_fOffset;
		List<Accessory> oAccessories = a_rSurface.Accessories.GetAccessoryList();
		AccessoryLayer.Instance.TryToRestoreAccessory(oSave);
		foreach (Accessory rCopy in a_rSurface.Accessories.GetAccessoryList())
		{
			if (oAccessories.Contains(rCopy) == false)
			{
				if (rCopy.draggingController.draggingValidityInfos.IsDraggingValid)
					return true;
				
				AccessoryFactory.Instance.DestroyAccessory(rCopy, true);
			}
		}
		return false;
	}
}
