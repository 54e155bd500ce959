using UnityEngine;

/// <summary>
/// Simple box to display a GUI box on screen
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/UIBox")]
[ExecuteInEditMode]
public class UIBox : UIControl 
{
    public Color      color                =   Color.white;

    /// <summary>
    /// Function logic.
    /// </summary>
    protected override void OnDisplayControlGUI(Rect a_oRectangleScreen)
    {
        // Update UI logic
        if(Application.isPlaying)
        {
            // Custom skin
            GUISkin oSavedSkin=GUI.skin;
            GUI.skin = (guiSkin!=null)?guiSkin:oSavedSkin;

            // Custom color
            Color oSavedColor = GUI.color;
            GUI.color = color;

            // Display the GUI
            DisplayBox(a_oRectangleScreen);

            // Restore the color
            GUI.color = oSavedColor;

            // Restore skin
            GUI.skin = oSavedSkin;
        }
        else
        {
            DisplayBox(a_oRectangleScreen);
        }
    }

    /// <summary>
    /// Displays the box.
    /// </summary>
    private void DisplayBox(Rect a_oRectangleScreen)
    {
        GUI.Box(a_oRectangleScreen, string.Empty);
    }
}
