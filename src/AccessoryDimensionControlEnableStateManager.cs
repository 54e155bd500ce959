/*
 * Greys out a group of widgets whenever a ControlEnableState reports a change. Listed buttons have
 * their component enabled or disabled, and vertex-colour, border, text and slider elements switch
 * between disable colours and the colours they had in Awake. The colours are captured in Awake
 * before the callback is registered, so a restore always has a snapshot to return to.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/AccessoryDimensionControlEnableStateManager")]
public class AccessoryDimensionControlEnableStateManager : MonoBehaviour
{
	#region Vars

	// <summary>
	/// Editor vars
	public ControlEnableState controlEnableState;
	public gkVertexColor sliderThumbVertexColor;
	public gkVertexColor sliderInvalidZoneVertexColor;
	/// <summary>
	/// Only these buttons have their component toggled; the colour lists are handled separately.
	/// </summary>
	public List<gkButton> buttons;
	public List<gkVertexColor> vertexColors;
	public List<gkLineBuilder_RectangleShape> borderLineBuilders;
	public List<gkTextMeshColor> textMeshColors;

	// <summary>
	/// Colors
	public Color backgroundDisableColor = Color.white;
	public Color textDisableColor = Color.white;
	public Color sliderInvalidZoneDisableColor = Color.white;
	public Color bordersDisableColor = Color.white;

	// <summary>
	/// Cached vars
	private List<Color> m_oInitialVertexColors = new List<Color>();
	private List<Color> m_oInitialBorderColors = new List<Color>();
	private List<Color> m_oInitialTextColors = new List<Color>();
	private Color m_oInitialSliderThumbColor;
	private Color m_oInitialSliderInvalidZoneColor;

	#endregion



	#region Functions

	// <summary>
	/// Add callbacks + gets color items
	private void Awake()
	{
		// <summary>
		/// Gets initial colors
		SaveInitialColors();

		// <summary>
		/// Register callback
		controlEnableState.onEnableStateChange += OnEnableStateChange;
	}


	// <summary>
	/// remove callback
	private void OnDestroy()
	{
		controlEnableState.onEnableStateChange -= OnEnableStateChange;
	}



	// <summary>
	/// Updates all control buttons enable state, and all target colors accordingly.
	/// </summary>
	private void OnEnableStateChange( bool a_bEnableState )
	{
		// <summary>
		/// Disable all buttons first
		foreach( gkButton oButton in buttons )
		{
			// Sets each component's enabled flag directly, so re-enabling turns every listed
			// button on, whatever its state before.
			oButton.enabled = a_bEnableState;
		}



		if( a_bEnableState )
		{
			RestoreInitialColors();
		}
		else
		{
			SetDisableColor();
		}
	}



	// <summary>
	/// Sets color in cache
	/// </summary>
	private void SaveInitialColors()
	{
		foreach( var oControlElement in vertexColors )
		{
			m_oInitialVertexColors.Add( oControlElement.VertexColor );
		}

		foreach( var oControlElement in borderLineBuilders )
		{
			m_oInitialBorderColors.Add( oControlElement.LineColor );
		}

		foreach( var oControlElement in textMeshColors )
		{
			m_oInitialTextColors.Add( oControlElement.Color );
		}

		m_oInitialSliderThumbColor = sliderThumbVertexColor.VertexColor;
		m_oInitialSliderInvalidZoneColor = sliderInvalidZoneVertexColor.VertexColor;
	}



	// <summary>
	/// Restores color from cache
	/// </summary>
	private void RestoreInitialColors()
	{
		int i = 0;
		// Walks each snapshot and writes into the live list at the same index.
		foreach( var oInitialVertexColor in m_oInitialVertexColors )
		{
			vertexColors[i].VertexColor = oInitialVertexColor;
			++i;
		}

		i = 0;
		foreach( var oInitialBorderColor in m_oInitialBorderColors )
		{
			borderLineBuilders[i].LineColor = oInitialBorderColor;
			++i;
		}

		i = 0;
		foreach( var oInitialTextColor in m_oInitialTextColors )
		{
			textMeshColors[i].Color = oInitialTextColor;
			++i;
		}

		sliderThumbVertexColor.VertexColor = m_oInitialSliderThumbColor;
		sliderInvalidZoneVertexColor.VertexColor = m_oInitialSliderInvalidZoneColor;
	}



	// <summary>
	/// Overrides colors with the disable ones
	/// </summary>
	private void SetDisableColor()
	{
		foreach( var oControlElement in vertexColors )
		{
			oControlElement.VertexColor = backgroundDisableColor;
		}

		foreach( var oControlElement in borderLineBuilders )
		{
			oControlElement.LineColor = bordersDisableColor;
		}

		foreach( var oControlElement in textMeshColors )
		{
			oControlElement.Color = textDisableColor;
		}

		// The slider thumb reuses textDisableColor; it has no disable colour of its own.
		sliderThumbVertexColor.VertexColor = textDisableColor;
		sliderInvalidZoneVertexColor.VertexColor = sliderInvalidZoneDisableColor;
	}


	#endregion
}
