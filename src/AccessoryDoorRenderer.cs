/*
 * Swaps the door mesh when the handle type changes. After one-time initialization it subscribes to
 * the door parameters' handle-type event. On each change it assigns the mesh at that index to
 * every vertex-colour component. Accessories without door parameters never subscribe.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/Renderer/AccessoryDoorRenderer")]
public class AccessoryDoorRenderer : AccessoryComponent
{
	public AccessoryRenderer 			accessoryRenderer = null;
	public List<gkVertexColor>			vertexColors = null;
	public List<Mesh>					meshByHandleTypes = null;
	
	private AccessoryDoorParameters m_rDoorParameters = null;
	
	protected override void OnInitializeAccessoryComponent()
	{
		m_rDoorParameters = accessoryRenderer.Accessory.accessoryDoorParameters;
		if (m_rDoorParameters != null)
		{
			m_rDoorParameters.onHandleTypeIndexChange += OnHandleTypeIndexChange;
		}
	}
	
	// -------
	// Privates
	// -------
	
	private void OnDestroy()
	{
		if (m_rDoorParameters != null)
		{
			m_rDoorParameters.onHandleTypeIndexChange -= OnHandleTypeIndexChange;
		}
	}
	
	private void OnHandleTypeIndexChange()
	{
		// HandleTypeIndex indexes meshByHandleTypes directly, so the list needs one mesh per
		// handle type, in index order.
		var selectedMesh = meshByHandleTypes[m_rDoorParameters.HandleTypeIndex];
		foreach (var vertexColor in vertexColors)
		{
			vertexColor.SharedMesh = selectedMesh;	
		}
	}
}
