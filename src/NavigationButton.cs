/*
 * One button of the navigation bar. A click is offered to every handler on the static
 * askPermissionToNavigate, and only when none of them returns false does the button move
 * ModeManager to the previous or next mode category. Each mode-category launch recomputes whether
 * the button is usable. For Next, a change of selected file also triggers this, since Next
 * additionally needs a selected project file. A disabled button has its gkButton turned off and
 * its background alpha lowered. At Start the button keeps only the renderer container matching its
 * action and registers its localised label.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/NavigationBar/NavigationButton")]
public class NavigationButton : MonoBehaviour
{
    public delegate bool AskPermissionHandler(NavigationButton a_rNavigationButton);
    /// <summary>
    /// Static and shared by every button; any single handler returning false vetoes the click.
    /// </summary>
    public static AskPermissionHandler askPermissionToNavigate;

    public gkButton button;

    public ENavigationAction navigationAction;
    public TextMesh labelTextMesh;
    public Transform buttonRendererScale;
	public gkVertexColor disableBackgroundVertexColor;
	public gkButtonRenderer_VertexColor disableButtonBackgroundVertexColorRenderer;
	public float disableBackgroundAlpha = 0.6f;
    public Uni2DSprite fileManagementIconSprite;
    public Transform nextPreviousIconPivot;
    public GameObject nextPreviousRendererContainer;
    public GameObject fileManagementRendererContainer;

    public float textMaxLength = 0.9f;
    public bool keepTextRatio = true;

    #region MonoBehaviour

    private void Awake()
    {
        button.onClick += OnClick;
        ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
    }

    private void Start()
    {
        if (navigationAction == ENavigationAction.Next)
        {
            // Only the Next button depends on the selected file, so only it listens for selection
            // changes.
            EditedFile.onSelectedFileChange += OnSelectedFileChange;
        }
        SetRenderer();
    }

    private void OnDestroy()
    {
        // Removing a handler that was never added is a no-op in C#, so this is harmless for
        // buttons other than Next.
        EditedFile.onSelectedFileChange -= OnSelectedFileChange;
        button.onClick -= OnClick;
        ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
    }

    #endregion

    #region UI Events

    private void OnClick()
    {
		bool canDoAction = true;

        // Each handler is called one by one because invoking a multicast bool delegate directly
        // would return only the last handler's result. The loop stops at the first refusal.
        if (askPermissionToNavigate != null)
        foreach (Delegate oDelegate in askPermissionToNavigate.GetInvocationList())
        {
            if (((AskPermissionHandler)oDelegate)(this) == false)
            {
				canDoAction = false;
				break;
            }
        }
		if (canDoAction)
		{
			ExecuteAction();
		}
    }

    /*
     * Callbacks
     */

    private void OnLaunchModeCategory(EModeCategory a_eModeCategory, EModeCategory a_ePreviousModeCategory)
    {
        // Uses the newly launched category passed in, not a value read back from ModeManager.
        SetEnableState(IsEnable(a_eModeCategory));
    }

    private void OnSelectedFileChange()
    {
        SetEnableState(IsEnable(ModeManager.Instance.ModeCategory));
    }

    #endregion

    /*
     * Private
     */

    private void ExecuteAction()
    {
        // Any action other than Previous and Next does nothing on click.
        switch (navigationAction)
        {
            case ENavigationAction.Previous:
                ModeManager.Instance.PreviousModeCategory();
                break;

            case ENavigationAction.Next:
                ModeManager.Instance.NextModeCategory();
                break;
        }
    }

    private bool IsEnable(EModeCategory a_eModeCategory)
    {
        // Relies on the enum's integer order. Previous is usable in every category above index 0.
        // Next is usable below Pricing, and only while a project file is selected; at Pricing,
        // Next is disabled even with a file selected.
        int iModeIndex = (int)a_eModeCategory;
        switch (navigationAction)
        {
            case ENavigationAction.Previous:
                return iModeIndex > 0;

            case ENavigationAction.Next:
                return iModeIndex < (int)EModeCategory.Pricing && EditedFile.Instance.SelectedProjectFile != null;
        }
        // Actions other than Previous and Next are always reported as disabled.
        return false;
    }

    private void SetEnableState(bool a_bEnable)
    {
        if (a_bEnable)
        {
            SetAlpha(1f);
            button.enabled = true;
        }
        else
        {
            SetAlpha(disableBackgroundAlpha);
            button.enabled = false;
        }
    }

    private void SetAlpha(float a_fAlpha)
    {
        disableBackgroundVertexColor.Alpha = a_fAlpha;
        // Both the up and down colours of the renderer get the alpha, so the dimming shows in
        // either pressed state.
        disableButtonBackgroundVertexColorRenderer.up.a = a_fAlpha;
        disableButtonBackgroundVertexColorRenderer.down.a = a_fAlpha;
    }

    private void SetRenderer()
    {
        int iNavigationAction = (int)navigationAction;

        // Negative action values get the file-management look; all others get the arrow look. The
        // container that is not used is destroyed rather than just hidden.
        if (iNavigationAction < 0)
        {
            Destroy(nextPreviousRendererContainer);

            fileManagementRendererContainer.SetActive(true);
            fileManagementIconSprite.spriteAnimation.FrameIndex = iNavigationAction;

        }
        else
        {
            Destroy(fileManagementRendererContainer);

            nextPreviousRendererContainer.SetActive(true);
            if (navigationAction == ENavigationAction.Previous)
            {
                // Negating the pivot's x scale mirrors the same arrow art so that Previous points
                // the other way.
                var scale = nextPreviousIconPivot.localScale;
                scale.x *= -1f;
                nextPreviousIconPivot.localScale = scale;
            }
        }

        // The localisation key is built from the enum name; for example, Next gives
        // "NavigationBar_Next".
        LocalisedTextMesh.Add(labelTextMesh.gameObject, "NavigationBar_" + navigationAction.ToString(), true, this.textMaxLength, keepTextRatio);

    }

}
