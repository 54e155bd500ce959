/*
 * Shows one modal pop-up in three forms: a message with no buttons, a message with a validate
 * button, or a message with validate and cancel buttons. Each Show method stores its callbacks and
 * captions. Open then locks every TextField, optionally hides them, plays the opening transition
 * and enables the click mask. A button click takes and clears its stored callback, starts Close,
 * then runs the callback; OnClosed restores the TextField flags once the reversed transition ends.
 */
using UnityEngine;
using System;

/// <summary>
/// Manage the pop ups.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/PopUp/PopUp")]
public class PopUp : MonoBehaviour 
{
    public gkTextMeshColor captionTextMesh;
    public TextMesh validateButtonTextMesh;
    public TextMesh cancelButtonTextMesh;
    public Animation openingAnimationComponent;
    public float openingDuration = 0.5f;
    public gkButton validateButton;
    public gkButton cancelButton;
    public GameObject clickMask;

    private System.Action m_rOnValidateButton;
    private System.Action m_rOnCancelButton;
    private gkAnimationTransition m_oOpeningAnimationTransition;
    /// <summary>
    /// Read both in Open and in OnClosed, so the value in force when the reversed transition ends
    /// is the one from the latest Show call.
    /// </summary>
    private bool m_bHideAllTextFields = false;

    public void ShowActivity(string a_oPopUpMessage, bool a_bHideAllTextFields=false)
    {
        m_bHideAllTextFields = a_bHideAllTextFields;

        // Set delegates
        m_rOnValidateButton = null;
        // Both buttons are turned off below, so no click handler here can close an activity
        // pop-up.
        m_rOnCancelButton = null;

        // Set caption
        captionTextMesh.SetText(a_oPopUpMessage);

        // Set buttons
        validateButton.gameObject.SetActive(false);
        cancelButton.gameObject.SetActive(false);

        // Activate
        Open();
    }

    public void ShowInfos(string a_oPopUpMessage, System.Action a_rOnValidateButton, string a_oValidateButtonCaption, bool a_bHideAllTextFields = false)
    {
        m_bHideAllTextFields = a_bHideAllTextFields;

        // Set delegates
        m_rOnValidateButton = a_rOnValidateButton;
        m_rOnCancelButton = null;

        // Set caption
        captionTextMesh.SetText(a_oPopUpMessage);

        // Set buttons
        validateButtonTextMesh.text = a_oValidateButtonCaption;
        validateButton.gameObject.SetActive(true);
        cancelButton.gameObject.SetActive(false);

        // Activate
        Open();
    }

    public void ShowChoice(string a_oPopUpMessage, System.Action a_rOnValidateButton, System.Action a_rOnCancelButton, string a_oValidateButtonCaption, string a_oCancelButtonCaption, bool a_bHideAllTextFields)
    {
        m_bHideAllTextFields = a_bHideAllTextFields;

        // Set delegates
        m_rOnValidateButton = a_rOnValidateButton;
        m_rOnCancelButton = a_rOnCancelButton;

        // Set caption
        captionTextMesh.SetText(a_oPopUpMessage);

        // Set buttons
        validateButtonTextMesh.text = a_oValidateButtonCaption;
        cancelButtonTextMesh.text = a_oCancelButtonCaption;
        validateButton.gameObject.SetActive(true);
        cancelButton.gameObject.SetActive(true);

        // Activate
        Open();
    }

    void Awake()
    {
        m_oOpeningAnimationTransition = gkAnimationTransition.CreateTransition(gameObject);
        // The transition gets openingDuration's value once here, so changing that field after
        // Awake does not reach the transition.
        m_oOpeningAnimationTransition.InitializeTransition(0, openingDuration, openingAnimationComponent);

        validateButton.onClick += OnValidateButtonClick;
        cancelButton.onClick += OnCancelButtonClick;

        // The mask starts inactive; Open and Close switch it on and off with the pop-up.
        clickMask.SetActive(false);
    }

    void OnDestroy()
    {
        validateButton.onClick -= OnValidateButtonClick;
        cancelButton.onClick -= OnCancelButtonClick;
    }

    void OnValidateButtonClick()
    {
        // Closed before the call, so that a pop-up shown by the callback stays open
        System.Action rOnValidateButton = m_rOnValidateButton;
        // Clearing the field first means a second click, before any Show call reassigns it, finds
        // null and runs nothing.
        m_rOnValidateButton = null;
        Close();
        if (rOnValidateButton != null)
            rOnValidateButton();
    }

    void OnCancelButtonClick()
    {
        // Closed before the call, so that a pop-up shown by the callback stays open
        System.Action rOnCancelButton = m_rOnCancelButton;
        m_rOnCancelButton = null;
        Close();
        if (rOnCancelButton != null)
            rOnCancelButton();
    }

    void Open()
    {
        if (m_bHideAllTextFields)
            TextField.HideAllTextFields = true;
        TextField.LockAllTextFields = true;
        m_oOpeningAnimationTransition.PlayTransition();
        clickMask.SetActive(true);
    }

    void Close()
    {
        // The click mask turns off at once, while the TextField flags are only restored by
        // OnClosed after the reversed transition finishes.
        m_oOpeningAnimationTransition.PlayTransitionInReverse(OnClosed); 
        clickMask.SetActive(false);
    }

    void OnClosed()
    {
        if(m_bHideAllTextFields)
            TextField.HideAllTextFields = false;
        // Locking is cleared on every close, but hiding is cleared only when this pop-up set it,
        // so a hide set elsewhere is kept when the flag is false.
        TextField.LockAllTextFields = false;
    }
}
