/*
 * Mirrors a check box onto a ControlEnableState. It subscribes to onCheck in Awake and
 * unsubscribes in OnDestroy. EnableStateSelf is set to the check value, or to its inverse when
 * enableWhenChecked is false.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/EnableStateAccordinglyToCheckBox")]
public class EnableStateAccordinglyToCheckBox : MonoBehaviour
{
    public ControlEnableState controlEnableState;
    public CheckBox checkBox;
    public bool enableWhenChecked = true;

    private void Awake()
    {
        checkBox.onCheck += OnCheck;
        UpdateEnableState();        
    }

    private void OnDestroy()
    {
        checkBox.onCheck -= OnCheck;
    }

    private void OnCheck(bool a_bChecked)
    {
        UpdateEnableState();
    }

    private void UpdateEnableState()
    {
        var l_bChecked = checkBox.Check;
        controlEnableState.EnableStateSelf = (enableWhenChecked ? l_bChecked : !l_bChecked);
    }
}
