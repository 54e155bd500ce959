using UnityEngine;
using System;

/// <summary>
/// On Screen text field .
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/TextField")]
public class TextField : UIControl
{
    public int            iMaxNumberOfCharacter        =   -1;
    public float          fontSizeByScreenPixel        =   0.02f;
    public float          textLeftPaddingByScreenPixel =   0.0075f;
    public TextAnchor     alignement                   =    TextAnchor.MiddleLeft;
    public TouchScreenKeyboardType touchScreenKeyboardType;
    public System.Action  onTextChange;
    public System.Action  onValidateField;
    public bool           multiLine                    =   false;
    public bool           dontNotifyValidationOfEmptyText  =    true;
    public ControlEnableState controlEnableState;

    private string        m_oText                      =   string.Empty;
    private bool          m_bInvalid                   =   false;
    private string        m_oControlName;
    private bool          m_bFocused                   =   false;
    private string        m_oLastValidatedText;
    private static bool   ms_bHideAllTextFields        = false;
    private static bool   ms_bLockAllTextFields        = false;
    private bool          m_bTouchScreenKeyboardWasVisible = false;

    /// <summary>
    /// Gets or sets a value indicating whether all text fields are hidden.
    /// </summary>
    /// <value><c>true</c> if all text fields are hidden; otherwise, <c>false</c>.</value>
    public static bool HideAllTextFields
    {
        get{return ms_bHideAllTextFields;}
        set{ms_bHideAllTextFields=value;}
    }

    /// <summary>
    /// Gets or sets a value indicating whether all text fields are locked.
    /// </summary>
    /// <value><c>true</c> if all text fields are locked; otherwise, <c>false</c>.</value>
    public static bool LockAllTextFields
    {
        get{return ms_bLockAllTextFields;}
        set{ms_bLockAllTextFields=value;}
    }

    /// <summary>
    /// Gets or sets the text.
    /// </summary>
    /// <value>The text.</value>
    public string Text
    {
        get{return m_oText;}
        set{m_oText=value;}
    }

    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="TextField"/> is invalid.
    /// </summary>
    /// <value><c>true</c> if invalid; otherwise, <c>false</c>.</value>
    public bool Invalid
    {
        get { return m_bInvalid;}
        set { m_bInvalid=value;}
    }

    /// <summary>
    /// Formats the input text.
    /// </summary>
    /// <param name="a_oTextInput">A o text input.</param>
    /// <returns>The input text.</returns>
    protected virtual string FormatInputText(string a_oTextInput)
    {
        return a_oTextInput;
    }

    /// <summary>
    /// Formats the validated text.
    /// </summary>
    /// <param name="a_oTextInput">A o text input.</param>
    /// <returns>The input text.</returns>
    protected virtual string FormatValidatedText(string a_oTextInput)
    {
        return a_oTextInput;
    }

    /// <summary>
    /// Function logic.
    /// </summary>
    protected override void OnDisplayControlGUI(Rect a_oRectangleScreen)
    {
        if(ms_bHideAllTextFields)
            return;

        bool bTryToValidate     =   false;
        bool bForceValidation   =   false;
        bool bValidated         =   false; 
        bool bFocused           =   false;

        // Disable lock state
        bool bGuiEnable = GUI.enabled;
        if(ms_bLockAllTextFields || (controlEnableState!=null && !controlEnableState.EnableState))
            GUI.enabled = false;

        // Update UI logic
        if(Application.isPlaying)
        {
            // Custom skin
            GUISkin oSavedSkin=GUI.skin;
            GUI.skin = (guiSkin!=null)?guiSkin:oSavedSkin;

            // Update GUI style
            GUIStyle rGUIStyle = m_bInvalid?GUI.skin.GetStyle("InvalidTextField"):GUI.skin.textField;
            rGUIStyle.alignment = alignement;
            rGUIStyle.wordWrap = multiLine;
            rGUIStyle.fontSize = (int)(Screen.height * fontSizeByScreenPixel);
            rGUIStyle.padding.left = (int)(Screen.height * textLeftPaddingByScreenPixel);

            // Display the GUI & Update text
            string oTextInput = DisplayTextField(a_oRectangleScreen, rGUIStyle, out bValidated, out bFocused);

            // Format the text
            if (!multiLine)
                oTextInput = oTextInput.Replace("\n", string.Empty).Replace("\r", string.Empty);
            oTextInput = FormatInputText(oTextInput);

            // Notify the text change if exist
            if(oTextInput != m_oText)
            {
                m_oText = oTextInput;
                OnTextChange();
            }

            // Restore skin
            GUI.skin = oSavedSkin;
        }

        // Restore enable state
        GUI.enabled = bGuiEnable;

        // Force to validate if the keyboard validated
        if (bValidated)
        {
            bTryToValidate = true;
            bForceValidation = true;
        }

        // Detect focus changes to trigger the validation
        if (bFocused != m_bFocused)
        {
            m_bFocused = bFocused;

            // End of focus -> try to validate the current state
            if (!m_bFocused)
            {
                bTryToValidate    = true;
                bForceValidation  = false;
            }
            else
            {
                m_oLastValidatedText = m_oText;
            }
        }

        // validate the field
        if (bTryToValidate)
            TryToValidateField(bForceValidation);
    }

    /// <summary>
    /// Awake this instance.
    /// </summary>
    private void Awake()
    {
        m_oControlName = Guid.NewGuid().ToString();
    }

    /// <summary>
    /// Raises the enable event.
    /// </summary>
    private void OnEnable()
    {
        m_bInvalid=false;
    }

    /// <summary>
    /// Displates the text field.
    /// </summary>
    /// <returns>The text field.</returns>
    /// <param name="a_oRectangleScreen">A o rectangle screen.</param>
    /// <param name="a_rGUIStyle">A rGUIS tyle.</param>
    private string DisplayTextField(Rect a_oRectangleScreen, GUIStyle a_rGUIStyle, out bool a_bValidated, out bool a_bFocused)
    {
        return MobileGUI.TextField(m_oControlName, a_oRectangleScreen, m_oText, iMaxNumberOfCharacter, a_rGUIStyle, touchScreenKeyboardType, false, out a_bValidated, out a_bFocused);
    }

    /// <summary>
    /// Tries to validate the field.
    /// </summary>
    private void TryToValidateField(bool a_bForce=false)
    {
        // Try to validate the input
        if(m_oText!=m_oLastValidatedText || a_bForce)
        {
            m_oText=FormatValidatedText(m_oText);

            // Notify a validation
            if (!dontNotifyValidationOfEmptyText || m_oText.Trim() != string.Empty)
            {
                OnValidateField();
            }
            m_oLastValidatedText = m_oText;
        }
    }

    /// <summary>
    /// Raises the validate field event.
    /// </summary>
    private void OnValidateField()
    {
        if(onValidateField != null)
            onValidateField();
    }

    /// <summary>
    /// Raises the text change event.
    /// </summary>
    private void OnTextChange()
    {
        if(onTextChange != null)
            onTextChange();
    }
}
