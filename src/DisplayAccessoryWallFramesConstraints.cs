using UnityEngine;

// Les directives à l'origine des framesForbidden étaient déclarées en dynamique sur les helpers
// Ces directives ne fonctionnent plus en dynamique (car le centre des helpers est décalé par le placementReferential des AccessoryParameters)
// On les met en static dans ce composant

[AddComponentMenu("PrivozaSmallBuildings/Selection/DisplayAccessoryWallFramesConstraints")]
public class DisplayAccessoryWallFramesConstraints : MonoBehaviour
{
    public AccessorySelection selection;

    private void LateUpdate()
    {
        if (selection.IsSelectionActive)
        {
            DisplayWallFrames();
        }
    }

    private void DisplayWallFrames()
    {
        selection.SelectedAccessory.accessorySelectionParameters.wallFramesDisplayer.DisplayWallFrames();
    }
}
