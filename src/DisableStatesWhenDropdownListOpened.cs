/*
 * Sets the own enable state of each listed control to the inverse of the dropdown's Opened flag,
 * once in Awake and again on each onOpen event; the handler reads Opened and ignores the event
 * argument.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/DisableStatesWhenDropdownListOpened")]
public class DisableStatesWhenDropdownListOpened : MonoBehaviour
{
    public List<ControlEnableState> controlEnableStates;
    public DropdownList dropDownList;

    void Awake()
    {
        dropDownList.onOpen += OnOpen;
        UpdateEnableStates();
    }

    void OnDestroy()
    {
        dropDownList.onOpen -= OnOpen;
    }

    private void OnOpen(bool a_bOpen)
    {
        UpdateEnableStates();
    }

    private void UpdateEnableStates()
    {
        bool bEnableState = !dropDownList.Opened;

        foreach(ControlEnableState oControlEnableState in controlEnableStates)
        {
            oControlEnableState.EnableStateSelf = bEnableState;
        }
    }
}
