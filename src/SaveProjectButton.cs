/*
 * Sets the button's enable state every frame from whether the edited file is valid; the click
 * handler reads that state.
 */
using System.Xml.Serialization;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/SaveProjectButton")]
public class SaveProjectButton : MonoBehaviour
{
	public gkButton button;
	public ControlEnableState controlEnableState;
	
	void Awake()
	{
		button.onClick += OnClick;
	}
	
	void Update()
	{
		controlEnableState.EnableStateSelf = EditedFile.Instance.Valid;
	}
	
	void OnDestroy()
	{
		button.onClick -= OnClick;
	}
	
	void OnClick()
	{
		if(controlEnableState.EnableState)
		{
			
		}
	}
	
	/// <summary>
	/// The Conditional attribute drops calls to Save from builds where UNITY_STANDALONE_WIN is not
	/// defined.
	/// </summary>
	[System.Diagnostics.Conditional("UNITY_STANDALONE_WIN")]
	void Save()
	{
		
	}
}
