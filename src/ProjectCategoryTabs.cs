/*
 * Builds the column of category tabs from one model and tracks the highest category reached so
 * far. Awake clones the model once per EModeCategory value below Count, places and scales each
 * clone, and gives it eased opening-animation timing. It then passes each clone its category and
 * this object, and destroys the model afterwards. LastUnlockedModeCategory rises as ModeManager
 * launches later categories and is reset to Project when no project file is selected. Each real
 * change raises onModeCategoryCompleted, on which each tab unlocks itself if its category is at or
 * below the value and locks otherwise.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/ProjectCategoryTab/ProjectCategoryTabs")]
public class ProjectCategoryTabs : MonoBehaviour 
{
    public float spaceBetweenTab = 0.1f;
    public float tabScale = 1;
    public float openingAnimationDurationStart = 0.2f;
    public float openingAnimationDurationEnd = 1;
    public float openingAnimationDelayStart = 0;
    public float openingAnimationDelayEnd = 1;
    public gkInterpolate.EaseType openingAnimationInterpolationDuration = gkInterpolate.EaseType.EaseOutCirc;
    public gkInterpolate.EaseType openingAnimationInterpolationDelay = gkInterpolate.EaseType.EaseInCirc;
    public ProjectCategoryTab projectCategoryTabModel;
    
    public System.Action<EModeCategory> onModeCategoryCompleted;
    public System.Action<EModeCategory> onProjectCategoryTabClick;  // CallBack to signal that a ProjectCategoryTab has been cliked (used to unselect previous project cat tab)

    /// <summary>
    /// Starts at the enum's zero value, and assigning that same value raises nothing.
    /// </summary>
    private EModeCategory                   m_eLastUnlockedModeCategory;

    public EModeCategory LastUnlockedModeCategory
    {
        get{return m_eLastUnlockedModeCategory;}
        set
        {
            if(m_eLastUnlockedModeCategory!=value)
            {
                m_eLastUnlockedModeCategory=value;
                if (onModeCategoryCompleted != null)
                    onModeCategoryCompleted(m_eLastUnlockedModeCategory);
            }
        }
    }

    public void NotifyClick(ProjectCategoryTab a_rTab)
    {
        if (onProjectCategoryTabClick != null)
            onProjectCategoryTabClick(a_rTab.ModeCategory);
    }
    
    void Awake()
    {       
        ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
        EditedFile.onSelectedFileChange += OnSelectedFileChange;

        int numberOfCategory = (int)EModeCategory.Count;
        // Half the total column length; e.g. with Count 4, tabScale 1 and spaceBetweenTab 0.1 it
        // is (4 + 0.3) / 2 = 2.15, so tab 0 sits 2.15 above the parent's origin and tab 3 sits
        // 1.15 below it.
        float offset = (numberOfCategory * tabScale + (numberOfCategory - 1) * spaceBetweenTab) / 2;
        List<StartingAnimation> startingAnimations = new List<StartingAnimation>();
        for (int i = 0; i < numberOfCategory; i++)
        {
            ProjectCategoryTab projectCategoryTab = GameObject.Instantiate(projectCategoryTabModel);
            Transform trans = projectCategoryTab.transform;
            trans.parent = transform;
            float height = (tabScale + spaceBetweenTab) * i - offset;
            float scale = tabScale;
            trans.localPosition = Vector3.down * height;
            trans.localRotation = Quaternion.identity;
            trans.localScale = new Vector3(scale, scale, 1);

            EModeCategory eModeCategory = (EModeCategory)i;
            if (eModeCategory != EModeCategory.Undefined)
            {
                // Only the Undefined tab keeps its fade-in component.
                GameObject.Destroy(projectCategoryTab.startingFadeIn);
            }

            // With Count 4 this runs 0.2, 0.4, 0.6 and 0.8, never reaching 0 or 1, and each tab's
            // delay and duration are eased between their start and end values at that fraction.
            float invert = (float)(i + 1) / (float)(numberOfCategory + 1);
            float delayStart = gkInterpolate.Ease(openingAnimationInterpolationDelay)(openingAnimationDelayStart, openingAnimationDelayEnd - openingAnimationDelayStart, invert, 1);
            float durationStart = gkInterpolate.Ease(openingAnimationInterpolationDuration)(openingAnimationDurationStart, openingAnimationDurationEnd - openingAnimationDurationStart, invert, 1);
            projectCategoryTab.startingAnimation.delay = delayStart;
            projectCategoryTab.startingAnimation.duration = durationStart;
            startingAnimations.Add(projectCategoryTab.startingAnimation);

            projectCategoryTab.Initialize(eModeCategory, this);
        }

        GameObject.Destroy(projectCategoryTabModel.gameObject);
    }

    void OnDestroy()
    {
        ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
        EditedFile.onSelectedFileChange -= OnSelectedFileChange;
    }

    void OnLaunchModeCategory(EModeCategory a_eModeCategory, EModeCategory a_ePreviousModeCategory)
    {
        // Launching an earlier category never lowers the value.
        if (a_eModeCategory > LastUnlockedModeCategory)
        {
            LastUnlockedModeCategory = a_eModeCategory;            
        }
    }

    void OnSelectedFileChange()
    {        
        if (EditedFile.Instance.SelectedProjectFile == null)
        {
            LastUnlockedModeCategory = EModeCategory.Project;
        }
    }
    
}
