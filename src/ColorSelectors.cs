using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Displayer of all accessory's possible color.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/ColorSelector/AccessoryColorSelectors")]
public class ColorSelectors : MonoBehaviour
{
    // Public.
    public ColorSelector colorSelectorModel;
    public gkTextMeshColor colorNameTextMesh;
	public Transform colorSelectorAnchor;

    /// <summary>
    /// The vertical distance between color selectors .
    /// </summary>
	public float spaceBetweenSelector = 1.0f;

    /// <summary>
    /// The index of the color handled by these selectors.
    /// </summary>
	public int colorIndex;

    /// <summary>
    /// Selects the specified a_rColorSelector.
    /// </summary>
    /// <param name="a_rColorSelector">The selector.</param>
	public void Select (ColorSelector a_rColorSelector)
	{
		if (m_rSelectedColorSelector != a_rColorSelector)
		{
			if (m_rSelectedColorSelector != null)
            {
                m_rSelectedColorSelector.OnUnselect();
            }
			m_rSelectedColorSelector = a_rColorSelector;
			m_rSelectedColorSelector.OnSelect();
			OnColorSelection();
		}
	}
	
    /// <summary>
    /// Initialize instance.
    /// </summary>
    /// <param name="a_rAccessoryColors">The possible colores ( sets of colors ).</param>
    /// <param name="a_iColorIndex">Index of the color.</param>
    /// <param name="a_iColorValueIndex">Index of the color value.</param>
    /// <param name="a_rOnColorSelection">The callback when selection change.</param>
    /// <param name="a_iMaxColorByLine">The max color by line.</param>
    /// <param name="a_fSpaceBetweenLine">The vertical distance between lines.</param>
    /// <param name="a_bDisplayColorName">If set to <c>true</c> [a_b display color name].</param>
	public void Initialize (ColorsParameters a_rAccessoryColors, int a_iColorIndex, int a_iColorValueIndex, Action<int, int> a_rOnColorSelection, int a_iMaxColorByLine, float a_fSpaceBetweenLine, bool a_bDisplayColorName = false)
	{
		m_rOnColorSelection = a_rOnColorSelection;

		colorSelectorModel.gameObject.SetActive(false);
		if (a_bDisplayColorName)
		{
            colorNameTextMesh.gameObject.SetActive(true);
			colorNameTextMesh.SetText(Localisation.GetString("Configuration_AccessoryColors_" + a_rAccessoryColors.name));
		}
		else
		{
            colorNameTextMesh.gameObject.SetActive(false);
		}

		colorIndex = a_iColorIndex;
		CreateColorSelectors(a_rAccessoryColors.ColorsList, a_iMaxColorByLine, a_fSpaceBetweenLine);
		Select(a_iColorValueIndex);
	}
	
    /// <summary>
    /// Calls the on color selection callback.
    /// </summary>
	private void OnColorSelection ()
	{
		if (m_rOnColorSelection != null)
        {
            m_rOnColorSelection(colorIndex, m_rSelectedColorSelector.SelectorIndex);
        }
	}

    /// <summary>
    /// The selection specified via his index.
    /// </summary>
    /// <param name="a_iColorValueIndex">The index.</param>
	public void Select (int a_iColorValueIndex)
	{
		a_iColorValueIndex = Mathf.Clamp(a_iColorValueIndex, 0, m_oColorSelectors.Count-1);
		Select(m_oColorSelectors[a_iColorValueIndex]);
	}

    /// <summary>
    /// Clears the color selections and destroy all colors selectors.
    /// </summary>
	private void ClearColorSelectors ()
	{
		foreach (ColorSelector rColorSelector in m_oColorSelectors)
		{
			Destroy (rColorSelector.gameObject);
		}
		m_oColorSelectors.Clear();
	}

    /// <summary>
    /// Creates the color selectors.
    /// </summary>
    /// <param name="a_rColorItems">Color items.</param>
    /// <param name="a_iMaxColorByLine">The max color by line.</param>
    /// <param name="a_fSpaceBetweenLine">The space between line.</param>
	private void CreateColorSelectors (List<ColorItem> a_rColorItems, int a_iMaxColorByLine, float a_fSpaceBetweenLine)
	{
		ClearColorSelectors();

		int iColorValueIndex = 0;
		foreach (ColorItem rColorItem in a_rColorItems)
		{
			ColorSelector rColorSelector = CreateColorSelector(iColorValueIndex, rColorItem, iColorValueIndex, a_iMaxColorByLine, a_fSpaceBetweenLine);
			m_oColorSelectors.Add(rColorSelector);
			iColorValueIndex++;
		}
	}

    /// <summary>
    /// Creates the color selector.
    /// </summary>
    /// <param name="a_iColorSelectorIndex">Index of the position.</param>
    /// <param name="a_rColorItem">The color item.</param>
    /// <param name="a_iColorValueIndex">Index of the color value.</param>
    /// <param name="a_iMaxColorByLine">The max color by line.</param>
    /// <param name="a_fSpaceBetweenLine">The space between line.</param>
    /// <returns>The color selector.</returns>
	private ColorSelector CreateColorSelector (int a_iColorSelectorIndex, ColorItem a_rColorItem, int a_iColorValueIndex, int a_iMaxColorByLine, float a_fSpaceBetweenLine)
	{
        m_iMaxColorByLine = a_iMaxColorByLine;
        m_fSpaceBetweenLine = a_fSpaceBetweenLine;

		ColorSelector rColorSelector = Instantiate(colorSelectorModel);
		rColorSelector.gameObject.SetActive(true);
		PlaceColorSelector(a_iColorSelectorIndex, rColorSelector);

        rColorSelector.Initialize(this, a_rColorItem, a_iColorValueIndex);
		return rColorSelector;
	}

    /// <summary>
    /// Places the color selector.
    /// </summary>
    /// <param name="a_iColorSelectorIndex">Index of the color selector.</param>
    /// <param name="a_rColorSelector">The color selector.</param>
	private void PlaceColorSelector (int a_iColorSelectorIndex, ColorSelector a_rColorSelector)
	{
		Transform rColorSelectorTransform = a_rColorSelector.transform;
		rColorSelectorTransform.parent = colorSelectorAnchor;
		rColorSelectorTransform.localPosition = new Vector3(spaceBetweenSelector * (a_iColorSelectorIndex % m_iMaxColorByLine), - m_fSpaceBetweenLine * (a_iColorSelectorIndex / m_iMaxColorByLine), 0.0f);
		rColorSelectorTransform.localRotation = Quaternion.identity;
		rColorSelectorTransform.localScale = Vector3.one;
	}
	
	// Selectors manages by this object.
	private List<ColorSelector> m_oColorSelectors = new List<ColorSelector>();
	
	// Callback to call when colors are changed.
	private Action<int, int> m_rOnColorSelection;
	
	private int m_iMaxColorByLine;
	private float m_fSpaceBetweenLine;
	private ColorSelector m_rSelectedColorSelector;
}
