/*
 * Gives accessory components a one-time initialization hook. OnInitializeAccessoryComponent runs
 * on the first InitializeAccessoryComponent call, whether made explicitly or from Start, and later
 * calls do nothing.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/Factory/AccessoryComponent")]
public abstract class AccessoryComponent : MonoBehaviour
{
	private bool m_bInitialized = false;
	
	public void InitializeAccessoryComponent()
	{
		if (!m_bInitialized)
		{
			m_bInitialized = true;
			OnInitializeAccessoryComponent();
		}
	}
	
	protected virtual void OnInitializeAccessoryComponent()
	{
	}
	
	// -------
	// Privates
	// -------
	
	private void Start()
	{
		InitializeAccessoryComponent();
	}
}
