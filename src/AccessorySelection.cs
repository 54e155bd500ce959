/*
 * Keeps an overlay on whichever accessory is selected. Select stores the accessory, shows or hides
 * the overlay's GameObject, snaps the overlay onto the accessory, and then raises onSelect with
 * the resulting active state. While the overlay is active, LateUpdate copies the accessory's pose
 * onto it every frame and asks the size handles to re-place themselves. Other selection components
 * read the state through SelectedAccessory and IsSelectionActive.
 */
using System;
using UnityEngine;

// La sélection des accessoires se fait overlay des objets.
// On utilisera des assets communs à tous les accessoires : bordures, poignées, etc.

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelection")]
public class AccessorySelection : MonoBehaviour
{
    /// <summary>
    /// Raised at the end of Select with IsSelectionActive; the size handles component subscribes to
    /// it.
    /// </summary>
    public Action<bool> onSelect;

    public AccessorySelectionSizeHandles accessorySelectionSizeHandles;

    private Accessory m_rSelectedAccessory = null;
    private bool m_bIsSelectionActive = false;

    #region Accessors
    public Accessory SelectedAccessory
    {
        get { return m_rSelectedAccessory; }
    }
    #endregion

    #region Accessors
    public bool IsSelectionActive
    {
        get { return m_bIsSelectionActive; }
    }
    #endregion

    /// <summary>
    /// Parents the overlay under the accessory with an identity local transform, so that after
    /// unparenting it keeps the accessory's world position, rotation and scale. A selected
    /// accessory is required.
    /// </summary>
    public void UpdatePlacement()
    {
        // Align on the selected accessory
        transform.parent = m_rSelectedAccessory.transform;
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;
        transform.parent = null; // Undo parenting = remove all transformations
    }

    public void Select( Accessory a_rAccessory )
    {
        // Unity's overloaded equality treats a destroyed component as null, so a call arriving
        // after destruction returns without touching any state.
        if (this == null)
        {
            return;
        }

        m_rSelectedAccessory = a_rAccessory;

        if (m_rSelectedAccessory != null)
        {
            Activate(true);
            UpdatePlacement();
        }
        else
        {
            Activate(false);
        }

        if (onSelect != null)
        {
            onSelect(m_bIsSelectionActive);
        }
    }
    
    private void Awake()
    {
        Activate(false);
    }

    private void LateUpdate()
    {
        if (m_bIsSelectionActive && m_rSelectedAccessory != null)
        {
            UpdatePlacement();
            accessorySelectionSizeHandles.InitializeHandlesPositions(); // Ajouté uniquement pour le forbidden zone...
        }
    }

    private void Activate(bool a_bActivate)
    {
        if (a_bActivate)
        {
            m_bIsSelectionActive = true;
            gameObject.SetActive(true);
        }
        else
        {
            m_bIsSelectionActive = false;
            gameObject.SetActive(false);
        }
    }
}
