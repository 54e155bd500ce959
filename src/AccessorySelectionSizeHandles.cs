/*
 * Builds one size handle per ESelectionHandleType and turns their drag positions into a new
 * accessory size and centre. On selection it plugs the accessory's handle dragging controller
 * prefab into the handles and places them on the edges. While the overlay is active, each
 * LateUpdate clamps the handles. When the accessory is on a surface, it then derives a constrained
 * width and height from the left/right and bottom/top pairs, applies both with one SetSize call,
 * and moves the accessory's centre by each pair's midpoint. Finally it realigns the overlay and
 * puts the handles back on the new edges.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelectionSizeHandles")]
public class AccessorySelectionSizeHandles : MonoBehaviour
{
    public AccessorySelection accessorySelection;
    public AccessorySelectionSizeHandle sizeHandleModel;
    public Transform sizeHandlePivot;

    // Temporary variables to improve performance
    private float m_fComputedAccessoryWidth;
    /// <summary>
    /// These per-axis results are kept between the horizontal and vertical passes of
    /// UpdateSizeAndCenter and read together by ApplySizeChange.
    /// </summary>
    private float m_fComputedAccessoryHeight;

    private bool m_bCanUseHandle = false; // Si la sélection peut être éditée

    private List<AccessorySelectionSizeHandle> m_oSizeHandles = new List<AccessorySelectionSizeHandle>();

    private void Awake()
    {
        CreateHandles();

        accessorySelection.onSelect += OnSelect;
    }

    private void OnDestroy()
    {
        accessorySelection.onSelect -= OnSelect;
    }

    private void Update()
    {
        if (accessorySelection.IsSelectionActive)
        {
            InitializeHandlesPositions(); // Pour être sûr que lorsque l'accessoire est sélectionné via la souris, les handles sont bien placés
        }
    }

    #region Updates

    private void LateUpdate()
    {
        if (accessorySelection.IsSelectionActive)
        {
            if (m_bCanUseHandle)
            {
                Accessory accessory = accessorySelection.SelectedAccessory;
                // The pivot carrying the handles is hidden while the accessory lies on no surface.
                if (accessory.Surfaces.Count <= 0)
                {
                    sizeHandlePivot.gameObject.SetActive(false);
                }
                else
                {
                    sizeHandlePivot.gameObject.SetActive(true);
                }
            }

            // The order is clamp the dragged handles, read them into a size and centre, realign
            // the overlay on the moved accessory, then snap the handles onto the resized edges.
            ConstraintHandlesPositions();

            if (accessorySelection.SelectedAccessory.draggingController.surfaceDraggingInfos.IsOnSurface)
            {
                UpdateSizeAndCenter();
            }

            accessorySelection.UpdatePlacement();

            InitializeHandlesPositions(); // Pour tenir compte des transformations appliquées par les contraintes de drag (ModifyOnApply) : elles modifient la taille de l'accessoire, ce qui impacte la position des handles.
        }
    }

    #endregion

    #region Inits

    private void OnSelect(bool a_bSelect)
    {
        if (a_bSelect)
        {
            // SetupHandles may deactivate this GameObject; positions are set only while this
            // component is enabled. A deselection (false) leaves the handles as they are.
            SetupHandles();

            if (enabled)
            {
                InitializeHandlesPositions();
            }
        }
    }

    private void SetupHandles()
    {
        Accessory accessory = accessorySelection.SelectedAccessory;
        AccessorySelectionParameters setup = accessory.accessorySelectionParameters;
        HandleDraggingController handleDraggingControllerPrefab = setup.handleDraggingControllerPrefab;

        if (handleDraggingControllerPrefab == null) // Si l'accessoire n'est pas éditable (pas de plugs déclarés dans le handle), inutile de mettre en place des handles
        {
            m_bCanUseHandle = false;
            gameObject.SetActive(false);
        }
        else
        {
            m_bCanUseHandle = true;
            gameObject.SetActive(true);
        }

        // Each handle still gets SetupHandle, which decides its own visibility, whatever the
        // prefab is.
        foreach (AccessorySelectionSizeHandle oSizeHandle in m_oSizeHandles)
        {
            oSizeHandle.SetupHandle(handleDraggingControllerPrefab);
        }
    }

    private void CreateHandles()
    {
        // The model itself becomes the handle for value 0, and clones for the other values share
        // its parent and local transform. The list index therefore equals the handle type, which
        // GetHandle relies on.
        int numHandles = (int)ESelectionHandleType.Count; // Construire le handle pour chacun des ESelectionHandleType en utilisant handleType comme itérateur
        for (int i = 0; i < numHandles; i++)
        {
            AccessorySelectionSizeHandle sizeHandle;
            if (i == 0)
            {
                sizeHandle = sizeHandleModel;
            }
            else
            {
                sizeHandle = Instantiate(sizeHandleModel);
                sizeHandle.transform.parent = sizeHandleModel.transform.parent;
                sizeHandle.transform.localPosition = sizeHandleModel.transform.localPosition;
                sizeHandle.transform.localRotation = sizeHandleModel.transform.localRotation;
                sizeHandle.transform.localScale = sizeHandleModel.transform.localScale;
            }
            sizeHandle.handleType = (ESelectionHandleType)i;
            m_oSizeHandles.Add(sizeHandle);
        }
    }

    public void InitializeHandlesPositions()
    {
        foreach (AccessorySelectionSizeHandle sizeHandle in m_oSizeHandles)
        {
            sizeHandle.InitializePosition();
        }
    }

    private void ConstraintHandlesPositions()
    {
        foreach (AccessorySelectionSizeHandle sizeHandle in m_oSizeHandles)
        {
            sizeHandle.ConstraintPosition();
        }
    }

    private void UpdateSizeAndCenter()
    {
        // Each pass fills only its own computed width or height, so both run before the single
        // SetSize call, and each reads the size while it is still unchanged.
        UpdateSizeAndCenter(ESelectionHandleGroup.Horizontal);
        UpdateSizeAndCenter(ESelectionHandleGroup.Vertical);

        ApplySizeChange();
    }

    private void ApplySizeChange()
    {
        AccessorySize accessorySize = accessorySelection.SelectedAccessory.size;

        accessorySize.SetSize(m_fComputedAccessoryWidth, m_fComputedAccessoryHeight, true);
    }

    private AccessorySelectionSizeHandle GetHandle(ESelectionHandleType a_eHandleType)
    {
        return m_oSizeHandles[(int)a_eHandleType];
    }

    private void GetHandles(ESelectionHandleGroup a_eHandleGroup, out AccessorySelectionSizeHandle a_rHandleBegin, out AccessorySelectionSizeHandle a_rHandleEnd)
    {
        a_rHandleBegin = null;
        a_rHandleEnd = null;

        switch (a_eHandleGroup)
        {
            case ESelectionHandleGroup.Horizontal:
                a_rHandleBegin = GetHandle(ESelectionHandleType.Left);
                a_rHandleEnd = GetHandle(ESelectionHandleType.Right);
                break;

            case ESelectionHandleGroup.Vertical:
                a_rHandleBegin = GetHandle(ESelectionHandleType.Bottom);
                a_rHandleEnd = GetHandle(ESelectionHandleType.Top);
                break;
        }
    }

    private void UpdateSizeAndCenter(ESelectionHandleGroup a_eHandleGroup)
    {
        AccessorySelectionSizeHandle handleBegin;
        AccessorySelectionSizeHandle handleEnd;
        GetHandles(a_eHandleGroup, out handleBegin, out handleEnd);

        float fPositionValueBegin = handleBegin.GetPositionValue();
        float fPositionValueEnd = handleEnd.GetPositionValue();

        UpdateSize(a_eHandleGroup, ref fPositionValueBegin, ref fPositionValueEnd); // On met à jour la taille PUIS le centre pour tenir compte du resize induit par les handles lors des drop
        UpdateCenter(a_eHandleGroup, fPositionValueBegin, fPositionValueEnd);
    }

    private void UpdateCenter(ESelectionHandleGroup a_eHandleGroup, float a_fPositionValueBegin, float a_fPositionValueEnd)
    {
        // The midpoint of the pair is added as an offset to the accessory's local position:
        // handles at -1.0 and 1.2 move the centre by +0.1 along that axis.
        float lPositionValue = a_fPositionValueBegin + (a_fPositionValueEnd - a_fPositionValueBegin) * 0.5f;

        Transform lTransform = accessorySelection.SelectedAccessory.transform;
        Vector3 lPosition = lTransform.localPosition;
        switch (a_eHandleGroup)
        {
            case ESelectionHandleGroup.Horizontal:
                lPosition.x += lPositionValue;
                break;

            case ESelectionHandleGroup.Vertical:
                lPosition.y += lPositionValue;
                break;
        }

        lTransform.localPosition = lPosition;
    }

    #region Constrained size
    private void UpdateSize(ESelectionHandleGroup a_eHandleGroup, ref float a_fPositionValueBegin, ref float a_fPositionValueEnd)
    {
        // Example for the horizontal pair: a width of 2 with the right handle dragged from 1 to
        // 1.5 wants 2.5, a change of 0.5. If the constraint allows only 2.2, the change becomes
        // 0.2, the right handle is pulled back to 1.2, the untouched left one stays at -1, and the
        // stored width is 2.2.
        float lWantedSize = a_fPositionValueEnd - a_fPositionValueBegin;
        float lPreviousSize = GetAccessoryCurrentSize(a_eHandleGroup);
        float lConstrainedSize = ConstrainSize(a_eHandleGroup, lWantedSize);
        float lSizeChangeWithoutConstraint = lWantedSize - lPreviousSize;
        float lSizeChangeWithConstraint = lConstrainedSize - lPreviousSize;
        // Each handle is measured from where it would rest at the previous size, plus or minus
        // half of that size.
        a_fPositionValueEnd = CompensateConstraint(lPreviousSize * 0.5f, a_fPositionValueEnd, lSizeChangeWithoutConstraint, lSizeChangeWithConstraint);
        a_fPositionValueBegin = CompensateConstraint(-lPreviousSize * 0.5f, a_fPositionValueBegin, lSizeChangeWithoutConstraint, lSizeChangeWithConstraint);

        IncreaseSize(a_eHandleGroup, lSizeChangeWithConstraint);
    }

    private float CompensateConstraint(float a_fPositionValue0, float a_fPositionValue1, float a_fSizeChangeWithoutConstraint, float a_fSizeChangeWithConstraint)
    {
        // A zero change leaves nothing to scale and also avoids a division by zero.
        if (a_fSizeChangeWithoutConstraint == 0)
        {
            return a_fPositionValue1;
        }

        // Scales the handle's movement from its rest position by the ratio of allowed change to
        // wanted change, so a constraint shrinks each side's movement in the same proportion.
        return (a_fPositionValue0 + a_fSizeChangeWithConstraint * ((a_fPositionValue1 - a_fPositionValue0) / a_fSizeChangeWithoutConstraint));
    }

    private float GetAccessoryCurrentSize(ESelectionHandleGroup a_eHandleGroup)
    {
        AccessorySize accessorySize = accessorySelection.SelectedAccessory.size;
        float lCurrentSize = 0.0f;
        switch (a_eHandleGroup)
        {
            case ESelectionHandleGroup.Horizontal:
                lCurrentSize = accessorySize.Width;
                break;

            case ESelectionHandleGroup.Vertical:
                lCurrentSize = accessorySize.Height;
                break;
        }
        return lCurrentSize;
    }

    private void IncreaseSize(ESelectionHandleGroup a_eHandleGroup, float a_fIncrease)
    {
        AccessorySize accessorySize = accessorySelection.SelectedAccessory.size;
        
        switch (a_eHandleGroup)
        {
            case ESelectionHandleGroup.Horizontal:                
                // a_fIncrease is the constrained size minus this same current size, so the stored
                // value is the constrained size itself.
                m_fComputedAccessoryWidth = accessorySize.Width + a_fIncrease;
                break;

            case ESelectionHandleGroup.Vertical:                
                m_fComputedAccessoryHeight = accessorySize.Height + a_fIncrease;
                break;
        }
    }

    private float ConstrainSize(ESelectionHandleGroup a_eHandleGroup, float a_fSizeValue)
    {
        AccessoryDimension accessoryDimension = null;
        switch (a_eHandleGroup)
        {
            case ESelectionHandleGroup.Horizontal:
                accessoryDimension = accessorySelection.SelectedAccessory.accessoryParameters.AccessoryParameters.width;
                break;

            case ESelectionHandleGroup.Vertical:
                accessoryDimension = accessorySelection.SelectedAccessory.accessoryParameters.AccessoryParameters.height;
                break;
        }
        // The limits come from the accessory's width or height AccessoryDimension; the group must
        // be Horizontal or Vertical for a dimension to be chosen.
        return accessoryDimension.Constrain(a_fSizeValue);
    }
    #endregion
    #endregion
}
