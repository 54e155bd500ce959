/*
 * Singleton that owns the current accessory choice. Select tells the old and new accessories
 * through OnSelect and passes the choice on to the AccessorySelection overlay. Update watches for
 * the selected accessory being destroyed and then hides the overlay.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelectionManager")]
public class AccessorySelectionManager : MonoBehaviour
{
    public AccessorySelection accessorySelection;

    private Accessory m_rSelectedAccessory = null;
    private bool m_bSelect = false; // Objet sélectionné

    #region Accessors
    public Accessory SelectedAccessory
    {
        get { return m_rSelectedAccessory; }
    }
    #endregion

    #region Accessors
    public bool IsThereAnAccessorySelected
    {
        get { return m_rSelectedAccessory != null; }
    }
    #endregion

    public bool IsSelected(Accessory a_rAccessory)
    {
        return (m_rSelectedAccessory == a_rAccessory);
    }

    public void Select(Accessory a_rAccessory)
    {
        // Selecting the current accessory again does nothing, so neither OnSelect nor the overlay
        // is called twice.
        if (a_rAccessory != m_rSelectedAccessory)
        {
            if (m_rSelectedAccessory != null)
            {
                m_rSelectedAccessory.OnSelect(false);
            }

            m_rSelectedAccessory = a_rAccessory;
            if (m_rSelectedAccessory != null)
            {
                m_rSelectedAccessory.OnSelect(true);
                m_bSelect = true;
                accessorySelection.Select(m_rSelectedAccessory);
            }
            else
            {
                m_bSelect = false;
                accessorySelection.Select(null);
            }
        }
    }

    private static AccessorySelectionManager ms_oInstance;
    public static AccessorySelectionManager Instance
    {
        get { return ms_oInstance; }
    }

    private void Awake()
    {
        if (ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            Debug.LogWarning("A singleton can only be instantiated once!");
            // The first instance to wake wins; any later one removes its whole GameObject.
            Destroy(gameObject);
            return;
        }
    }

    // Unselect when the selected accessory is destructed
    private void Update()
    {
        // m_bSelect stays true while the reference turns null under Unity's equality once the
        // accessory is destroyed. That difference detects the destruction, after which only the
        // overlay is cleared.
        if (m_bSelect && m_rSelectedAccessory == null)
        {
            m_bSelect = false;
            accessorySelection.Select(null);
        }
    }
}
