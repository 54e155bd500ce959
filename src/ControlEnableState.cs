/*
 * Combines the control's own enable flag with an optional parent's effective state; the control
 * counts as enabled only when both are true. onEnableStateChange fires only when that combined
 * value actually changes. Each child subscribes to its parent in Start, so a change cascades down
 * a chain of these components.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/ControlEnableState")]
public class ControlEnableState : MonoBehaviour
{
    public System.Action<bool> onEnableStateChange;

    public ControlEnableState parentEnableState;

    /// <summary>
    /// Both flags start true, so a control that stays enabled raises no event at startup.
    /// </summary>
    private bool m_bEnableStateSelf = true;
    private bool m_bEnableStateInHierarchy = true;

    /// <summary>
    /// Shortcut to EnableStateInHierarchy.
    /// </summary>
    public bool EnableState
    {
        get { return m_bEnableStateInHierarchy; }
    }

    public bool EnableStateSelf
    {
        get { return m_bEnableStateSelf; }

        set {
            m_bEnableStateSelf = value;
            // Setting the own flag recomputes the effective state against the parent's current
            // value.
            UpdateEnableStateInHierarchy(ParentEnableState);
        }
    }

    private bool ParentEnableState
    {
        get {
            if(parentEnableState == null)
            {
                return true;
            }

            return parentEnableState.EnableState;
        }
    }

    void Start()
    {
        if(parentEnableState != null)
        {
            parentEnableState.onEnableStateChange += OnParentEnableStateChange;
            UpdateEnableStateInHierarchy(parentEnableState.EnableState);
        }
        else
        {
            // With no parent, passing the control's own flag as the parent value gives the same
            // result as passing true.
            UpdateEnableStateInHierarchy(m_bEnableStateSelf);
        }
    }

    void OnDestroy()
    {
        if(parentEnableState != null)
        {
            parentEnableState.onEnableStateChange -= OnParentEnableStateChange;
        }
    }

    private void OnParentEnableStateChange(bool a_bParentEnableState)
    {
        UpdateEnableStateInHierarchy(a_bParentEnableState);
    }

    private void OnEnableStateChange(bool a_bEnableState)
    {
        if(onEnableStateChange != null)
        {
            onEnableStateChange(a_bEnableState);
        }
    }

    private void UpdateEnableStateInHierarchy(bool a_bParentEnableState)
    {
        bool bEnableStateInHierarchy = 
            ComputeEnableStateInHierarchy(a_bParentEnableState, m_bEnableStateSelf);

        // The event is raised only when the effective state actually flips, which stops a cascade
        // at children whose state doesn't change.
        if(bEnableStateInHierarchy != m_bEnableStateInHierarchy)
        {
            m_bEnableStateInHierarchy = bEnableStateInHierarchy;
            OnEnableStateChange(m_bEnableStateInHierarchy);
        }
    }

    /// <summary>
    /// Example: if its own flag is false, the result is false whatever the parent says; if it is
    /// true, the result is the parent's value.
    /// </summary>
    private static bool ComputeEnableStateInHierarchy(
        bool a_bParentEnableState, bool a_bEnableStateSelf)
    {
        if(!a_bEnableStateSelf)
        {
            return false;
        }

        return a_bParentEnableState;
    }
}
