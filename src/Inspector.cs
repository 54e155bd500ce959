using UnityEngine;

// The Configuration panel's inspector: tells when it opens and closes
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Inspector")]
public class Inspector : MonoBehaviour
{
	public System.Action<bool> onInspectorOpen;

	void OnEnable()
	{
		if(onInspectorOpen != null)
		{
			onInspectorOpen(true);
		}
	}

	void OnDisable()
	{
		if(onInspectorOpen != null)
		{
			onInspectorOpen(false);
		}
	}
}
