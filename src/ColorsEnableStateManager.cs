/*
 * Sets every listed vertex color, text mesh color and rectangle line builder to a single disable
 * color while its ControlEnableState is off, and puts back the colors saved in Awake when it turns
 * on.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/ColorsEnableStateManager")]
public class ColorsEnableStateManager : MonoBehaviour
{
    public ControlEnableState controlEnableState;

    public List<gkVertexColor> vertexColors;
    public List<gkTextMeshColor> textMeshColors;
    public List<gkLineBuilder_RectangleShape> lineBuilders;

    /// <summary>
    /// Shared by all three kinds of target.
    /// </summary>
    public Color disableColor;

    /// <summary>
    /// Each save list matches its source list position by position. The source lists must keep the
    /// same items in the same order after Awake, because restoring looks colors up by index.
    /// </summary>
    private List<Color> m_oSave_TextMeshColors = new List<Color>();
    private List<Color> m_oSave_VertexColors = new List<Color>();
    private List<Color> m_oSave_LineBuilderColors = new List<Color>();

    void Awake()
    {
        // Saving must come first, so that a control starting disabled records its real colors and
        // not the disable color.
        SaveInitialColors();
        controlEnableState.onEnableStateChange += OnEnableStateChange;        
        OnEnableStateChange(controlEnableState.EnableState);
    }

    void OnDestroy()
    {
        controlEnableState.onEnableStateChange -= OnEnableStateChange;
    }

    private void OnEnableStateChange(bool a_bEnableState)
    {        
        if(a_bEnableState)
        {
            RestoreInitialColors();
        }
        else
        {
            SetDisableColor();
        }
    }

    private void SaveInitialColors()
    {
        foreach(gkVertexColor oVertexColor in vertexColors)
        {
            m_oSave_VertexColors.Add(oVertexColor.VertexColor);
        }

        foreach(gkTextMeshColor oTextMeshColor in textMeshColors)
        {
            m_oSave_TextMeshColors.Add(oTextMeshColor.Color);
        }

        foreach(gkLineBuilder_RectangleShape oLineBuilder in lineBuilders)
        {
            m_oSave_LineBuilderColors.Add(oLineBuilder.LineColor);
        }
    }

    private void RestoreInitialColors()
    {
        // A running index pairs each object with the color saved at the same position.
        int iStockIndex = 0;
        foreach(gkVertexColor oVertexColor in vertexColors)
        {
            oVertexColor.VertexColor = m_oSave_VertexColors[iStockIndex];
            iStockIndex++;
        }        

        iStockIndex = 0;
        foreach(gkTextMeshColor oTextMeshColor in textMeshColors)
        {
            oTextMeshColor.Color = m_oSave_TextMeshColors[iStockIndex];
            iStockIndex++;
        } 

        iStockIndex = 0;
        foreach(gkLineBuilder_RectangleShape oLineBuilder in lineBuilders)
        {
            oLineBuilder.LineColor = m_oSave_LineBuilderColors[iStockIndex];
            iStockIndex++;
        } 
    }    

    private void SetDisableColor()
    {        
        foreach(gkVertexColor oVertexColor in vertexColors)
        {
            oVertexColor.VertexColor = disableColor;
        }

        foreach(gkTextMeshColor oTextMeshColor in textMeshColors)
        {
            oTextMeshColor.Color = disableColor;
        } 

        foreach(gkLineBuilder_RectangleShape oLineBuilder in lineBuilders)
        {
            oLineBuilder.LineColor = disableColor;
        } 
    }
}
