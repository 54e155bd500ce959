/*
 * Binds a checkbox to the window spacing flag of the selected accessory. Selection events cache
 * that accessory's window row parameters and copy the stored flag into the checkbox. The cache is
 * null when nothing is selected or the accessory has no parameters. While the cache is set, each
 * LateUpdate re-evaluates whether spacing is possible and enables or disables the control. Ticking
 * the box writes the value back to the selected accessory.
 */
using UnityEngine;

/// <summary>
/// Component used to enable or disable the window spacing option on a home.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/EnableWindowSpacingCheckBox")]
public class EnableWindowSpacingCheckBox : MonoBehaviour
{
    public CheckBox checkBox;
    public ControlEnableState checkBoxEnableState;

    // MonoBehaviour.
    void Awake()
    {
        checkBox.onCheck += OnCheck;
        AccessorySelectionManager.Instance.accessorySelection.onSelect += OnSelect;
        // Syncs with any selection that already exists when this component wakes.
        OnSelect(AccessorySelectionManager.Instance.IsThereAnAccessorySelected);
    }

    // MonoBehaviour.
    void OnDestroy()
    {
        checkBox.onCheck -= OnCheck;
        AccessorySelectionManager.Instance.accessorySelection.onSelect -= OnSelect;
    }

    // MonoBehaviour.
    void LateUpdate()
    {
        if (m_rSelectedAccessoryWindowParameters != null)
        {
            // Runs every frame, so the enabled state follows the parameters without needing a
            // change event.
            UpdateEnableState();
        }
    }

    void OnSelect(bool a_bSelect)
    {
        if (a_bSelect)
        {
            Accessory rAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
            m_rSelectedAccessoryWindowParameters = rAccessory.windowRowParameters;
            if (m_rSelectedAccessoryWindowParameters != null)
            {
                checkBox.Check = m_rSelectedAccessoryWindowParameters.EnableWindowSpacing;
                UpdateEnableState();
            }
        }
        else
        {
            // Clearing the cache stops LateUpdate from evaluating a deselected accessory.
            m_rSelectedAccessoryWindowParameters = null;
        }
    }

    void OnCheck(bool a_bCheck)
    {
        Accessory rAccessory = AccessorySelectionManager.Instance.SelectedAccessory;
        // Writes through the current selection rather than through the cached parameters.
        rAccessory.windowRowParameters.EnableWindowSpacing = a_bCheck;
    }

    void UpdateEnableState()
    {
        checkBoxEnableState.EnableStateSelf = m_rSelectedAccessoryWindowParameters.IsWindowSpacingPossible();
    }

    private WindowRowParameters m_rSelectedAccessoryWindowParameters = null;
}
