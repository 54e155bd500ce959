using UnityEngine;

/// <summary>
/// Base class for all controls.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/UIControl")]
public class UIControl : MonoBehaviour
{
    public bool               useScheduler      =   true;
    public GUISkin            guiSkin;
    public gkRectangleShape   rectangleShape;
    public Camera             cameraComponent   =   null;
    [SerializeField]
    private int               controlDisplayPriority;

    private bool              m_bManageByScheduler;

    /// <summary>
    /// Gets or sets the priority.
    /// </summary>
    /// <value>The priority.</value>
    public int ControlDisplayPriority
    {
        get{return controlDisplayPriority;}
        set
        {
            if (controlDisplayPriority != value)
            {
                controlDisplayPriority = value;
                if (m_bManageByScheduler)
                    UIControlsScheduler.OnUpdatePriority();
            }
        }
    }

    /// <summary>
    /// Update the state before the GUI displays.
    /// </summary>
    public void BeforeDisplayControlGUI()
    {
        OnBeforeDisplayControlGUI();
    }

    /// <summary>
    /// Displays the control GUI.
    /// </summary>
    public void DisplayControlGUI()
    {
        if(rectangleShape != null)
            OnDisplayControlGUI(rectangleShape.GetScreenAlignedRectangle(cameraComponent));
    }
    
    /// <summary>
    /// Function logic.
    /// </summary>
    protected virtual void OnDisplayControlGUI(Rect a_oRectangleScreen)
    {
    }

    /// <summary>
    /// Function logic.
    /// </summary>
    protected virtual void OnBeforeDisplayControlGUI()
    {
    }

    /// <summary>
    /// Start this instance.
    /// </summary>
    protected virtual void Start()
    {
        if (useScheduler)
        {
            m_bManageByScheduler = UIControlsScheduler.TryToRegister(this);
            useGUILayout = false;
        }
    }

    /// <summary>
    /// Raises the destroy event.
    /// </summary>
    protected virtual void OnDestroy()
    {
        UIControlsScheduler.TryToUnregister(this);
    }

    /// <summary>
    /// Raises the GUI event.
    /// </summary>
    private void OnGUI()
    {
        if (!m_bManageByScheduler)
            DisplayControlGUI();
    }
}
