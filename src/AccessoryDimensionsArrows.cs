/*
 * Builds the dimension arrows for one accessory, one child arrow for each arrow type that the
 * accessory's wall frame display filter accepts. AccessoriesDimensionsArrows instantiates this
 * object from a hidden model and then calls Initialize once. Initialize stores the accessory and
 * then builds the arrows. Each arrow is a copy of dimensionArrowModel, parented under this object
 * and given the accessory and its own type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Represents an accessor's dimensions arrows.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/DimensionsArrow/AccessoryDimensionsArrows")]
public class AccessoryDimensionsArrows : MonoBehaviour
{
    // Public.
    public AccessoryDimensionArrow dimensionArrowModel;

	/// <summary>
	/// Gets the accessory.
	/// </summary>
	/// <value>
	/// The accessory.
	/// </value>
	public Accessory Accessory
	{
		get
		{
			return m_rAccessory;
		}
	}

	/// <summary>
	/// Initialize this component.
	/// </summary>
	/// <param name="a_rAccessory">A accessor's transform to follow.</param>
	public void Initialize (Accessory a_rAccessory)
	{
		m_rAccessory = a_rAccessory;
		// The accessory must be stored first, because CreateDimensionsArrows reads the display
		// filter through it.
		CreateDimensionsArrows();
	}
	
	// MonoBehaviour
	private void Awake ()
	{
		dimensionArrowModel.gameObject.SetActive(false);
	}
	
	private void ClearDimensionsArrows ()
	{
		foreach (AccessoryDimensionArrow rAccessoryDimensionArrow in m_oDimensionsArrows)
		{
			Destroy(rAccessoryDimensionArrow.gameObject);
		}
		m_oDimensionsArrows.Clear();
	}
	
	private void CreateDimensionsArrows ()
	{
		WallFrameDisplayFilter rWallFrameDisplayFilter = m_rAccessory.accessorySelectionParameters.wallFramesDisplayer.wallFramesDisplayFilter;
		// Clearing first means a second Initialize replaces the arrows instead of adding
		// duplicates.
		ClearDimensionsArrows();
		// Walks every enum value below Count. For example, if the filter accepts only Width and
		// PositionX, exactly two arrows are created.
		for (int i=0, l=(int)EArrowDimensionType.Count ; i<l ; i++)
		{
			EArrowDimensionType eArrowDimensionType = (EArrowDimensionType)i;
			if (rWallFrameDisplayFilter.MustDisplayArrow(eArrowDimensionType, m_rAccessory))
			{
				CreateDimensionArrow(eArrowDimensionType);
			}
		}
	}
	
	private void CreateDimensionArrow (EArrowDimensionType a_eArrowDimensionType)
	{
		AccessoryDimensionArrow rAccessoryDimensionArrow = Instantiate(dimensionArrowModel);
		// Copies of the model stay inactive after Awake hid it, so each copy must be switched on.
		rAccessoryDimensionArrow.gameObject.SetActive(true);
		Transform rDimensionArrowTransform = rAccessoryDimensionArrow.transform;
		rDimensionArrowTransform.parent = this.transform;
		// A zeroed local transform puts each arrow at this object's origin, and the arrow then
		// places its own anchor.
		rDimensionArrowTransform.localPosition = Vector3.zero;
        rDimensionArrowTransform.localRotation = Quaternion.identity;
        rDimensionArrowTransform.localScale = Vector3.one;
		rAccessoryDimensionArrow.Initialize(m_rAccessory, a_eArrowDimensionType);
		m_oDimensionsArrows.Add(rAccessoryDimensionArrow);
	}
	
	private Accessory m_rAccessory;
	private List<AccessoryDimensionArrow> m_oDimensionsArrows = new List<AccessoryDimensionArrow>();
}
