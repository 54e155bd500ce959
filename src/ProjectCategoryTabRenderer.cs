/*
 * Drives a category tab's look: its localised name label, its selected or unselected colour, and a
 * vertex-alpha transition that plays forward on unlock and backward on lock. It listens to the
 * tab's lock events and to ModeManager's static launch event. It colours itself selected only when
 * the launched category is its own.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/ProjectCategoryTab/ProjectCategoryTabRenderer")]
public class ProjectCategoryTabRenderer : MonoBehaviour 
{
    public float lockAlpha = 0.6f;
    public float unlockingDuration = 0.5f;
    public ProjectCategoryTab projectCategoryTab;
    public Color selectedColor=Color.cyan;
    public Color notSelectedColor = Color.blue;
    public gkInterpolate.EaseType interpolation;
    public TextMesh categoryNameTextMesh;     // TextMesh children to display the name of the ProjectCategory
    public float textMaxLength = 0.9f;
    public bool keepTextRatio;

    private gkButtonRenderer_VertexColorComponentIntensity m_rButtonRenderer;
    private gkAlphaTransition_VertexColor                   m_oUnlockTransition;
    private gkVertexColor                                   m_rVertexColor;

    private float                                           m_fUnlockingTimeElapsed                     =   0.0f;

    void Awake()
    {
        m_rButtonRenderer = GetComponent<gkButtonRenderer_VertexColorComponentIntensity>();
        m_rVertexColor = GetComponent<gkVertexColor>();
        // The transition works on the vertex colour found on this same object and is set up once
        // from lockAlpha, unlockingDuration and interpolation, so later changes to those fields do
        // not reach it.
        m_oUnlockTransition = gkAlphaTransition_VertexColor.CreateTransition(m_rVertexColor, gameObject);
        m_oUnlockTransition.InitializeTransition(0, lockAlpha, 1, unlockingDuration, interpolation);

        projectCategoryTab.onUnlockButton += OnUnlockButton;
        projectCategoryTab.onLockButton += OnLockButton;

        // This is a static event, so the matching removal in OnDestroy keeps it from calling a
        // destroyed renderer.
        ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
    }

    void Start()
    {
        // Runs in Start rather than Awake because the tab's category is set by Initialize, which
        // is called after Instantiate has already run Awake.
        SetText();
    }

    void OnDestroy()
    {
        projectCategoryTab.onUnlockButton -= OnUnlockButton;
        projectCategoryTab.onLockButton -= OnLockButton;

        ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
    }

    void SetText()
    {
        EModeCategory eModeCategory=projectCategoryTab.ModeCategory;

        if (eModeCategory == EModeCategory.Undefined)
        {            
            categoryNameTextMesh.gameObject.SetActive(false);
        }
        else
        {
            LocalisedTextMesh.Add(categoryNameTextMesh.gameObject, ModeManager.GetCategoryNameID(projectCategoryTab.ModeCategory), true, textMaxLength, keepTextRatio);            
        }
    }

    void OnLaunchModeCategory(EModeCategory a_eModeCategory, EModeCategory a_ePreviousModeCategory)
    {
        EModeCategory eModeCategory = projectCategoryTab.ModeCategory;
        // The Undefined tab is never shown as selected, even when Undefined is launched.
        if (eModeCategory == a_eModeCategory&&eModeCategory!=EModeCategory.Undefined)
            m_rVertexColor.RGB = selectedColor;
        else
            m_rVertexColor.RGB = notSelectedColor;
    }

    void OnLockButton()
    {
        m_rButtonRenderer.enabled = false;
        m_oUnlockTransition.PlayTransitionInReverse();
    }

    void OnUnlockButton()
    {
        m_rButtonRenderer.enabled = true;
        m_oUnlockTransition.PlayTransition();
    }
}
