/*
 * Shows one localized instruction line that depends on which editing mode is on. Awake subscribes
 * to the toggle events of DuplicateMode and DeleteMode and to language changes. Every handler
 * simply rebuilds the message from the current state of both modes.
 */
using UnityEngine;

/// <summary>
/// This component displays some duplicate and delete instructions on the top right of the screen.
/// </summary>
[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/DuplicateAndDeleteInfos")]
public class DuplicateAndDeleteInfos :MonoBehaviour
{
    /// <summary>
    /// The TextMesh that will display the string.
    /// </summary>
    public gkTextMeshColor infosTextMesh;

	void Awake()
    {
        DuplicateMode.Instance.onActive += OnDuplicateModeActive;
        DeleteMode.Instance.onActive += OnDeleteModeActive;
        Language.onLanguageChange += OnLanguageChange;

        // Sets the correct message at startup, before any event has fired.
        RefreshInfos();
    }

	void OnDestroy()
    {
        // Unsubscribing is needed because the mode singletons and Language would otherwise keep
        // calling a destroyed component.
        DuplicateMode.Instance.onActive -= OnDuplicateModeActive;
        DeleteMode.Instance.onActive -= OnDeleteModeActive;
        Language.onLanguageChange -= OnLanguageChange;
    }

    void OnLanguageChange()
    {
        RefreshInfos();
    }

    void OnDuplicateModeActive(bool a_bActive)
    {
        RefreshInfos();
    }

    void OnDeleteModeActive(bool a_bActive)
    {
        RefreshInfos();
    }

    void RefreshInfos()
    {
        // If both modes are on, duplicate takes precedence.
        if (DuplicateMode.Instance.Active)
        {
            ShowDuplicateInfos();
        }
        else if (DeleteMode.Instance.Active)
        {
            ShowDeleteInfos();
        }
        else
        {
            ShowHowToActivateMode();
        }
    }

    void ShowHowToActivateMode()
    {
        ShowMessage("HowToActivateMode");
    }

    void ShowDuplicateInfos()
    {
        ShowMessage("DuplicateInfos");
    }

    void ShowDeleteInfos()
    {
        ShowMessage("DeleteInfos");
    }

    void ShowMessage(string a_oMessageID)
    {
        // The key is a fixed prefix plus the ID, e.g.
        // Configuration_AccessoryDuplicateAndDelete_DeleteInfos.
        infosTextMesh.SetText(Localisation.GetString("Configuration_AccessoryDuplicateAndDelete_" + a_oMessageID));
    }
}
