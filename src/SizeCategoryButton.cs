/*
 * Button for one size category. It labels itself with the enum name, selects its category when
 * pressed, and shows selectedColor only while its category is the current one. It disables itself
 * when no SizeCategory instance exists at Start.
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/SizeCategory/SizeCategoryButton")]
public class SizeCategoryButton : MonoBehaviour
{
    public ESizeCategory sizeCategory;
    public gkButton button;
    public gkVertexColor vertexColor;
    public TextMesh sizeCategoryLabelTextMesh;
    public Color selectedColor = Color.white;
    public Color notSelectedColor = Color.black;

    /// <summary>
    /// Set only after the subscriptions succeed, so OnDestroy skips unsubscribing when Start
    /// returned early.
    /// </summary>
    private bool m_bStarted;

    void Start()
    {
        if( null == SizeCategory.Instance)
        {
            enabled = false;
            return;
        }

        m_bStarted = true;
        sizeCategoryLabelTextMesh.text = sizeCategory.ToString();
        SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorySelection;
        button.onDown += OnDown;
        OnSizeCategorySelection();
    }

    void OnDestroy()
    {
        if( !m_bStarted)
        {
            return;
        }
        SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorySelection;
        button.onDown -= OnDown;
    }

    private void OnSizeCategorySelection()
    {
        if( SizeCategory.Instance.SelectedSizeCategory == sizeCategory)
        {
            vertexColor.VertexColor = selectedColor;
        }
        else
        {
            vertexColor.VertexColor = notSelectedColor;
        }
    }

    private void OnDown()
    {
        // Pressing the button of the category already selected raises no event, because
        // SelectSizeCategory ignores repeats.
        SizeCategory.Instance.SelectSizeCategory( sizeCategory);
    }
}
