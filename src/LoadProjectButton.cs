/*
 * Hooks a click handler on a button for the component's lifetime.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/LoadProjectButton")]
public class LoadProjectButton : MonoBehaviour
{
	public gkButton button;
	
	public ProjectFilesLoader projectFilesLoader;
	
	void Awake()
	{
		button.onClick += OnClick;
	}
	
	void OnDestroy()
	{
		button.onClick -= OnClick;
	}
	
	void OnClick()
	{
		
	}
	
	/// <summary>
	/// The Conditional attribute drops calls to Load from builds where UNITY_STANDALONE_WIN is not
	/// defined.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_STANDALONE_WIN")]
	void Load()
	{
	}
}
