/*
 * The delete mode, switched on and off by its button: while it is active, an accessory that gets
 * selected is deleted (Accessory.OnSelect). Switching it on switches the duplicate mode off and
 * unselects, so that a tap on any accessory acts.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/DeleteMode")]
public class DeleteMode : MonoBehaviour
{
	public Action<bool> onActive = null;
	
	public gkButton button = null;
	
	bool m_bActive = false;
	
	static DeleteMode ms_oInstance;
	
	public static DeleteMode Instance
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
					DuplicateMode.Instance.Active = false;
					AccessorySelectionManager.Instance.Select(null);
				}
				
				if (onActive != null)
					onActive(m_bActive);
			}
		}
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
