using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// This is a simple scheduler used to manage UIControls
/// Controls are displayed by priority, the lowest priority is displayed before.
/// If multiple controls have the same priority they are displayed in the order where they registered.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/UIControlsScheduler")]
public class UIControlsScheduler : MonoBehaviour 
{
    private List<UIControl> m_oControlsSortedByPriorities=new List<UIControl>();
    private bool m_bIsPriorityDirty=false;
    private static UIControlsScheduler ms_oInstance=null;

    //-------------- Public functions
    /// <summary>
    /// Raises the update priority event.
    /// </summary>
    public static void OnUpdatePriority()
    {
        if(ms_oInstance!=null)
            ms_oInstance.m_bIsPriorityDirty=true;
    }

    /// <summary>
    /// Tries to register the specified a_rControl.
    /// </summary>
    /// <returns><c>true</c>, if to register was tryed, <c>false</c> otherwise.</returns>
    /// <param name="a_rControl">A r control.</param>
    public static bool TryToRegister(UIControl a_rControl)
    {
        if(ms_oInstance==null || a_rControl==null)
            return false;

        ms_oInstance.Register(a_rControl);
        return true;
    }

    /// <summary>
    /// Tries to unregister the specified a_rControl.
    /// </summary>
    /// <returns><c>true</c>, if to unregister was tryed, <c>false</c> otherwise.</returns>
    /// <param name="a_rControl">A control.</param>
    public static bool TryToUnregister(UIControl a_rControl)
    {
        if(ms_oInstance==null || a_rControl==null)
            return false;
        
        ms_oInstance.Unregister(a_rControl);
        return true;
    }

    //-------------- Private functions
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        if(ms_oInstance==null)
		{
			ms_oInstance = this;
		}
		else
		{
            // Destroy this object if not the unique instance.
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
    }

	/// <summary>
	/// Raises the GUI event.
	/// </summary>
	void OnGUI()
	{
        DisplayControls();
    }

    /// <summary>
    /// Updates the priority.
    /// </summary>
    private void UpdatePriority()
    {
        // OrderBy keeps the registration order of equal priorities, which List.Sort does not
        m_oControlsSortedByPriorities = m_oControlsSortedByPriorities.OrderBy(rControl => rControl, Comparer<UIControl>.Create(CompareControls)).ToList();
        m_bIsPriorityDirty=false;
    }

    /// <summary>
    /// Registers the specified a_rControl.
    /// </summary>
    /// <param name="a_rControl">A r control.</param>
    private void Register(UIControl a_rControl)
    {
        m_oControlsSortedByPriorities.Add(a_rControl);
        UpdatePriority();
    }

    /// <summary>
    /// Unregisters the specified a_rControl.
    /// </summary>
    /// <param name="a_rControl">A control.</param>
    private void Unregister(UIControl a_rControl)
    {
        m_oControlsSortedByPriorities.Remove(a_rControl);
    }

    /// <summary>
    /// Displays the controls.
    /// </summary>
    private void DisplayControls()
    {
        // Update the state before the GUI displays
        foreach(UIControl rUIControl in m_oControlsSortedByPriorities)
        {
            if(rUIControl.gameObject.activeInHierarchy == false)
                continue;

            rUIControl.BeforeDisplayControlGUI();
        }
        
        // Update priorities after BeforeDisplayControlGUI because we don't know where the calls will be done
        if(m_bIsPriorityDirty)
            UpdatePriority();

        // Display the GUIs
        for(int i=0, iLength=m_oControlsSortedByPriorities.Count ; i<iLength ; i++)
        {
            UIControl rUIControl = m_oControlsSortedByPriorities[i];
            if(rUIControl.gameObject.activeInHierarchy == false)
                continue;
            
            rUIControl.DisplayControlGUI();
        }
    }
    
    //-------------- Static functions
    // Function used to compare two UI Controls
    private static int CompareControls(UIControl a_rControlA, UIControl a_rControlB)
    {
        return a_rControlA.ControlDisplayPriority.CompareTo(a_rControlB.ControlDisplayPriority);
    }
}
