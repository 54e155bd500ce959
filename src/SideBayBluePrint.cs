/*
 * One clickable bay rectangle in the blueprint. Initialize places and scales it to the bay frame
 * and records its side-wall bay index. Pressing its button makes that index the selector's
 * selection, and on each selection event the bay shows its selection renderer only if its index
 * matches.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/SideBayBluePrint")]
public class SideBayBluePrint : MonoBehaviour
{
    public GameObject selectionRenderer;
    public gkButton selectionButton;

    private int m_iSideWallBayIndex = 0;

    public void Initialize(Vector2 a_f2Center, Vector2 a_f2Size, int a_iSideWallBayIndex)
    {
        transform.localPosition = a_f2Center;
        transform.localScale = a_f2Size;
        m_iSideWallBayIndex = a_iSideWallBayIndex;

        // Checked here because the renderer recreates bays on every rebuild; a new bay must show
        // the current selection before any selection event arrives.
        UpdateSelectedState();
    }

    void Awake()
    {
        selectionButton.onDown += OnSelectionButtonDown;
        BluePrintSideWallBaySelector.onBluePrintSideBaySelect += OnBluePrintSideBaySelect;
    }

    void OnDestroy()
    {
        selectionButton.onDown -= OnSelectionButtonDown;
        BluePrintSideWallBaySelector.onBluePrintSideBaySelect -= OnBluePrintSideBaySelect;
    }

    private void UpdateSelectedState()
    {        
        selectionRenderer.SetActive(m_iSideWallBayIndex == 
            BluePrintSideWallBaySelector.Instance.SelectedSideWallBayIndex);
    }

    private void OnSelectionButtonDown()
    {
        BluePrintSideWallBaySelector.Instance.SelectedSideWallBayIndex = m_iSideWallBayIndex;
    }

    private void OnBluePrintSideBaySelect(int a_iIndex)
    {
        UpdateSelectedState();
    }
}
