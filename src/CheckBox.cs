/*
 * Toggle control whose state is held in the serialized check field and a private mirror; each
 * button press flips it, raises onCheck and shows or hides the tick renderer. Because it runs in
 * edit mode, inspector edits show the tick there too, while the button subscription exists only in
 * play mode.
 */
using UnityEngine;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/CheckBox")]
public class CheckBox : MonoBehaviour
{
    public delegate bool CheckChangeValidationDelegate(bool a_bWillBeCheck);

    public System.Action<bool> onCheck;
    public gkButton button;
    public Renderer tickRenderer;

    public bool check = false;
    private bool m_bCheck = false;

    public bool Check {
        get {
            return m_bCheck;
        }

        set {                        
            // The event only is raised when the value changed.
            if(m_bCheck != value)
            {
                check = value;
                m_bCheck = value;

                if(onCheck != null)
                {
                    onCheck(check);
                }

                UpdateCheckedState();
            }
        }
    }

    void Awake()
    {
        Check = check;
        // The setter only updates the tick on a change
        UpdateCheckedState();

        if(Application.isPlaying)
        {
            button.onDown += OnDown;
        }
    }

    void OnDestroy()
    {
        if(Application.isPlaying)
        {
            button.onDown -= OnDown;
        }
    }

    void Update()
    {
        // Polls the public field every frame, so a value set in the inspector or by other code
        // passes through the setter and raises onCheck.
        Check = check;
    }

    private void UpdateCheckedState()
    {
        if(tickRenderer != null && tickRenderer.enabled != m_bCheck)
        {
            tickRenderer.enabled = m_bCheck;
        }
    }

    private void OnDown()
    {        
        Check = !Check;
    }
}
