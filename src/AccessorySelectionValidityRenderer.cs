/*
 * Sets the colour and layer of the overlay's vertex-colour parts from the selected accessory's
 * dragging state. It caches whether the placement is valid and whether the accessory is on a
 * surface, and re-applies layer and colour only when either flag changes. There are three looks:
 * valid on a surface, invalid on a surface, and off any surface, the last always in the valid
 * colour.
 */
using System.Collections.Generic;
using UnityEngine;

// La couleur de la sélection d'un accessoire dépend de sa validité

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelectionValidityRenderer")]
public class AccessorySelectionValidityRenderer : MonoBehaviour
{
    public AccessorySelection accessorySelection;
        
    public List<gkVertexColor> validityVertexColors;

    public Color validColor = Color.cyan;
    public Color invalidColor = Color.red;
    public string onSurfaceValidLayerName = "SurfaceHUD2";
    public string onSurfaceInvalidLayerName = "SurfaceHUD3";
    public string notOnSurfaceLayerName = "DragAndDropHUD";

    private bool m_bValid = true;
    /// <summary>
    /// Both flags start true, so Awake applies the valid on-surface look. The cached values carry
    /// over from one selected accessory to the next.
    /// </summary>
    private bool m_bOnSurface = true;

    #region Awake

    private void Awake()
    {
        UpdateRenderer();
    }

    #endregion

    #region Updates

    private void LateUpdate()
    {
        if (accessorySelection.IsSelectionActive)
        {
            bool bUpdateNeeded = false;

            // Both checks run before the single UpdateRenderer call, so each refreshes its cached
            // flag even when the other has already changed.
            if (UpdateSelectionValidityRenderer())
            {
                bUpdateNeeded = true;                
            }

            if (UpdateSelectionIsOnSurface())
            {
                bUpdateNeeded = true;
            }

            if (bUpdateNeeded)
            {
                UpdateRenderer();
            }
        }
    }

    private bool UpdateSelectionValidityRenderer()
    {
        bool bValid = IsValid();
        if (m_bValid != bValid)
        {
            m_bValid = bValid;
            return true;
        }
        return false;
    }

    private bool UpdateSelectionIsOnSurface()
    {
        bool bOnSurface = IsOnSurface();
        if (m_bOnSurface != bOnSurface)
        {
            m_bOnSurface = bOnSurface;
            return true;
        }
        return false;
    }

    #endregion

    #region Utils

    private bool IsValid()
    {
        DraggingValidityInfos draggingValidityInfos = accessorySelection.SelectedAccessory.draggingController.draggingValidityInfos;
        // Off any surface the placement never counts as invalid, so only an accessory on a surface
        // can show the invalid look.
        return (draggingValidityInfos.IsDraggingValid || !draggingValidityInfos.surfaceDragger.IsOnSurface);
    }

    private bool IsOnSurface()
    {
        DraggingValidityInfos draggingValidityInfos = accessorySelection.SelectedAccessory.draggingController.draggingValidityInfos;
        return draggingValidityInfos.surfaceDragger.IsOnSurface;
    }
    #endregion

    #region Rendering

    private void UpdateRenderer()
    {
        if (m_bOnSurface)
        {
            if (m_bValid)
            {
                SetLayer(onSurfaceValidLayerName);
                SetColor(validColor);
            }
            else
            {
                SetLayer(onSurfaceInvalidLayerName);
                SetColor(invalidColor);
            }
        }
        else
        {
            SetLayer(notOnSurfaceLayerName);
            SetColor(validColor);
        }
    }

    private void SetColor(Color a_oColor)
    {
        foreach (gkVertexColor validityVertexColor in validityVertexColors)
        {
            validityVertexColor.VertexColor = a_oColor;
        }
    }

    private void SetLayer(string a_oLayerName)
    {
        // The layer is looked up by name on every call and assigned to the GameObject of each
        // listed vertex colour.
        int lLayer = LayerMask.NameToLayer(a_oLayerName);
        foreach (gkVertexColor validityVertexColor in validityVertexColors)
        {
            validityVertexColor.gameObject.layer = lLayer;
        }
    }
    #endregion
}
