using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Manager of accessories' dimensions arrows.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/DimensionsArrow/AccessoriesDimensionsArrows")]
public class AccessoriesDimensionsArrows : MonoBehaviour
{
    // Public.
    public AccessoryDimensionsArrows dimensionsArrowsModel;
    public Transform arrowsAnchor;

	/// <summary>
	/// Gets the instance.
	/// </summary>
	/// <value>
	/// The instance.
	/// </value>
	public static AccessoriesDimensionsArrows Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	/// <summary>
	/// Displaies an accessor's dimension arrows.
	/// </summary>
	/// <param name="a_rAccessory">The accessor concerned.</param>
	public void DisplayArrows (Accessory a_rAccessory)
	{
		m_oAccessoryToDisplayThisFrame.Add(a_rAccessory);
	}
	
	// MonoBehaviour.
	private void Awake ()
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
		
		dimensionsArrowsModel.gameObject.SetActive(false);
		arrowsAnchor.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Actives or deactives Dimensions arrows.
	/// </summary>
	/// <param name="a_bActive">if set to <c>true</c> activate dimensions arrows.</param>
	public void Active (bool a_bActive)
	{
		arrowsAnchor.gameObject.SetActive(a_bActive);
	}
	
	// MonoBehaviour.
	private void LateUpdate ()
	{
		UpdateDimensionsArrows();
	}
	
	private void UpdateDimensionsArrows ()
	{
		// Remove infos about accessory that are no more necessary to display, and destroy his dimensions arrows.
		for (int i=m_oDimensionsArrowsList.Count-1 ; i>=0 ; i--)
		{
			AccessoryDimensionsArrows rDimensionsArrows = m_oDimensionsArrowsList[i];
			if (!m_oAccessoryToDisplayThisFrame.Contains(rDimensionsArrows.Accessory))
			{
				Destroy(rDimensionsArrows.gameObject);
				m_oDimensionsArrowsList.RemoveAt(i);
			}
		}

		// Add new accessory's dimensions arrows list that need to be displayed thisframe.
		foreach (Accessory rAccessory in m_oAccessoryToDisplayThisFrame)
		{
			if (m_oDimensionsArrowsList.Find(item => (rAccessory == item.Accessory)) == null)
			{
				AccessoryDimensionsArrows rDimensionsArrows = CreateDimensionsArrows(rAccessory);
				m_oDimensionsArrowsList.Add(rDimensionsArrows);
			}
		}
		Active(m_oDimensionsArrowsList.Count > 0);
		m_oAccessoryToDisplayThisFrame.Clear();
	}
	
	private void ClearDimensionsArrowsList ()
	{
		foreach (AccessoryDimensionsArrows rDimensionsArrows in m_oDimensionsArrowsList)
		{
			Destroy(rDimensionsArrows.gameObject);
		}
		m_oDimensionsArrowsList.Clear();
	}
	
	private AccessoryDimensionsArrows CreateDimensionsArrows (Accessory a_rSelectedAccessory)
	{
		AccessoryDimensionsArrows rDimensionsArrows = Instantiate(dimensionsArrowsModel);
		rDimensionsArrows.gameObject.SetActive(true);
		Transform rDimensionsArrowsTransform = rDimensionsArrows.transform;
		rDimensionsArrowsTransform.parent = arrowsAnchor;
		rDimensionsArrowsTransform.localPosition = Vector3.zero;
        rDimensionsArrowsTransform.localRotation = Quaternion.identity;
        rDimensionsArrowsTransform.localScale = Vector3.one;
		rDimensionsArrows.Initialize(a_rSelectedAccessory);
		return rDimensionsArrows;
	}
	
	private static AccessoriesDimensionsArrows ms_oInstance;
	
	private List<AccessoryDimensionsArrows> m_oDimensionsArrowsList = new List<AccessoryDimensionsArrows>();
	
	// Accessories' dimension arrows that need to be displayed this frame.
	private List<Accessory> m_oAccessoryToDisplayThisFrame = new List<Accessory>();
}
