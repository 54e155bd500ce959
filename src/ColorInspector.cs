using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base class for displaying an object's colors.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/ColorSelector/ColorInspector")]
public abstract class ColorInspector : MonoBehaviour
{
    // Public.
    public GameObject colorSection;
    public ColorSelectors colorSelectorsPrefab;

	// Protected.
	protected abstract SelectableColors GetSelectableColors ();
	
	// Protected.
	protected virtual bool MustDisplayColorNames ()
	{
		return true;
	}
	
	// Protected.
	protected void Active (bool a_bActive)
	{
		colorSection.SetActive(a_bActive);
	}

    /// <summary>
    /// Initialize the selector set.
    /// </summary>
	// Protected.
	protected bool Initialize ()
	{
		List<ColorsParameters> rColorParametersList = GetSelectableColors().GetColorParametersList(true);
		ClearColorSelectors();

		int iColorParameterIndex = 0;
		int iColorIndex = 0;
		foreach (ColorsParameters rColorsParameters in rColorParametersList)
		{
			if (rColorsParameters == null)
			{
				m_oColorSelectorsList.Add(null);
				iColorIndex++;
			}
			else if (rColorsParameters.HasColorChoice)
			{
				ColorSelectors rColorSelectors = CreateColorSelectors(iColorIndex, iColorParameterIndex, rColorsParameters);
				m_oColorSelectorsList.Add(rColorSelectors);
				iColorIndex++;
				iColorParameterIndex++;
			}
		}

		return (m_oColorSelectorsList.Count > 0);
	}
	
	private int GetCurrentColorValueIndex (int a_iColorIndex)
	{
		return GetSelectableColors().GetColorValueIndex(a_iColorIndex);
	}
	
	private void OnColorSelection (int a_iColorIndex, int a_iColorValueIndex)
	{
		GetSelectableColors().SetColor(a_iColorIndex, a_iColorValueIndex);
	}
	
	private void ClearColorSelectors ()
	{
		foreach (ColorSelectors rColorSelectors in m_oColorSelectorsList)
		{
			if (rColorSelectors != null)
			{
				Destroy(rColorSelectors.gameObject);
			}
		}
		m_oColorSelectorsList.Clear();
	}

    /// <summary>
    /// Create And Initialize one selector ( color square ).
    /// </summary>
    /// <param name="a_iColorIndex">The index of the color.</param>
    /// <param name="a_iPositionIndex">The index of the position of the color.</param>
    /// <param name="a_rAccessoryColorsParameters">The selected colors.</param>
    /// <returns>The selector.</returns>
	private ColorSelectors CreateColorSelectors (int a_iColorIndex, int a_iPositionIndex, ColorsParameters a_rAccessoryColorsParameters)
	{
		ColorSelectors rColorSelectors = Instantiate(colorSelectorsPrefab);
		rColorSelectors.gameObject.SetActive(true);
		PlaceColorSelectors(a_iPositionIndex, rColorSelectors);
		rColorSelectors.Initialize(a_rAccessoryColorsParameters, a_iColorIndex, GetCurrentColorValueIndex(a_iColorIndex), OnColorSelection, maxColorByLine, spaceBetweenLine, MustDisplayColorNames());
		return rColorSelectors;
	}

    /// <summary>
    /// Place the newly created color selector.
    /// </summary>
    /// <param name="a_iPositionIndex">The index of the position.</param>
    /// <param name="a_rColorSelectors">The selector.</param>
	private void PlaceColorSelectors (int a_iPositionIndex, ColorSelectors a_rColorSelectors)
	{
		Transform rColorSelectorsTransform = a_rColorSelectors.transform;
		rColorSelectorsTransform.parent = this.transform;
		rColorSelectorsTransform.localPosition = new Vector3(0.0f, -(spaceBetweenSelectors * a_iPositionIndex), 0.0f);
		rColorSelectorsTransform.localRotation = Quaternion.identity;
		rColorSelectorsTransform.localScale = Vector3.one;
	}

    /// <summary>
    /// The vertical distance between color selectors.
    /// </summary>
	public float spaceBetweenSelectors = 1.0f;

    /// <summary>
    /// The maximum color by line. Used to 'wrap' displaying.
    /// </summary>
    public int maxColorByLine = int.MaxValue;

    /// <summary>
    /// The vertical distance between colors into one selector.
    /// </summary>
    public float spaceBetweenLine = 1.0f;

	private List<ColorSelectors> m_oColorSelectorsList = new List<ColorSelectors>();
	
	private ColorSelectors m_rSelectedColorSelectors;
}
