/*
 * A mode of the edited surface's accessories, switched on and off by its button: while it is
 * active, an accessory that gets selected is acted on (Accessory.OnSelect). Switching it on
 * switches the other mode off and unselects, so that a tap on any accessory acts.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SurfaceMode/AccessoryMode")]
public abstract class AccessoryMode<T> : MonoBehaviour where T : AccessoryMode<T>
{
	public Action<bool> onActive = null;
	
	public gkButton button = null;
	
	bool m_bActive = false;
	
	static T ms_oInstance;
	
	public static T Instance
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
					SwitchOtherModeOff();
					AccessorySelectionManager.Instance.Select(null);
				}
				
				if (onActive != null)
					onActive(m_bActive);
			}
		}
	}
	
	protected abstract void SwitchOtherModeOff();
	
	void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = (T)this;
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
