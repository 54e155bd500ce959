/*
 * Enables or disables each listed button component to match the effective state of a
 * ControlEnableState, both in Awake and on each later state change.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/ButtonEnableStateManager")]
public class ButtonEnableStateManager : MonoBehaviour
{
    public ControlEnableState controlEnableState;

    public List<gkButton> buttons;

    void Awake()
    {
        controlEnableState.onEnableStateChange += OnEnableStateChange;
        // The current state is applied at once, because the event fires only on later changes.
        OnEnableStateChange(controlEnableState.EnableState);
    }

    void OnDestroy()
    {
        controlEnableState.onEnableStateChange -= OnEnableStateChange;
    }

    private void OnEnableStateChange(bool enableState)
    {
        foreach(gkButton oButton in buttons)
        {
            oButton.enabled = enableState;
        }
    }
}
