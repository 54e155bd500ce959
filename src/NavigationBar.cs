/*
 * Builds a centred horizontal row of navigation buttons from one template button at startup, one
 * button per ENavigationAction value from 0 up to Count, then destroys the template. An animation
 * transition created in Awake plays forward when the starting mode begins and in reverse when the
 * press-start mode begins. The title shows the current project name when a project file is
 * selected, or a new-project label otherwise. It is refreshed on file selection and language
 * changes. Every static event subscription made in Awake is removed in OnDestroy.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/NavigationBar/NavigationBar")]
public class NavigationBar : MonoBehaviour
{
    public NavigationButton navigationButtonModel;
    public Animation appearanceAnimationComponent;
    public TextMesh titleTextMesh;

    public float spaceBetweenButton = 0.1f;
    public float buttonScale = 1f;

    public float appearanceDuration = 0.5f;

    private gkAnimationTransition m_oAppearanceTransition;

    #region MonoBehavior

    private void Awake()
    {
        // Runs before the transition setup and the subscriptions, while navigationButtonModel is
        // still alive; CreateBar destroys that template at its end.
        CreateBar();

        m_oAppearanceTransition = gkAnimationTransition.CreateTransition(gameObject);
        // appearanceDuration is read once here as a float, so changing the field afterwards does
        // not alter this transition.
        m_oAppearanceTransition.InitializeTransition(0f, appearanceDuration, appearanceAnimationComponent);

        ModeManager.onStartingModeBegin += OnStartingModeBegin;
        ModeManager.onPressStartModeBegin += OnPressStartModeBegin;
        EditedFile.onSelectedFileChange += OnSelectedFileChange;
        // Called once directly so the title is right from startup instead of only after the first
        // selection change.
        OnSelectedFileChange();
        Language.onLanguageChange += OnLanguageChange;
    }

    private void OnDestroy()
    {
        ModeManager.onStartingModeBegin -= OnStartingModeBegin;
        ModeManager.onPressStartModeBegin -= OnPressStartModeBegin;
        EditedFile.onSelectedFileChange -= OnSelectedFileChange;
        Language.onLanguageChange -= OnLanguageChange;
    }

    
    #endregion

    /*
     * Callbacks
     */

    private void OnLanguageChange()
    {
        UpdateTitle();
    }

    private void OnStartingModeBegin()
    {
        m_oAppearanceTransition.PlayTransition(null);
    }

    private void OnPressStartModeBegin()
    {
        m_oAppearanceTransition.PlayTransitionInReverse(null);
    }

    private void OnSelectedFileChange()
    {
        UpdateTitle();
    }

    /*
     * Private
     */

    private void CreateBar()
    {
        // Count is used as the number of buttons, so only enum values 0 to Count-1 get a button.
        int iNumberOfButton = (int)ENavigationAction.Count;

        float fButtonRenderingSize = navigationButtonModel.buttonRendererScale.localScale.x * buttonScale;
        // Centres the row on the parent's origin. With 3 buttons, a rendered width of 1 and
        // spacing 0.1, the pitch is 1.1 and the offset is -1.1, giving x positions -1.1, 0 and
        // 1.1.
        float fOffset = -(fButtonRenderingSize + spaceBetweenButton) * (iNumberOfButton - 1) * 0.5f;

        for (int i = 0; i < iNumberOfButton; ++i)
        {
            NavigationButton rNewNavigationButton = Instantiate(navigationButtonModel);
            Transform rTransform = rNewNavigationButton.transform;

            // Clones share the template's parent, so their local positions are measured from the
            // same origin the offset was centred on.
            rTransform.parent = navigationButtonModel.transform.parent;

            float fPosX = (fButtonRenderingSize + spaceBetweenButton) * i + fOffset;
            float fScale = buttonScale;

            rTransform.localPosition = Vector3.right * fPosX;
            rTransform.localRotation = Quaternion.identity;
            // Only x and y are scaled; z stays at 1.
            rTransform.localScale = new Vector3(fScale, fScale, 1f);

			rNewNavigationButton.navigationAction = (ENavigationAction)i;
        }

        // After this, navigationButtonModel refers to a destroyed object, so CreateBar can run
        // only once, from Awake.
        Destroy(navigationButtonModel.gameObject);
    }

    private void UpdateTitle()
    {
        string sTitle;
        ProjectFile rSelectedProject = EditedFile.Instance.SelectedProjectFile;
        // The text uses the ProjectInfos project name, not any value read from the selected
        // ProjectFile itself.
        if (rSelectedProject != null)
            sTitle = Localisation.GetString("NavigationBar_CurrentProject") + ": " + ProjectInfos.Instance.ProjectName;

        else
            sTitle = Localisation.GetString("NavigationBar_NewProject");

        titleTextMesh.text = sTitle;
    }
}
