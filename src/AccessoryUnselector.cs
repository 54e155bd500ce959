/*
 * Clears the accessory selection through the AccessorySelectionManager singleton when its button
 * is pressed down or when surface mode ends. It subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessoryUnselector")]
public class AccessoryUnselector : MonoBehaviour
{
    public gkButton button;

    #region Init
    private void Awake()
    {
        button.onDown += OnDown;

        ModeManager.onSurfaceModeEnd += OnSurfaceModeEnd;
    }
    #endregion

    #region Destruction
    private void OnDestroy()
    {
        button.onDown -= OnDown;

        ModeManager.onSurfaceModeEnd -= OnSurfaceModeEnd;
    }
    #endregion

    #region UI
    private void OnDown()
    {        
        Unselect();
    }
    #endregion

    #region ModeManager
    private void OnSurfaceModeEnd()
    {
        Unselect();
    }
    #endregion

    #region Utils

    private void Unselect()
    {
        // The manager's Instance must exist; passing null hides the overlay.
        AccessorySelectionManager.Instance.Select(null);
    }
    #endregion
}
