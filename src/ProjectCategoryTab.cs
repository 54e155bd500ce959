using UnityEngine;

/// <summary>
/// 
/// The behaviour logic class of ProjectCategoryTab
/// 
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/ProjectCategoryTab/ProjectCategoryTab")]
public class ProjectCategoryTab : MonoBehaviour 
{
    public System.Action      onLockButton;
    public System.Action      onUnlockButton;
    public gkButton           button;
    public StartingAnimation startingAnimation;
    public StartingFadeIn startingFadeIn;

    public Uni2DSprite iconSprite;

    private bool                            m_bLocked   =   false;
    
    private ProjectCategoryTabs m_rProjectCategoryTabs;
    private EModeCategory                   m_eModeCategory;

    public EModeCategory ModeCategory
    {
        get { return m_eModeCategory; }        
    }

    public void Initialize(EModeCategory a_eModeCategory, ProjectCategoryTabs a_rProjectCategoryTabs)
    {
        m_eModeCategory = a_eModeCategory;
        m_rProjectCategoryTabs = a_rProjectCategoryTabs;
        m_rProjectCategoryTabs.onModeCategoryCompleted += OnModeCategoryCompleted;
    }

    void Awake()
    {
        button.onClick += OnClick;        
    }

    void Start()
    {
        if (m_eModeCategory == EModeCategory.Undefined)
        {
            m_bLocked = false;
        }
        else
        {
            LockButton();
        }

        SetIconSprite();
    }

    void OnDestroy()
    {
        button.onClick -= OnClick;

        if (m_rProjectCategoryTabs != null)
            m_rProjectCategoryTabs.onModeCategoryCompleted -= OnModeCategoryCompleted;
    }

    /// <summary>
    /// Raises the click event.
    /// </summary>
    void OnClick()
    {        
        m_rProjectCategoryTabs.NotifyClick(this);
        if(ModeManager.Instance.ModeCategory == EModeCategory.Undefined)
            return;

        if (m_eModeCategory != ModeManager.Instance.ModeCategory)
        {
            ModeManager.Instance.LaunchModeCategory(m_eModeCategory);
        }
    }

    void OnModeCategoryCompleted(EModeCategory a_eModeCategory)
    {        
        if (m_eModeCategory <= a_eModeCategory)
        {
            if (m_bLocked)
            {
                UnlockButton();
            }
        }
        else
        {
            if (!m_bLocked)
            {
                LockButton();
            }
        }
    }

    /// <summary>
    /// Locks the ProjectCategoryTab so the button is not clickable and a locked rendering is launched
    /// </summary>
    void LockButton()
    {        
        button.enabled = false;
        m_bLocked = true;
        if (onLockButton != null)
            onLockButton();
    }

    /// <summary>
    /// Unlocks the ProjectCategoryTab : the button becomes clickable and an unlocked rendering is launched.
    /// </summary>
    void UnlockButton()
    {
        button.enabled = true;
        m_bLocked = false;
        if (onUnlockButton != null)
            onUnlockButton();
    }

    /// <summary>
    /// Sets the sprite icon for the button depending on the project category type
    /// </summary>
    void SetIconSprite()
    {
        iconSprite.spriteAnimation.FrameIndex=(int)m_eModeCategory;
    }
}
