/*
 * The duplicate mode, switched on and off by its button: while it is active, an accessory that gets
 * selected is duplicated (Accessory.OnSelect): a copy with its size, colours and door or window
 * settings is dropped beside it on its surface, on its right or else on its left, and is dropped
 * again when it fits on neither side. Switching it on switches the delete mode off.
 */
using System;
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
					DeleteMode.Instance.Active = false;
				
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
		Vector3 f3Offset = new Vector3(a_rAccessory.size.Width, 0.0f, 0.0f);
		
		if (TryToDuplicate(a_rAccessory, rSurface, a_rAccessory.transform.localPosition + f3Offset) == false)
			TryToDuplicate(a_rAccessory, rSurface, a_rAccessory.transform.localPosition - f3Offset);
	}
	
	// The copy is kept when its polygon lies inside the surface's
	bool TryToDuplicate(Accessory a_rAccessory, BuildingSurface a_rSurface, Vector3 a_f3LocalPosition)
	{
		Accessory oCopy = AccessoryFactory.Instance.CreateAccessory(a_rAccessory.accessoryParameters.accessoryID, EAccessoryCreationMode.Restoration);
		Transform rCopyTransform = oCopy.transform;
		rCopyTransform.parent = a_rAccessory.transform.parent;
		
		oCopy.size.SetValidSize(a_rAccessory.size.Size, a_rSurface, false);
		rCopyTransform.localPosition = a_f3LocalPosition;
		rCopyTransform.localRotation = Quaternion.identity;
		rCopyTransform.localScale = Vector3.one;
		oCopy.draggingController.surfaceDraggingInfos.ReinitializeInfos(a_rSurface);
		oCopy.draggingController.UpdateAllDraggingInfosAndModifiers();
		oCopy.size.ForceNotifySizeChange();
		
		oCopy.colors.ColorValueIndices = a_rAccessory.colors.ColorValueIndices;
		if (a_rAccessory.accessoryDoorParameters != null)
		{
			oCopy.accessoryDoorParameters.HandleTypeIndex = a_rAccessory.accessoryDoorParameters.HandleTypeIndex;
		}
		if (a_rAccessory.windowRowParameters != null)
		{
			oCopy.windowRowParameters.WindowCount = a_rAccessory.windowRowParameters.WindowCount;
			oCopy.windowRowParameters.EnableWindowSpacing = a_rAccessory.windowRowParameters.EnableWindowSpacing;
			oCopy.windowRowParameters.WindowSpacing = a_rAccessory.windowRowParameters.WindowSpacing;
		}
		
		if (oCopy.draggableObject.TryToDropOnSurface(a_rSurface) && a_rSurface.Polygon.ContainsAsConvex(oCopy.polygonShape.polygon, null))
			return true;
		
		AccessoryFactory.Instance.DestroyAccessory(oCopy, true);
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
