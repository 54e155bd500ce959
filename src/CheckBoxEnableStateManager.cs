/*
 * Greys out a check box while its ControlEnableState is off: the buttons are disabled, and the
 * text, background, border and tick take the configured disabled colors. The colors captured in
 * Awake are put back on re-enable.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/CheckBoxEnableStateManager")]
public class CheckBoxEnableStateManager : MonoBehaviour
{
    public ControlEnableState controlEnableState;

    public gkTextMeshColor textMesh;
    public gkVertexColor backgroundVertexColor;
    public Uni2DSprite tickSprite;
    public gkLineBuilder_RectangleShape borderLineBuilder;

    public List<gkButton> buttons;

    public Color textDisabledColor = Color.grey;
    public Color backgroundDisabledColor = Color.cyan;
    public Color borderDisabledColor = Color.grey;

    private Color m_oSaveTextColor;
    private Color m_oSaveBackgroundColor;
    private Color m_oSaveBorderColor;
    private Color m_oSaveTickColor;

    void Awake()
    {
        // Colors are saved before the first state is applied; otherwise a control that starts
        // disabled would save the grey colors as its originals.
        SaveInitialColors();
        controlEnableState.onEnableStateChange += OnEnableStateChange;        
        // The state is applied immediately, because the event fires only on later changes.
        OnEnableStateChange(controlEnableState.EnableState);
    }

    void OnDestroy()
    {
        controlEnableState.onEnableStateChange -= OnEnableStateChange;
    }

    private void OnEnableStateChange(bool a_bEnableState)
    {        
        foreach(gkButton oButton in buttons)
        {
            oButton.enabled = a_bEnableState;
        }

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
        m_oSaveTextColor = textMesh.Color;
        m_oSaveBackgroundColor = backgroundVertexColor.VertexColor;
        m_oSaveBorderColor = borderLineBuilder.LineColor;
        m_oSaveTickColor = tickSprite.VertexColor;
    }

    private void RestoreInitialColors()
    {
        textMesh.Color = m_oSaveTextColor;
        backgroundVertexColor.VertexColor = m_oSaveBackgroundColor;
        borderLineBuilder.LineColor = m_oSaveBorderColor;
        tickSprite.VertexColor = m_oSaveTickColor;
    }    

    private void SetDisableColor()
    {        
        textMesh.Color = textDisabledColor;
        backgroundVertexColor.VertexColor = backgroundDisabledColor;
        borderLineBuilder.LineColor = borderDisabledColor;
        // The tick reuses the text's disabled color, as it has no setting of its own.
        tickSprite.VertexColor = textDisabledColor;
    }
}
