/*
 * A Unity slider component that keeps a value, a 0..1 percent and a thumb position in step and
 * reports changes through onSliderChange. The public fields mirror the state for the Inspector,
 * while the hidden m_ fields hold the applied state; Update, which also runs in edit mode,
 * compares the two to apply Inspector edits. A validity sub-range limits where the value and
 * percent may go and is drawn as an invalid zone at each end, which shortens the thumb's travel.
 * Each LateUpdate rebuilds the geometry and reads the percent back from the thumb's position, so a
 * thumb moved directly is picked up there.
 */
using UnityEngine;


[AddComponentMenu("PrivozaSmallBuildings/UI/Control/Slider")]
[ExecuteInEditMode]
public class Slider : MonoBehaviour
{
	#region Vars

	// <summary>
	/// Called when the slider value changes
	public System.Action onSliderChange;

	// <summary>
	/// Editor vars
	public Transform background;
	public Transform thumb;
	public Transform invalidZoneMin;
	public Transform invalidZoneMax;

	public float sliderPercent;
	public float sliderValue;
	public float sliderValueMin;
	public float sliderValueMax = 1.0f;

	/// <summary>
	/// Bounds in value units, clamped into sliderValueMin..sliderValueMax by their properties; the
	/// infinite defaults leave both invalid zones hidden.
	/// </summary>
	public float sliderValueValidityMin = float.NegativeInfinity;
	public float sliderValueValidityMax = float.PositiveInfinity;

	/// <summary>
	/// Lengths in the slider's local units; UpdateSlider raises sliderLength to thumbLength when it
	/// is shorter.
	/// </summary>
	public float sliderLength = 4.0f;
	public float sliderWidth = 0.35f;
	public float thumbLength = 0.35f;

	// <summary>
	/// Cached vars
	[HideInInspector]
	[SerializeField]
	private float m_fSliderValue;

	[HideInInspector]
	[SerializeField]
	private float m_fSliderPercent;

	[HideInInspector]
	[SerializeField]
	private float m_fSliderValueMin;

	[HideInInspector]
	[SerializeField]
	private float m_fSliderValueMax;

	#endregion



	#region Properties

	// <summary>
	/// Thumb length, replaces the thumb when changed
	public float ThumbLength
	{
		get
		{
			return thumbLength;
		}
		set
		{
			if( thumbLength != value )
			{
				thumbLength = value;
				// Moves the thumb only on a real change; UpdateSlider uses the new length on its
				// next run.
				SetThumbPositionToSliderPercent();
			}
		}
	}



	public float SliderValue
	{
		get
		{
			return m_fSliderValue;
		}
		set
		{
			// Clamps the value to the validity range and notifies listeners if the stored value
			// changes.
			SetSliderValue( value, true );
		}
	}



	public float SliderPercent
	{
		get
		{
			return m_fSliderPercent;
		}
		set
		{
			SetSliderPercent( value, true );
		}
	}



	public float SliderRange
	{
		get
		{
			return m_fSliderValueMax - m_fSliderValueMin;
		}
	}



	// <summary>
	/// Minimum valid value, kept inside the slider range
	public float SliderValueValidityMin
	{
		get
		{
			// Clamped into the slider range: with a range of 0..1, -infinity gives 0 and 1.4 gives
			// 1.
			return Mathf.Max( sliderValueMin, Mathf.Min( sliderValueValidityMin, sliderValueMax ) );
		}
		set
		{
			sliderValueValidityMin = value;
			// Redraws at once, which also clamps the thumb into the new valid zone and rereads the
			// percent.
			UpdateSlider();
		}
	}



	// <summary>
	/// Maximum valid value, kept inside the slider range
	public float SliderValueValidityMax
	{
		get
		{
			return Mathf.Min( sliderValueMax, Mathf.Max( sliderValueValidityMax, sliderValueMin ) );
		}
		set
		{
			sliderValueValidityMax = value;
			UpdateSlider();
		}
	}



	public float SliderPercentValidityMin
	{
		get
		{
			float fRange = SliderRange;
			// A zero-length range has no meaningful percent, so both validity percents are 0.
			if( fRange == 0.0f )
				return 0.0f;

			// For example, a range of 0..4 with a validity min of 1 gives 0.25.
			return Mathf.Clamp01( ( SliderValueValidityMin - sliderValueMin ) / SliderRange );
		}
	}



	public float SliderPercentValidityMax
	{
		get
		{
			float fRange = SliderRange;
			if( fRange == 0.0f )
				return 0.0f;

			return Mathf.Clamp01( ( SliderValueValidityMax - sliderValueMin ) / SliderRange );
		}
	}

	#endregion



	#region Functions

	// <summary>
	/// Sets slider value and range, returns whether anything changed
	/// </summary>
	public bool SetSliderValue( float a_fSliderValue, float a_fSliderValueMin, float a_fSliderValueMax, bool a_bEchoChangeOnDimension = true )
	{
		// A reversed range is swapped, so 3..1 becomes 1..3.
		if( a_fSliderValueMin > a_fSliderValueMax )
		{
			float fSwap = a_fSliderValueMax;
			a_fSliderValueMax = a_fSliderValueMin;
			a_fSliderValueMin = fSwap;
		}

		sliderValueMin = a_fSliderValueMin;
		sliderValueMax = a_fSliderValueMax;

		// On a range change, the value is reapplied silently and, if it did not move, the percent
		// is recomputed for the new range. Listeners are notified once, here, and not by the inner
		// calls.
		if( a_fSliderValueMin != m_fSliderValueMin || a_fSliderValueMax != m_fSliderValueMax )
		{
			m_fSliderValueMin = a_fSliderValueMin;
			m_fSliderValueMax = a_fSliderValueMax;

			if( SetSliderValue( a_fSliderValue, false ) == false )
			{
				UpdateSliderPercentAccordinglyToSliderValue();
			}

			OnSliderChange( a_bEchoChangeOnDimension );
			return true;
		}

		// With the range unchanged, only the value is applied, notifying as requested.
		if( SetSliderValue( a_fSliderValue, a_bEchoChangeOnDimension ) )
			return true;

		return false;
	}



	// <summary>
	/// Updates range and gets the resulting value
	/// </summary>
	public float GetSliderValue( float a_fSliderValueMin, float a_fSliderValueMax )
	{
		UpdateRange( a_fSliderValueMin, a_fSliderValueMax );
		return SliderValue;
	}



	// <summary>
	/// Applies editor values
	private void Update()
	{
		// An Inspector edit that inverts the range keeps the bound that changed since the last
		// applied state and moves the other onto it: editing min to 5 while max is 3 sets max to
		// 5.
		if( sliderValueMin > sliderValueMax )
		{
			if( sliderValueMin != m_fSliderValueMin )
				sliderValueMax = sliderValueMin;
			else if( sliderValueMax != m_fSliderValueMax )
				sliderValueMin = sliderValueMax;
		}

		// Inspector values go through the full setter; if that changed nothing, a direct edit of
		// sliderPercent is applied as the percent.
		if( SetSliderValue( sliderValue, sliderValueMin, sliderValueMax, true ) == false && sliderPercent != m_fSliderPercent )
		{
			SliderPercent = sliderPercent;
		}
	}



	private void LateUpdate()
	{
		UpdateSlider();
	}



	// <summary>
	/// Replaces the thumb and notifies listeners if asked
	/// </summary>
	private void OnSliderChange( bool a_bEchoTheSliderValueChange )
	{
		// The thumb follows the percent even when listeners are not told, so silent updates still
		// move it.
		SetThumbPositionToSliderPercent();

		if( a_bEchoTheSliderValueChange && onSliderChange != null )
		{
			onSliderChange();
		}
	}



	public void UpdateRange( float a_fSliderValueMin, float a_fSliderValueMax )
	{
		SetSliderValue( m_fSliderValue, a_fSliderValueMin, a_fSliderValueMax, true );
	}



	// <summary>
	/// Sets slider value within validity range, returns whether it changed
	/// </summary>
	private bool SetSliderValue( float a_fSliderValue, bool a_bEchoTheSliderValueChange = true )
	{
		float fValidityMin = SliderValueValidityMin;
		float fValidityMax = SliderValueValidityMax;

		// If the validity bounds cross, for example 0.8 and 0.3, the value goes to their midpoint
		// 0.55; otherwise it is clamped between them.
		if( fValidityMin > fValidityMax )
			a_fSliderValue = fValidityMin + ( fValidityMax - fValidityMin ) * 0.5f;
		else
			a_fSliderValue = Mathf.Clamp( a_fSliderValue, SliderValueValidityMin, fValidityMax );

		// The Inspector mirror always receives the clamped value, even when the applied value does
		// not change.
		sliderValue = a_fSliderValue;

		// Exact comparison: only a real change recomputes the percent and notifies. The percent
		// update runs silently, so listeners hear a single event.
		if( m_fSliderValue != a_fSliderValue )
		{
			m_fSliderValue = a_fSliderValue;
			UpdateSliderPercentAccordinglyToSliderValue();
			OnSliderChange( a_bEchoTheSliderValueChange );
			return true;
		}

		return false;
	}



	// <summary>
	/// Sets slider percent within validity range
	/// </summary>
	private void SetSliderPercent( float a_fSliderPercent, bool a_bEchoTheSliderValueChange = true )
	{
		float fValidityMin = SliderPercentValidityMin;
		float fValidityMax = SliderPercentValidityMax;

		if( fValidityMin > fValidityMax )
			a_fSliderPercent = fValidityMin + ( fValidityMax - fValidityMin ) * 0.5f;
		else
			a_fSliderPercent = Mathf.Clamp( a_fSliderPercent, SliderPercentValidityMin, SliderPercentValidityMax );

		sliderPercent = a_fSliderPercent;

		// Only a percent that gkApproximationUtility.Approximately does not treat as equal within
		// 0.0001 is applied. The value is then derived from it silently, and listeners are
		// notified once.
		if( gkApproximationUtility.Approximately( m_fSliderPercent, a_fSliderPercent, 0.0001f ) == false )
		{
			m_fSliderPercent = a_fSliderPercent;
			sliderPercent = a_fSliderPercent;
			UpdateSliderValueAccordinglyToSliderPercent();
			OnSliderChange( a_bEchoTheSliderValueChange );
		}
	}



	private void UpdateSliderPercentAccordinglyToSliderValue()
	{
		float fRange = SliderRange;
		// A zero-length range leaves the percent unchanged; otherwise a value of 3 in 0..4 gives
		// 0.75.
		if( fRange != 0.0f )
		{
			SetSliderPercent( ( m_fSliderValue - sliderValueMin ) / fRange, false );
		}
	}



	private void UpdateSliderValueAccordinglyToSliderPercent()
	{
		// Uses the applied range m_fSliderValueMin..m_fSliderValueMax: a percent of 0.25 over 0..4
		// gives 1.
		SetSliderValue( Mathf.Lerp( m_fSliderValueMin, m_fSliderValueMax, m_fSliderPercent ), false );
	}



	// <summary>
	/// Places background, invalid zones and thumb, then updates percent from thumb position
	/// </summary>
	private void UpdateSlider()
	{
		if( sliderLength < thumbLength )
			sliderLength = thumbLength;

		// The slider is centred on the local origin, so a length of 4 spans -2..2. The valid span
		// starts as the full length before the invalid zones shrink it.
		float fHalfSliderLength = 0.5f * sliderLength;
		float fSliderStart = -fHalfSliderLength;
		float fSliderEnd = fHalfSliderLength;
		float fValidStart = fSliderStart;
		float fValidEnd = fSliderEnd;

		if( background != null )
		{
			background.localPosition = Vector3.zero;

			Vector3 oBackgroundScale = background.localScale;
			oBackgroundScale.x = sliderLength;
			oBackgroundScale.y = sliderWidth;
			background.localScale = oBackgroundScale;
		}

		// Each invalid zone is placed from its end inward and moves the matching valid end; here
		// the extents are raw differences in value units, not the clamped properties.
		PlaceValidityZone( invalidZoneMin, sliderValueValidityMin - sliderValueMin, 1.0f, ref fValidStart );
		PlaceValidityZone( invalidZoneMax, sliderValueMax - sliderValueValidityMax, -1.0f, ref fValidEnd );

		if( thumb != null )
		{
			Vector3 oThumbScale = thumb.localScale;
			oThumbScale.x = thumbLength;
			oThumbScale.y = sliderWidth;
			thumb.localScale = oThumbScale;

			Vector3 oThumbPosition = thumb.localPosition;
			oThumbPosition.y = 0.0f;
			oThumbPosition.z = 0.0f;

			float fHalfThumbLength = thumbLength * 0.5f;
			// The thumb centre must stay half a thumb inside the valid span: with no zones, a
			// length of 4 and a thumb of 0.35, it can range from -1.825 to 1.825. If the zones
			// leave too little room, the thumb sits midway between the two limits.
			float fThumbMin = fValidStart + fHalfThumbLength;
			float fThumbMax = fValidEnd - fHalfThumbLength;

			float fThumbX = 0.0f;
			if( fThumbMin < fThumbMax )
				fThumbX = Mathf.Clamp( oThumbPosition.x, fThumbMin, fThumbMax );
			else
				fThumbX = fThumbMin + ( fThumbMax - fThumbMin ) * 0.5f;

			oThumbPosition.x = fThumbX;
			thumb.localPosition = oThumbPosition;

			// The percent is measured over the full travel, not the valid span: a thumb at 0 gives
			// (0 + 1.825) / 3.65 = 0.5. Setting SliderPercent here clamps it to the validity
			// percents and can notify listeners.
			float fThumbTravel = sliderLength - thumbLength;
			if( fThumbTravel <= 0.0f )
				SliderPercent = 0.0f;
			else
				SliderPercent = ( fThumbX - ( fSliderStart + fHalfThumbLength ) ) / fThumbTravel;
		}
	}



	// <summary>
	/// Moves thumb to the current percent
	/// </summary>
	private void SetThumbPositionToSliderPercent()
	{
		if( thumb != null )
		{
			float fThumbTravel = sliderLength - thumbLength;

			Vector3 oThumbPosition = thumb.localPosition;
			// Inverse of UpdateSlider's reading: for a travel of 3.65, a percent of 0.5 gives 0
			// and a percent of 1 gives 1.825.
			oThumbPosition.x = fThumbTravel * ( m_fSliderPercent - 0.5f );
			thumb.localPosition = oThumbPosition;
		}
	}



	// <summary>
	/// Shows and places an invalid zone, and moves the valid extremum accordingly
	/// </summary>
	public void PlaceValidityZone( Transform a_rInvalidZoneTransform, float a_fInvalidZoneRange, float a_fDirection, ref float a_fValidSliderExtremum )
	{
		if( a_fInvalidZoneRange > 0.0f )
		{
			// The zone length is the zone's share of the slider range times the thumb travel,
			// capped at the whole travel. A zone of 1 in a range of 4 with a travel of 3.65 gives
			// 0.9125; for the min zone it is centred at -2 + 0.456 = -1.544, and the valid start
			// moves to -1.0875. A zero range makes any positive zone fill the whole travel.
			float fRange = SliderRange;
			float fThumbTravel = sliderLength - thumbLength;

			float fZoneLength;
			if( fRange == 0.0f )
				fZoneLength = 1.0f;
			else
				fZoneLength = Mathf.Min( a_fInvalidZoneRange / fRange, 1.0f );

			fZoneLength *= fThumbTravel;

			if( a_rInvalidZoneTransform != null )
			{
				a_rInvalidZoneTransform.gameObject.SetActive( true );

				Vector3 oZoneScale = a_rInvalidZoneTransform.localScale;
				oZoneScale.x = fZoneLength;
				oZoneScale.y = sliderWidth;
				a_rInvalidZoneTransform.localScale = oZoneScale;

				float fZoneCenter = a_fValidSliderExtremum + a_fDirection * fZoneLength * 0.5f;
				a_rInvalidZoneTransform.localPosition = new Vector3( fZoneCenter, 0.0f, 0.0f );
			}

			a_fValidSliderExtremum = a_fValidSliderExtremum + a_fDirection * fZoneLength;
		}
		else if( a_rInvalidZoneTransform != null )
		{
			// A zone with no extent is hidden and leaves the valid end unchanged.
			a_rInvalidZoneTransform.gameObject.SetActive( false );
		}
	}

	#endregion
}
