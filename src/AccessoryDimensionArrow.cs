using UnityEngine;

/// <summary>
/// Display dimensions of an accessory around it.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/DimensionsArrow/AccessoryDimensionArrow")]
public class AccessoryDimensionArrow : MonoBehaviour
{
    // Public.
	public Transform arrowAnchor;
	public Transform arrowOrientation;
	public Transform arrowOffset;
	public Transform arrowHead;
	public Transform arrowBody;
	public Transform dimensionValue;
    public gkTextMeshColor dimensionValueTextMesh;
	public float arrowHeadSize = 0.1f;
	public float arrowWidth = 0.05f;
	public float arrowOffsetValue = 1.0f;
	public float dimensionValueOffsetValue = 0.2f;
	public float dimensionValueSize = 0.2f;

	/// <summary>
	/// Initialize this component.
	/// </summary>
	/// <param name="a_rAccessory">The accessory concerned.</param>
	/// <param name="a_eArrowDimensionType">The arrow type.</param>
	public void Initialize (Accessory a_rAccessory, EArrowDimensionType a_eArrowDimensionType)
	{
		m_rAccessory = a_rAccessory;
		m_eArrowDimensionType = a_eArrowDimensionType;
		m_bInitialized = true;
		CreateArrowHeads();
		UpdateArrow();
	}

    /// <summary>
    /// Gets the width of the dimension in centimeters.
    /// </summary>
    /// <value>
    /// The width of the dimension in centimeters.
    /// </value>
	private int DimensionInCentimeters
	{
		get
		{
			return Mathf.RoundToInt(m_fArrowLength * 100.0f);
		}
	}

    /// <summary>
    /// Creates the arrow heads.
    /// </summary>
	private void CreateArrowHeads ()
	{
		m_oArrowHeadBegin = arrowHead;
		m_oArrowHeadEnd = CreateArrowHead();
	}
	
	// MonoBehaviour.
	private void LateUpdate ()
	{
		if (m_bInitialized && m_rAccessory != null)
        {
            UpdateArrow();
        }
	}
	
	private Transform CreateArrowHead ()
	{
		Transform rArrowHead = Instantiate(arrowHead);
		rArrowHead.parent = arrowHead.parent;
		rArrowHead.localPosition = arrowHead.localPosition;
		rArrowHead.localRotation = arrowHead.localRotation;
		rArrowHead.localScale = arrowHead.localScale;
		return rArrowHead;
	}
	
	private void UpdateArrow ()
	{
		UpdateAnchorPlacementAndGetArrowLength(out m_fArrowLength);
		UpdateArrowPlacement();
		UpdateDimensionValuePlacement();
		UpdateDimensionValueText();
		UpdateArrowVisibility();
	}

    /// <summary>
    /// Updates the arrow visibility.
    /// </summary>
	private void UpdateArrowVisibility ()
	{
		if (DimensionInCentimeters > 0)
        {
            arrowAnchor.gameObject.SetActive(true);
        }
        else
        {
			arrowAnchor.gameObject.SetActive(false);
        }
	}
	
	private void UpdateAnchorPlacementAndGetArrowLength (out float a_fArrowLength)
	{
		// A child object follow his parent.
		// -> Parent change because the anchor must be under the accessory to follow ! but his local matrix will change its alignment, must be the same as his parent in euclidean space.
		// -> At the and set again his parent, the local matrix will be the alignment of his parent.
		Transform rPreviousParentTransform = arrowAnchor.parent;
		arrowAnchor.parent = m_rAccessory.transform.parent;
		Vector3 f3ArrowPosition;
		ComputeArrowLengthAndPosition(out f3ArrowPosition, out a_fArrowLength);
		arrowAnchor.localPosition = f3ArrowPosition;
		arrowAnchor.localRotation = Quaternion.identity;
		arrowAnchor.localScale = Vector3.one;
		arrowAnchor.parent = rPreviousParentTransform;
	}
	
	private void UpdateArrowPlacement ()
	{
		float fArrowBodyLength = m_fArrowLength - (2.0f * arrowHeadSize);

		// Orientation & Offset.
		arrowOrientation.localRotation = Quaternion.Euler(0, 0, GetArrowOrientationAngle());
		arrowOffset.localPosition = new Vector3(0, GetArrowOffset(), 0);
		
		// Body.
		Vector3 f3BodyScale = arrowBody.localScale;
		f3BodyScale.x = fArrowBodyLength;
		f3BodyScale.y = arrowWidth;
		arrowBody.localScale = f3BodyScale;
		
		// Head.
		float fArrowHeadSideOffset = (m_fArrowLength - arrowHeadSize) * 0.5f;
		m_oArrowHeadBegin.localPosition = Vector3.left * fArrowHeadSideOffset;
		m_oArrowHeadBegin.localRotation = Quaternion.Euler(0, 0, 180);
		m_oArrowHeadBegin.localScale = Vector3.one * arrowHeadSize;
		m_oArrowHeadEnd.localPosition = Vector3.right * fArrowHeadSideOffset;
		m_oArrowHeadEnd.localRotation = Quaternion.identity;
		m_oArrowHeadEnd.localScale = Vector3.one * arrowHeadSize;
	}
	
	private void ComputeArrowLengthAndPosition (out Vector3 a_f3ArrowPosition, out float a_fArrowLength)
	{
		a_fArrowLength = 0.0f;
		a_f3ArrowPosition = Vector3.zero;
		Vector3 f3AccessoryPosition = m_rAccessory.transform.localPosition;
		switch (m_eArrowDimensionType)
		{
		// The length of the arrow for display the width of an accessory is the width of the accessory and the dimension is display over it.
		case EArrowDimensionType.Width:
			a_fArrowLength = m_rAccessory.size.Width;
			a_f3ArrowPosition = f3AccessoryPosition + (Vector3.up * m_rAccessory.size.Height * 0.5f);
			break;
		// The length of the arrow for display the height of an accessory is the height of the accessory and the dimension is display over it.
		case EArrowDimensionType.Height:
			a_fArrowLength = m_rAccessory.size.Height;
			a_f3ArrowPosition = f3AccessoryPosition + (Vector3.right * m_rAccessory.size.Width * 0.5f);
			break;
		case EArrowDimensionType.PositionX:
			Vector3 f3AccessoryLeftPosition = f3AccessoryPosition + (Vector3.left * m_rAccessory.size.Width * 0.5f);
			a_fArrowLength = f3AccessoryLeftPosition.x - GetAccessoryPlacementReferentialOrigin().x;
			a_f3ArrowPosition = f3AccessoryLeftPosition + (Vector3.left * a_fArrowLength * 0.5f);
            break;
		case EArrowDimensionType.PositionY:
			Vector3 f3AccessoryBottomPosition = f3AccessoryPosition + (Vector3.down * m_rAccessory.size.Height * 0.5f);
			a_fArrowLength = f3AccessoryBottomPosition.y - GetAccessoryPlacementReferentialOrigin().y;
			a_f3ArrowPosition = f3AccessoryBottomPosition + (Vector3.down * a_fArrowLength * 0.5f);
            break;
		}
	}
	
	private void UpdateDimensionValuePlacement ()
	{
		Vector3 f3LocalValueOffset = Vector3.up * dimensionValueOffsetValue;
		Vector3 f3WorldValueOffset = arrowOffset.TransformPoint(f3LocalValueOffset);
		Vector3 f3ParentValueOffset = dimensionValue.parent.InverseTransformPoint(f3WorldValueOffset);
		dimensionValue.localPosition = f3ParentValueOffset;
		dimensionValue.localRotation = Quaternion.identity;
		dimensionValue.localScale = Vector3.one * dimensionValueSize;
	}
	
	private void UpdateDimensionValueText ()
	{
        dimensionValueTextMesh.SetText(DimensionUtility.MetersToString_CentimetersPrecison(m_fArrowLength));
		
		switch (m_eArrowDimensionType)
		{
		case EArrowDimensionType.Width:
		case EArrowDimensionType.PositionX: dimensionValueTextMesh.TextMesh.anchor = TextAnchor.MiddleCenter; break;
		case EArrowDimensionType.Height:
		case EArrowDimensionType.PositionY: dimensionValueTextMesh.TextMesh.anchor = TextAnchor.MiddleLeft; break;
		}
	}
	
	private Vector3 GetAccessoryPlacementReferentialOrigin ()
	{
		return m_rAccessory.accessorySelectionParameters.placementReferential.GetPlacementReferentialOriginInSurfaceSpace(null, false);
	}
	
	private float GetArrowOrientationAngle ()
	{
		float fOrientationAngle = 0;
		switch (m_eArrowDimensionType)
		{
		case EArrowDimensionType.Width: fOrientationAngle = 0; break;
		case EArrowDimensionType.Height: fOrientationAngle = -90; break;
		case EArrowDimensionType.PositionX: fOrientationAngle = 0; break;
		case EArrowDimensionType.PositionY: fOrientationAngle = -90; break;
		}
		return fOrientationAngle;
	}
	
	private float GetArrowOffset ()
	{
		float fArrowOffset = 0.0f;
		switch (m_eArrowDimensionType)
		{
		case EArrowDimensionType.Width: fArrowOffset = arrowOffsetValue; break;
		case EArrowDimensionType.Height: fArrowOffset = arrowOffsetValue; break;
		case EArrowDimensionType.PositionX: fArrowOffset = 0.0f; break;
		case EArrowDimensionType.PositionY: fArrowOffset = 0.0f; break;
		}
		return fArrowOffset;
	}
	
	private EArrowDimensionType m_eArrowDimensionType;
	private Accessory m_rAccessory;
	private float m_fArrowLength;
	private Transform m_oArrowHeadBegin;
	private Transform m_oArrowHeadEnd;
	private bool m_bInitialized = false;
}
