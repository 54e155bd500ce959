/*
 * Singleton that holds the current size category and its looked-up parameters. Start selects XXXL.
 * SelectSizeCategory ignores a repeat of the current value, while _SelectSizeCategory always
 * stores the value, looks up its parameters and raises onSizeCategorySelection. Because of
 * ExecuteInEditMode, Update also re-claims the instance in the editor.
 */
using UnityEngine;
using gk;
using System;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/SizeCategory/SizeCategory")]
public class SizeCategory : MonoBehaviour
{
    public Action onSizeCategorySelection;

    #region PROPERTIES

    public ESizeCategory SelectedSizeCategory
    {
        get{ return m_eSelectedSizeCategory;}
    }

    public SizeCategoryParameters SelectedSizeCategoryParameters
    {
        get{ return m_rSelectedSizeCategoryParameters;}
    }

    #endregion

    #region ATTRIBUTES

    private ESizeCategory m_eSelectedSizeCategory;
    private SizeCategoryParameters m_rSelectedSizeCategoryParameters;

    #endregion

    public void SelectSizeCategory( ESizeCategory a_eSizeCategory)
    {
        // Reselecting the current category raises no event.
        if( m_eSelectedSizeCategory != a_eSizeCategory)
        {
            _SelectSizeCategory( a_eSizeCategory);
        }
    }

    #region SINGLETON

    private static SizeCategory ms_oInstance;

    public static SizeCategory Instance
    {
        get{ return ms_oInstance;}
    }

    private void Awake()
    {
        if( ms_oInstance != this)
        {
            ms_oInstance = this;
        }
        else if( Application.isPlaying)
        {
            Debug.LogWarning( "A singleton can only be instantiated once!");
            Destroy( gameObject);
            return;
        }
    }
    
    private void Start()
    {
        _SelectSizeCategory( ESizeCategory.XXXL);
    }
    
    /// <summary>
    /// Reassigns the singleton every frame, including in edit mode, so Instance points here once
    /// this component runs.
    /// </summary>
    private void Update()
    {
        if( ms_oInstance != this)
        {
            ms_oInstance = this;
        }
    }

    #endregion

    public void _SelectSizeCategory( ESizeCategory a_eSizeCategory)
    {
        Debug.Log("SelectSizeCategory : " + a_eSizeCategory);
        m_eSelectedSizeCategory = a_eSizeCategory;
        // Parameters come from the TryGet lookup. Listeners such as the info display return early
        // when they are null.
        Parameters_SizeCategories.Instance.TryGetSizeCategoryParameters( m_eSelectedSizeCategory, out m_rSelectedSizeCategoryParameters);

        // The event is raised even by the direct call in Start, so listeners refresh for the
        // initial XXXL.
        if( onSizeCategorySelection != null)
        {
            onSizeCategorySelection();
        }
    }
}
