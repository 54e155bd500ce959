/*
 * The duplicate mode, switched on and off by its button: while it is active, an accessory that gets
 * selected is duplicated (Accessory.OnSelect): the accessory's save, moved by its width, is
 * restored by the accessory layer beside it on its surface, on its right or else on its left, and
 * the copy is kept only where it is valid. Switching it on switches the delete mode off and
 * unselects, so that a tap on any accessory acts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/DuplicateMode")]
public class DuplicateMode : MonoBehaviour
{
	public Action<bool> onActive = null;
	
	public gkButton button = null;
	
	bool m_bActive = false;
	
	static DuplicateMode ms_oInstance;
	
	public static DuplicateMode Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	public bool Active
	{
		get
		{
			return m_bActive;
		}
		set
		{
			if (m_bActive != value)
			{
				m_bActive = value;
				if (m_bActive)
				{
					DeleteMode.Instance.Active = false;
					AccessorySelectionManager.Instance.Select(null);
				}
				
				if (onActive != null)
					onActive(m_bActive);
			}
		}
	}
	
	public void Duplicate(Accessory a_rAccessory)
	{
		var surfaces = a_rAccessory.Surfaces;
		if (surfaces.Count <= 0)
			return;
		
		BuildingSurface rSurface = surfaces[0];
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
	
	void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
		
		button.onClick += OnClick;
	}
	
	void OnDestroy()
	{
		if (ms_oInstance == this)
			button.onClick -= OnClick;
	}
	
	void OnClick()
	{
		Active = !Active;
	}
}
