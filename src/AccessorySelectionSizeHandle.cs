/*
 * One edge handle of the selection overlay, its side given by handleType. The handles container
 * calls SetupHandle when an accessory is selected, InitializePosition to put the handle on its
 * edge, and ConstraintPosition each frame to keep it on its own half and axis. GetPositionValue
 * reports the coordinate that drives the resize. UpdateHandleBody draws the handle outside the
 * border, stretched along the edge, using the selected accessory's size and the border's
 * thickness.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelectionSizeHandle")]
public class AccessorySelectionSizeHandle : MonoBehaviour
{
    public ESelectionHandleType handleType;
    public AccessorySelection accessorySelection;
    public AccessorySelectionBorder selectionBorder;
    public HandleDraggingControllerPlug handleDraggingControllerPlug;
    public Transform handleBody;
    public Transform handleRenderer;
    public Transform handleBounds;
    public float handleThickness = 0.5f;
    public float handleOffset = 0.1f;


    #region Accessors
    public bool IsHorizontal
    {
        get { return (handleType == ESelectionHandleType.Left || handleType == ESelectionHandleType.Right); }
    }
    #endregion

    #region Accessors
    public bool IsVertical
    {
        get { return (handleType == ESelectionHandleType.Bottom || handleType == ESelectionHandleType.Top); }
    }
    #endregion

    #region Accessors

    // Visible si l'AccessoryDimension associée à la poignée est éditable + pas cachée pour la surface courante
    private bool IsVisible
    {
        // A handle shows only when the dimension it changes is editable (width for left and right,
        // height for bottom and top) and its side is not in the wall frames filter's hidden list.
        get { return GetAccessoryDimension().CanBeEdited && !accessorySelection.SelectedAccessory.accessorySelectionParameters.wallFramesDisplayer.wallFramesDisplayFilter.hiddenHandles.Contains(handleType); }
    }
    #endregion

    #region Init

    public void SetupHandle(HandleDraggingController a_rHandleDraggingControllerPrefab)
    {
        if (IsVisible)
        {
            handleDraggingControllerPlug.PlugController(a_rHandleDraggingControllerPrefab);
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void InitializePosition()
    {
        // Starts from the current local position, so only the handle's own axis is reset here;
        // ConstraintPosition then clears the other axis. A width of 2 puts the left handle at x =
        // -1 and the right one at x = +1.
        Vector3 handlePosition = transform.localPosition;
        AccessorySize accessorySize = accessorySelection.SelectedAccessory.size;

        switch (handleType)
        {
            case ESelectionHandleType.Left:
                handlePosition.x = -accessorySize.Width * 0.5f;
                break;

            case ESelectionHandleType.Right:
                handlePosition.x = +accessorySize.Width * 0.5f;
                break;

            case ESelectionHandleType.Bottom:
                handlePosition.y = -accessorySize.Height * 0.5f;
                break;

            case ESelectionHandleType.Top:
                handlePosition.y = +accessorySize.Height * 0.5f;
                break;
        }

        transform.localPosition = handlePosition;

        ConstraintPosition();
    }

    #endregion

    #region Updates
    public void ConstraintPosition()
    {
        Vector3 handlePosition = transform.localPosition;

        UpdateHandleBody();

        // A handle may not cross the centre to the other side and stays on its own axis: a left
        // handle dragged to (0.3, 0.2) ends at (0, 0), and one dragged to (-1.4, 0.2) ends at
        // (-1.4, 0).
        switch (handleType)
        {
            case ESelectionHandleType.Left:
                if (handlePosition.x > 0)
                {
                    handlePosition.x = 0;
                }
                handlePosition.y = 0;
                break;

            case ESelectionHandleType.Right:
                if (handlePosition.x < 0)
                {
                    handlePosition.x = 0;
                }
                handlePosition.y = 0;
                break;

            case ESelectionHandleType.Bottom:
                handlePosition.x = 0;
                if (handlePosition.y > 0)
                {
                    handlePosition.y = 0;
                }
                break;

            case ESelectionHandleType.Top:
                handlePosition.x = 0;
                if (handlePosition.y < 0)
                {
                    handlePosition.y = 0;
                }
                break;
        }

        handlePosition.z = 0;

        transform.localPosition = handlePosition;
    }

    /// <summary>
    /// Returns x for left and right handles, y for bottom and top, and 0 for any other type. The
    /// container subtracts these pairs to get the wanted width and height.
    /// </summary>
    public float GetPositionValue()
    {
        float fValue = 0.0f;

        switch (handleType)
        {
            case ESelectionHandleType.Left:
            case ESelectionHandleType.Right:
                fValue = transform.localPosition.x;
                break;

            case ESelectionHandleType.Bottom:
            case ESelectionHandleType.Top:
                fValue = transform.localPosition.y;
                break;
        }

        return fValue;
    }
    #endregion

    #region Handle drawing
    private void UpdateHandleBody()
    {
        // Each body is shifted outwards by half the border thickness, for example 0.05 for a
        // borderThickness of 0.1.
        float lBorderThickness = selectionBorder.borderThickness * 0.5f;
        Vector3 lOffset = Vector3.zero;
        float lRotation = 0.0f;
        float lHandleLength = 0.0f;

        switch (handleType)
        {
            case ESelectionHandleType.Left:
                lOffset.x = -lBorderThickness;
                break;

            case ESelectionHandleType.Bottom:
                lOffset.y = -lBorderThickness;
                break;

            case ESelectionHandleType.Right:
                lOffset.x = lBorderThickness;
                break;

            case ESelectionHandleType.Top:
                lOffset.y = lBorderThickness;
                break;
        }

        // MultiplyVector ignores translation, so the offset goes from the handle's parent space
        // through world space into the body's parent space with only rotation and scale applied.
        handleBody.localPosition = handleBody.parent.worldToLocalMatrix.MultiplyVector(transform.parent.localToWorldMatrix.MultiplyVector(lOffset));

        handleRenderer.localPosition = Vector3.left * handleOffset;

        // Each angle turns the body so that its local -x, where handleRenderer is shifted by
        // handleOffset, points away from the accessory, and its local y runs along the edge. 90
        // degrees sends -x down for the bottom handle, and -90 sends it up for the top one.
        switch (handleType)
        {
            case ESelectionHandleType.Left:
                lRotation = 0.0f;
                break;

            case ESelectionHandleType.Bottom:
                lRotation = 90.0f;
                break;

            case ESelectionHandleType.Right:
                lRotation = 180.0f;
                break;

            case ESelectionHandleType.Top:
                lRotation = -90.0f;
                break;
        }

        handleBody.localRotation = Quaternion.Euler(0, 0, lRotation);

        switch (handleType)
        {
            case ESelectionHandleType.Left:
            case ESelectionHandleType.Right:
                lHandleLength = accessorySelection.SelectedAccessory.size.Height;
                break;

            case ESelectionHandleType.Bottom:
            case ESelectionHandleType.Top:
                lHandleLength = accessorySelection.SelectedAccessory.size.Width;
                break;
        }

        // The bounds cover the drawn handle plus the gap: with handleThickness 0.5 and
        // handleOffset 0.1 they are 0.6 wide and the renderer is 0.5 wide. Both are as long as the
        // side they sit on.
        handleBounds.localScale = new Vector3(handleThickness + handleOffset, lHandleLength, 1.0f);
        handleRenderer.localScale = new Vector3(handleThickness, lHandleLength, 1.0f);
    }
    #endregion

    #region Accessors
    private AccessoryDimension GetAccessoryDimension()
    {
        AccessoryParameters accessoryParameters = accessorySelection.SelectedAccessory.accessoryParameters.AccessoryParameters;
        switch (handleType)
        {
            case ESelectionHandleType.Left:
            case ESelectionHandleType.Right:
                return accessoryParameters.width;

            case ESelectionHandleType.Bottom:
            case ESelectionHandleType.Top:
            // Any type other than left or right maps to the height.
            default:
                return accessoryParameters.height;
        }
    }
    #endregion
}
