using UnityEngine;

// On associe la bordure d'un accessoire en déterminant la scale à partir de la taille de l'accessoire sélectionné

[AddComponentMenu("PrivozaSmallBuildings/Selection/AccessorySelectionBorder")]
public class AccessorySelectionBorder : MonoBehaviour
{
    public AccessorySelection accessorySelection;        

    public float borderThickness = 0.1f;

    private void LateUpdate()
    {
        if (accessorySelection.IsSelectionActive)
        {
            UpdatePlacement();
        }
    }

    private void UpdatePlacement()
    {
        AccessorySize accessorySize = accessorySelection.SelectedAccessory.size;
        transform.localScale = new Vector3(accessorySize.Width + borderThickness*2.0f, accessorySize.Height + borderThickness*2.0f, 1.0f);
    }
}
