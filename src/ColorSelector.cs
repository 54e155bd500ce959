using UnityEngine;
using System;

/// <summary>
/// A color squares displayed by ColorSelectors view.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/ColorSelector/AccessoryColorSelector")]
public class ColorSelector : MonoBehaviour
{
    // Public.
    public gkVertexColor colorRendererVertexColor;
    public gkButton selectorButton;
    public Transform selection;
    public Transform selectionAnchor;
    public gkTextMeshColor infosTextMesh;

	/// <summary>
	/// Gets the selector's index.
	/// </summary>
	/// <value>
	/// The selector's index.
	/// </value>
	public int SelectorIndex
	{
		get
		{
			return m_iSelectorIndex;
		}
	}
	
	/// <summary>
	/// Gets the color.
	/// </summary>
	/// <value>
	/// The color.
	/// </value>
	public Color Color
	{
		get
		{
            return m_rColorItem.color;
		}
	}

    /// <summary>
    /// Gets or sets the color item.
    /// </summary>
    /// <value>
    /// The color item.
    /// </value>
    public ColorItem ColorItem
    {
        get
        {
            return m_rColorItem;
        }
        set
        {
            if (m_rColorItem != value)
            {
                m_rColorItem = value;
                OnColorItemChange();
            }
        }
    }

    /// <summary>
    /// Initialize
    /// </summary>
    /// <param name="a_rColorSelectors">Associated parent.</param>
    /// <param name="a_rColorItem">The color handles by this selector.</param>
    /// <param name="a_iSelectorIndex">Index of the selector.</param>
    public void Initialize(ColorSelectors a_rColorSelectors, ColorItem a_rColorItem, int a_iSelectorIndex)
	{
		m_rColorSelectors = a_rColorSelectors;
        ColorItem = a_rColorItem;
		m_iSelectorIndex = a_iSelectorIndex;
        OnUnselect();
	}

    /// <summary>
    /// Called by parent (component ColorSelectors) when this selection is unselected.
    /// </summary>
    public void OnUnselect ()
	{
        infosTextMesh.gameObject.SetActive(false);
	}
	
    /// <summary>
    /// Called by parent (component ColorSelectors) when this selection is selected.
    /// </summary>
    public void OnSelect ()
	{
		selection.parent = selectionAnchor;
		selection.localPosition = Vector3.zero;
		selection.localRotation = Quaternion.identity;
		selection.localScale = Vector3.one;

		string sInfos = string.Empty;
		switch(m_rColorItem.paintType)
		{
		case EPaintType.Aluzinc: sInfos = "*" + Localisation.GetString("ConstructionTerms_Aluzinc"); break;
		}
        
        if (sInfos == string.Empty)
        {
            infosTextMesh.gameObject.SetActive(false);
        }
        else
        {
            infosTextMesh.SetText(sInfos);
            infosTextMesh.gameObject.SetActive(true);
        }
	}
	
	// MonoBehaviour.
	private void Awake ()
	{
		selectorButton.onDown += OnDown;
	}
	
	// MonoBehaviour.
	private void OnDestroy ()
	{
		selectorButton.onDown -= OnDown;	
	}
	
	private void OnDown ()
	{
		m_rColorSelectors.Select(this);	
	}
	
	private void OnColorItemChange ()
	{
        colorRendererVertexColor.VertexColor = m_rColorItem.color;
	}
	
	private ColorItem m_rColorItem;
	private ColorSelectors m_rColorSelectors;
	private int m_iSelectorIndex;
	private Color m_oColor;

}
