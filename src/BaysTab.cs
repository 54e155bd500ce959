/*
 * Ties bays edition mode in ModeManager to a tab: opening the tab starts it and closing the tab
 * quits it. The inspector opening or closing does the same, but only while this tab is open.
 * Handlers are added in Awake and removed in OnDestroy.
 */
using UnityEngine;

[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/BaysTab")]
public class BaysTab : MonoBehaviour
{
	public TabContent tabContent;
	
	public Inspector inspector;
	
	
	void Awake ()
	{
		tabContent.onOpenTab += OnOpenTab;
		
		tabContent.onCloseTab += OnCloseTab;
		
		inspector.onInspectorOpen += OnInspectorOpen;
	}
	
	void OnDestroy ()
	{
		tabContent.onOpenTab -= OnOpenTab;
		
		tabContent.onCloseTab -= OnCloseTab;
		
		inspector.onInspectorOpen -= OnInspectorOpen;
	}
	
	
	void OnOpenTab ()
	{
		ModeManager.Instance.StartBaysEdition();
	}
	
	void OnCloseTab()
	{
		ModeManager.Instance.QuitBaysEdition();
	}

	
	public void OnInspectorOpen (bool a_bOpen)
	{
		if (a_bOpen && tabContent.IsOpen) // Need to check or it will open a building surface edition when closing the inspector.
		{
			ModeManager.Instance.StartBaysEdition();
		}
		else if (!a_bOpen && tabContent.IsOpen)
		{
			ModeManager.Instance.QuitBaysEdition();
		}
    }
}
