/*
 * Selects the assigned accessory through the selection manager when the button reports a press. It
 * subscribes in Awake and unsubscribes in OnDestroy.
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/Selection/SelectAccessory")]
public class SelectAccessory : MonoBehaviour
{
    public Accessory accessory;
    public gkButton button;

    #region MONOBEHAVIOUR METHODS

    void Awake()
    {
        button.onDown += OnDown;
    }

    void OnDestroy()
    {
        button.onDown -= OnDown;
    }

    #endregion

    #region CALLBACKS

    private void OnDown()
    {
        AccessorySelectionManager.Instance.Select( accessory);
    }

    #endregion

}
