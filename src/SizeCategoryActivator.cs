/*
 * Activates the listed objects when the current size category is in activeSizeCategories and
 * deactivates them otherwise. It applies the state once in Start and again on each selection
 * event.
 */
using gk;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/DimensionMode/SizeCategoryActivator")]
public class SizeCategoryActivator : MonoBehaviour
{
    public List<ESizeCategory> activeSizeCategories;
    public List<GameObject> gameObjectsToActivate;

    /// <summary>
    /// Start runs after all Awake calls in the scene, so SizeCategory.Instance is already set here.
    /// </summary>
    void Start()
    {
        SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorySelection;
        OnSizeCategorySelection();
    }

    void OnDestroy()
    {
        SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorySelection;
    }

    private void OnSizeCategorySelection()
    {
        Activate( activeSizeCategories.Contains( SizeCategory.Instance.SelectedSizeCategory));
    }

    private void Activate( bool activate)
    {
        foreach( GameObject l_gameObject in gameObjectsToActivate)
        {
            l_gameObject.SetActive( activate);
        }
    }
}
