/*
 * Appends " *" to the listed localised text meshes when the current category is in
 * activeSizeCategories and clears the suffix otherwise. The state is applied at Start and on each
 * selection event.
 */
using gk;
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/DimensionMode/SizeCategoryAddWildcard")]
public class SizeCategoryAddWildcard : MonoBehaviour
{
    public List<ESizeCategory> activeSizeCategories;
    public List<LocalisedTextMesh> localisedTextMeshes;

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
        foreach( LocalisedTextMesh l_localisedTextMesh in localisedTextMeshes)
        {
            if( activate)
            {
                l_localisedTextMesh.suffixe = " *";
            }
            else
            {
                l_localisedTextMesh.suffixe = string.Empty;
            }
            // Forcing the update makes the new suffix show at once rather than waiting for the
            // mesh's own refresh.
            l_localisedTextMesh.ForceUpdate();
        }
    }
}
