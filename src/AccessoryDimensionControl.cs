/*
 * Drives one dimension editor made of a text readout, a slider and plus/minus buttons, reading and
 * writing the value only through an AccessoryDimensionControlValue. Each LateUpdate decides
 * whether editing is allowed, resets the widgets when the source becomes empty or stops being
 * editable, then pushes the current value into the text and slider and locks a button at a limit.
 * Input comes back on two paths: a button press steps the value by one list entry, one Step or one
 * unit, and a slider move turns the percent back into a value. Both paths end in SetValue, which
 * writes to the source. Percents map values onto 0..1 differently for list, range and fixed kinds,
 * and the same mapping converts them back.
 */
using UnityEngine;


[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryDimensionControl")]
public class AccessoryDimensionControl : MonoBehaviour
{
	#region Enums

	#endregion



	#region Vars

	// <summary>
	/// Editor vars
	public gkTextMeshColor valueTextMesh;
	public Slider valueSlider;

	public gkButton incrementValueButton;
	public gkButton decrementValueButton;

	public ButtonLockRenderer incrementValueButton_LockRenderer;
	public ButtonLockRenderer decrementValueButton_LockRenderer;

	/// <summary>
	/// Source of the edited value and of its limits; a null reference counts as empty and invalid
	/// rather than failing.
	/// </summary>
	public AccessoryDimensionControlValue accessoryDimensionControlValue;

	/// <summary>
	/// Only EnableStateSelf is written here, once in Awake and then every frame.
	/// </summary>
	public ControlEnableState controlEnableState;

	/// <summary>
	/// Empty and slider-used states from the previous frame, so the reset to default widget values
	/// runs once per transition and not every frame. Both start false, so a source that is empty on
	/// the first frame counts as a transition and triggers the reset, while a source that is never
	/// editable never triggers the slider reset.
	/// </summary>
	private bool m_bIsEmpty = false;
	private bool m_bIsSliderUsed = false;
	#endregion



	#region Functions

	// <summary>
	/// Add callbacks
	private void Awake()
	{
		// Sets the enable flag and shows the current value before subscribing, so any slider event
		// fired by this first refresh reaches no handler and writes nothing back to the accessory.
		UpdateControlEnableState();

		UpdateControlValue();

		// <summary>
		/// Listen to slider change
		valueSlider.onSliderChange += OnSliderChange;


		// <summary>
		// Listen to button press down
		incrementValueButton.onDown += OnIncrementButtonDown;
		decrementValueButton.onDown += OnDecrementButtonDown;
	}



	// <summary>
	/// Remove callbacks
	private void OnDestroy()
	{
		// <summary>
		/// Stop listening to slider change
		valueSlider.onSliderChange -= OnSliderChange;


		// <summary>
		// Stop listening to button press down
		incrementValueButton.onDown -= OnIncrementButtonDown;
		decrementValueButton.onDown -= OnDecrementButtonDown;
	}



	// <summary>
	/// Used to update continuously
	private void LateUpdate()
	{
		// Order matters: the enable flag comes first, and the empty and slider-used resets run
		// before UpdateControlValue. That method returns early on an invalid source, so the "-"
		// text and centred slider left by a reset stay visible. Lock colours come last, from the
		// value just shown.
		UpdateControlEnableState();

		UpdateEmptyState();

		UpdateSliderUsedState();

		UpdateControlValue();

		UpdateButtonLockState();
	}



	// <summary>
	/// Updates local control enable state according to external ones
	/// </summary>
	private void UpdateControlEnableState()
	{
		// Editable only when the source exists, reports itself valid and allows editing; this is
		// the same test as IsSliderUsed.
		controlEnableState.EnableStateSelf = IsValid() && accessoryDimensionControlValue.CanBeEdited();
	}



	// <summary>
	/// Updates cached empty state, and restore default control values when empty
	/// </summary>
	private void UpdateEmptyState()
	{
		bool bIsEmpty = IsEmpty();

		// Acts only on a change. For example, when the selection is cleared this frame, true
		// against a cached false sets the text to "-" and centres the slider once; going back to
		// non-empty only updates the cache.
		if( bIsEmpty != m_bIsEmpty )
		{
			m_bIsEmpty = bIsEmpty;

			if( m_bIsEmpty )
			{
				SetEmptyControlValues();
			}
		}
	}



	// <summary>
	/// Updates cached slider used state, and restore default control values when slider not used
	/// </summary>
	private void UpdateSliderUsedState()
	{
		bool bIsSliderUsed = IsSliderUsed();

		// When editing stops, the slider returns to full validity and its middle position; when
		// editing resumes, UpdateControlValue repositions it in the same LateUpdate.
		if( bIsSliderUsed != m_bIsSliderUsed )
		{
			m_bIsSliderUsed = bIsSliderUsed;

			if( false == m_bIsSliderUsed )
			{
				SetDefaultSliderValue();
			}
		}
	}



	// <summary>
	/// Updates lock information on the buttons
	private void UpdateButtonLockState()
	{
		// Without a usable slider the lock colours stay as they were.
		if( IsValid() == false || IsSliderUsed() == false )
			return;

		float fDimensionValue = accessoryDimensionControlValue.GetDimensionValue( false );

		// The reachable range is the tighter of the valid and possible bounds: valid 0..3 with
		// possible 0.5..2.6 gives 0.5..2.6.
		float fLimitMinValue = Mathf.Max( accessoryDimensionControlValue.GetMinValidValue(), accessoryDimensionControlValue.GetMinPossibleValue() );
		float fLimitMaxValue = Mathf.Min( accessoryDimensionControlValue.GetMaxValidValue(), accessoryDimensionControlValue.GetMaxPossibleValue() );

		// <summary>
		// Include a little tolerance for computation precision errors
		float fTolerance = 0.005f;
		// With a max of 2.6, a value of 2.596 gives -0.004, which is at or above -0.005, so the
		// plus button shows locked; 2.59 gives -0.01 and stays unlocked. The minus test mirrors
		// this against the min.
		if( fDimensionValue - fLimitMaxValue >= -fTolerance )
			incrementValueButton_LockRenderer.LockColor( true );
		else
			incrementValueButton_LockRenderer.LockColor( false );

		// <summary>
		// Include a little tolerance for computation precision errors
		if( fDimensionValue - fLimitMinValue <= fTolerance )
			decrementValueButton_LockRenderer.LockColor( true );
		else
			decrementValueButton_LockRenderer.LockColor( false );
	}



	// <summary>
	/// Returns whether ccurrent control settings can be used
	private bool IsValid()
	{
		// Null-checks the source first; every path that dereferences
		// accessoryDimensionControlValue runs behind this test or IsSliderUsed.
		return accessoryDimensionControlValue != null && accessoryDimensionControlValue.IsValid();
	}



	// <summary>
	/// Returns whether current slider is currently used
	private bool IsSliderUsed()
	{
		return IsValid() && accessoryDimensionControlValue.CanBeEdited();
	}



	// <summary>
	/// Returns whether current setup got not information dimension information
	private bool IsEmpty()
	{
		// Null counts as empty, so a control with no source shows the empty defaults.
		return accessoryDimensionControlValue == null || accessoryDimensionControlValue.IsEmpty();
	}



	// <summary>
	/// Returns whether the whole control is enabled
	private bool IsControlEnabled()
	{
		return controlEnableState.EnableState;
	}



	// <summary>
	/// Sets default control values
	/// </summary>
	private void SetEmptyControlValues()
	{
		if( valueTextMesh != null )
		{
			valueTextMesh.SetText( "-" );
		}

		SetDefaultSliderValue();
	}



	// <summary>
	/// Sets default control values
	/// </summary>
	private void SetDefaultSliderValue()
	{
		if( valueSlider != null )
		{
			// Widens validity to the whole 0..1 range before centring at 0.5, so bounds left over
			// from the previous value cannot clamp the centre position.
			valueSlider.SliderValueValidityMin = 0.0f;
			valueSlider.SliderValueValidityMax = 1.0f;

			valueSlider.SliderPercent = 0.5f;
		}
	}



	// <summary>
	/// Updates text mesh and slider
	/// </summary>
	private void UpdateControlValue()
	{
		// An invalid source leaves the text and slider as they were last set; only an empty source
		// resets them, in UpdateEmptyState.
		if( IsValid() == false )
			return;

		// Asks for the display form of the value, while the editing paths pass false;
		// AccessoryHeightControlValue returns the same height either way.
		float fDimensionValue = accessoryDimensionControlValue.GetDimensionValue( true );

		AccessoryDimension oAccessoryDimension = accessoryDimensionControlValue.GetAccessoryDimension();

		UpdateTextMeshValue( fDimensionValue );

		UpdateSliderValue( fDimensionValue, oAccessoryDimension );
	}



	// <summary>
	/// Increment button, modify value with increment
	/// </summary>
	private void OnIncrementButtonDown()
	{
		AddValue( 1.0f );
	}



	// <summary>
	/// Decrement button, modify value with decrement
	/// </summary>
	private void OnDecrementButtonDown()
	{
		AddValue( -1.0f );
	}



	// <summary>
	/// Updates accessory value with a value added
	/// </summary>
	private void AddValue( float a_fValueToAdd )
	{
		if( false == IsValid() )
			return;

		AccessoryDimension oAccessoryDimension = accessoryDimensionControlValue.GetAccessoryDimension();

		// The step starts from the raw value (false), not the display form.
		float fCurrentDimensionValue = accessoryDimensionControlValue.GetDimensionValue( false );
		float fUpdatedDimensionValue = 0;

		switch( oAccessoryDimension.dimensionType )
		{
			// Fixed and panel sizes have no step, so nothing is written.
			case EAccessoryDimensionType.Fixed:
			case EAccessoryDimensionType.Panel:
				{
					return;
				}

			case EAccessoryDimensionType.List:
				{
					// The value maps to the first list entry at or above it, so a value between
					// entries counts as the upper one. In 1.0, 1.5, 2.0 a value of 1.2 maps to
					// index 1; plus gives 2.0 and minus gives 1.0. The index is clamped to the
					// ends of the list.
					int iValueIndex = GetCurrentDimensionValueIndex( fCurrentDimensionValue, oAccessoryDimension );

					iValueIndex = Mathf.Clamp( iValueIndex + (int)a_fValueToAdd, 0, oAccessoryDimension.SortedValueList.Count - 1 );
					fUpdatedDimensionValue = oAccessoryDimension.SortedValueList[iValueIndex];
				}
				break;
			case EAccessoryDimensionType.Range:
				{
					// Uses the dimension's Step, or 0.01 when Step is zero; with no Step, 2.40
					// becomes 2.41 on plus and then goes through Constrain.
					const float fDefaultDeltaStep = 0.01f;

					float fDeltaStep = fDefaultDeltaStep;

					float fDimensionStep = oAccessoryDimension.Step;
					if( fDimensionStep != 0 )
						fDeltaStep = fDimensionStep;

					fUpdatedDimensionValue = fCurrentDimensionValue + a_fValueToAdd * fDeltaStep;

					fUpdatedDimensionValue = oAccessoryDimension.Constrain( fUpdatedDimensionValue );
				}
				break;
			case EAccessoryDimensionType.IntRange:
				{
					// Steps by exactly one; SetValue rounds the result to a whole number.
					fUpdatedDimensionValue = fCurrentDimensionValue + a_fValueToAdd;
					fUpdatedDimensionValue = oAccessoryDimension.Constrain( fUpdatedDimensionValue );
				}
				break;
		}

		// <summary>
		// Clamp the value when max valid value is reached
		fUpdatedDimensionValue = ClampValueByMaxValidValue( oAccessoryDimension, fUpdatedDimensionValue );

		// <summary>
		// Clamp the value when min valid value is reached
		fUpdatedDimensionValue = ClampValueByMinValidValue( oAccessoryDimension, fUpdatedDimensionValue );

		// The min clamp runs after the max clamp, so when the two bounds conflict, the min one
		// decides the value written.
		SetValue( fUpdatedDimensionValue );
	}



	// <summary>
	/// Slider change callback, update existing accessory
	/// </summary>
	private void OnSliderChange()
	{
		SetValueAccordinglyToSlider();
	}



	// <summary>
	/// Updates value text mesh
	/// </summary>
	private void UpdateTextMeshValue( float a_fDimensionValue )
	{
		if( valueTextMesh != null )
		{
			string strText;
			// An integer range shows the value cast to int, so 3.9 would show "3"; every other
			// type goes through DimensionUtility.MetersToString_CentimetersPrecison.
			if( accessoryDimensionControlValue.GetAccessoryDimension().dimensionType == EAccessoryDimensionType.IntRange )
			{
				strText = ( (int)a_fDimensionValue ).ToString();
			}
			else
			{
				strText = DimensionUtility.MetersToString_CentimetersPrecison( a_fDimensionValue );
			}

			valueTextMesh.SetText( strText );
		}
	}



	// <summary>
	/// Updates slider state accordingly to accessory dimension
	/// </summary>
	private void UpdateSliderValue( float a_fDimensionValue, AccessoryDimension a_rAccessoryDimension )
	{
		if( IsValid() == false || IsSliderUsed() == false )
			return;

		float sliderPercentValue = 0.0f;

		// Fixed and panel dimensions put the thumb at the centre, 0.5.
		sliderPercentValue = GetSliderPercentValue( a_rAccessoryDimension, a_fDimensionValue, 0.5f );

		// Resetting both bounds to 0..1 before applying the new ones means the UpdateSlider call
		// inside each setter never pairs one new bound with a stale opposite bound.
		valueSlider.SliderValueValidityMin = 0.0f;
		valueSlider.SliderValueValidityMax = 1.0f;

		// The bounds are percents on the same 0..1 scale as the thumb; fixed and panel dimensions
		// get 0 and 1, which leaves the whole slider valid.
		valueSlider.SliderValueValidityMin = GetSliderMinValidValue(a_rAccessoryDimension);
		valueSlider.SliderValueValidityMax = GetSliderMaxValidValue(a_rAccessoryDimension);

		// The percent is set after the bounds, so it is clamped into the new valid zone. If it
		// moves, the Slider fires onSliderChange and OnSliderChange writes the slider's value back
		// to the source.
		valueSlider.SliderPercent = sliderPercentValue;
	}



	// <summary>
	/// Gets the slider percent value of the added value of the accessory
	/// </summary>
	private float GetSliderMaxValidValue( AccessoryDimension a_rAccessoryDimension )
	{
		float sliderPercentValue = 0.0f;

		// Uses the same mapping as the thumb, with 1 as the fixed-type fallback, so fixed and
		// panel dimensions get no invalid zone at the top.
		float fMaxValidValue = GetMaxValidDimensionValue( a_rAccessoryDimension );
		sliderPercentValue = GetSliderPercentValue( a_rAccessoryDimension, fMaxValidValue, 1.0f );

		return sliderPercentValue;
	}



	// <summary>
	/// Gets the slider percent value of the added value of the accessory
	/// </summary>
	private float GetSliderMinValidValue( AccessoryDimension a_rAccessoryDimension )
	{
		float sliderPercentValue = 0.0f;

		// Uses 0 as the fixed-type fallback, so there is no invalid zone at the bottom for fixed
		// and panel dimensions.
		float fMinValidValue = accessoryDimensionControlValue.GetMinValidValue();
		sliderPercentValue = GetSliderPercentValue( a_rAccessoryDimension, fMinValidValue, 0.0f );

		return sliderPercentValue;
	}



	// <summary>
	/// Updates existing accessory with a new value
	/// </summary>
	private void SetValue( float a_fValue )
	{
		// Integer ranges are rounded here, the one point that both buttons and slider pass
		// through; a slider value of 3.6 is written as 4.
		if( accessoryDimensionControlValue.GetAccessoryDimension().dimensionType == EAccessoryDimensionType.IntRange )
		{
			a_fValue = Mathf.Round( a_fValue );
		}

		accessoryDimensionControlValue.SetDimensionValue( a_fValue );
	}



	// <summary>
	/// Updates existing accessory with a new value
	/// </summary>
	private void SetValueAccordinglyToSlider()
	{
		// Ignores slider events while editing is not allowed, such as the one fired when
		// SetDefaultSliderValue recentres the thumb after editing stops.
		if( IsSliderUsed() == false )
			return;

		float fCurrentDimensionValue = GetDimensionValueFromPercent( accessoryDimensionControlValue.GetAccessoryDimension(), valueSlider.SliderPercent );

		SetValue( fCurrentDimensionValue );
	}



	// <summary>
	/// Gets dimension value accordingly to a dimension percent
	private float GetDimensionValueFromPercent( AccessoryDimension a_rAccessoryDimension, float a_fPercent )
	{
		float fCurrentDimensionValue = 0;

		switch( a_rAccessoryDimension.dimensionType )
		{
			case EAccessoryDimensionType.Fixed:
				// Fixed and panel types ignore the percent and return their single value.
				return a_rAccessoryDimension.fixedValue;

			case EAccessoryDimensionType.Panel:
				return a_rAccessoryDimension.PanelValue;

			case EAccessoryDimensionType.List:
				{
					int iValueCount = a_rAccessoryDimension.SortedValueList.Count;
					// Splits the percent into Count equal bands. With 4 entries, 0.6 gives
					// floor(2.4) = 2, and 1.0 gives 4, clamped to the last index 3. This inverts
					// GetSliderPercentValue's index/(Count-1): index 1 maps to 0.333, and 0.333 *
					// 4 = 1.33 floors back to 1.
					int iValueIndex = Mathf.Clamp( Mathf.FloorToInt( a_fPercent * iValueCount ), 0, iValueCount - 1 );

					fCurrentDimensionValue = a_rAccessoryDimension.SortedValueList[iValueIndex];
				}
				break;
			case EAccessoryDimensionType.Range:
			case EAccessoryDimensionType.IntRange:
				// Interpolates inside the range narrowed by the possible bounds, then applies
				// Constrain; with bounds 1..3, 0.75 gives 2.5 before Constrain.
				fCurrentDimensionValue = a_rAccessoryDimension.Constrain( Mathf.Lerp( GetAccessoryDimensionRangeMin( a_rAccessoryDimension ), GetAccessoryDimensionRangeMax( a_rAccessoryDimension ), a_fPercent ) );
				break;
		}

		return fCurrentDimensionValue;
	}



	// <summary>
	/// Gets index from value for List types
	/// </summary>
	private int GetCurrentDimensionValueIndex( float a_fDimensionValue, AccessoryDimension a_rAccessoryDimension )
	{
		// Starts at -1 so the first entry yields 0. Returns the index of the first entry at or
		// above the value, the last index when the value exceeds every entry, and -1 for an empty
		// list. The walk is in list order, so the result only makes sense for an ascending list.
		int iIndex = -1;

		foreach( float fValue in a_rAccessoryDimension.SortedValueList )
		{
			++iIndex;

			if( a_fDimensionValue <= fValue )
				break;
		}

		return iIndex;
	}



	// <summary>
	/// Clamps current dimension value by bay max height
	/// </summary>
	private float ClampValueByMaxValidValue( AccessoryDimension a_rAccessoryDimension, float a_fCurrentDimensionValue )
	{
		// A value above the valid max is replaced by converting the max to a percent and back
		// through GetDimensionValueFromPercent, so the result is a value of the dimension's own
		// kind (a list entry, a constrained range value or the fixed value) rather than the raw
		// max. Values at or below the max pass through unchanged.
		float fMaxValidValue = GetMaxValidDimensionValue( a_rAccessoryDimension );

		if( a_fCurrentDimensionValue > fMaxValidValue )
			return GetDimensionValueFromPercent( a_rAccessoryDimension, GetSliderPercentValue( a_rAccessoryDimension, fMaxValidValue, 0.0f ) );

		return a_fCurrentDimensionValue;
	}



	// <summary>
	/// Gets the max valid value; for a list, the last entry at or below it, since the percent of a
	/// value between two entries gives the nearest entry, which may lie above the max
	private float GetMaxValidDimensionValue( AccessoryDimension a_rAccessoryDimension )
	{
		float fMaxValidValue = accessoryDimensionControlValue.GetMaxValidValue();

		if( a_rAccessoryDimension.dimensionType == EAccessoryDimensionType.List )
		{
			int iValueIndex = GetCurrentDimensionValueIndex( fMaxValidValue, a_rAccessoryDimension );
			// The same tolerance as the lock state, for computation precision errors
			if( iValueIndex > 0 && a_rAccessoryDimension.SortedValueList[iValueIndex] - fMaxValidValue > 0.005f )
				fMaxValidValue = a_rAccessoryDimension.SortedValueList[iValueIndex - 1];
		}

		return fMaxValidValue;
	}



	// <summary>
	/// Clamps current dimension value by bay min height
	/// </summary>
	private float ClampValueByMinValidValue( AccessoryDimension a_rAccessoryDimension, float a_fCurrentDimensionValue )
	{
		// Mirror of the max clamp, for values below the valid min.
		float fMinValidValue = accessoryDimensionControlValue.GetMinValidValue();

		if( a_fCurrentDimensionValue < fMinValidValue )
			return GetDimensionValueFromPercent( a_rAccessoryDimension, GetSliderPercentValue( a_rAccessoryDimension, fMinValidValue, 0.0f ) );

		return a_fCurrentDimensionValue;
	}



	// <summary>
	/// Gets the slider percent value of the added value of the accessory
	/// </summary>
	private float GetSliderPercentValue( AccessoryDimension a_rAccessoryDimension, float a_fCurrentDimensionValue, float a_fFixedPercent )
	{
		float sliderPercentValue = 0.0f;

		// <summary>
		/// Clamp to guarantee that there is always one available valuemax
		a_fCurrentDimensionValue = a_rAccessoryDimension.Constrain( a_fCurrentDimensionValue );

		// Fixed and panel types have no position of their own and return the caller's fallback
		// percent.
		switch( a_rAccessoryDimension.dimensionType )
		{
			case EAccessoryDimensionType.Fixed:
			case EAccessoryDimensionType.Panel:
				sliderPercentValue = a_fFixedPercent;
				break;
			case EAccessoryDimensionType.List:
				{
					// Dividing the index by Count-1 spreads the entries from 0 to 1: with 4
					// entries, index 2 gives 0.667. A single entry gives 0.
					int iCurrentValueIndex = GetCurrentDimensionValueIndex( a_fCurrentDimensionValue, a_rAccessoryDimension );
					int iAvailableValuesCount = a_rAccessoryDimension.SortedValueList.Count;

					if( iAvailableValuesCount <= 1 )
						sliderPercentValue = 0.0f;
					else
						sliderPercentValue = (float)iCurrentValueIndex / (float)( iAvailableValuesCount - 1 );
				}
				break;
			case EAccessoryDimensionType.Range:
			case EAccessoryDimensionType.IntRange:
				{
					// Maps linearly over the narrowed range: 1..3 with 2.5 gives 0.75. An empty or
					// reversed range returns 0 rather than dividing by zero or by a negative
					// length.
					float fRangeMin = GetAccessoryDimensionRangeMin( a_rAccessoryDimension );
					float fRangeMax = GetAccessoryDimensionRangeMax( a_rAccessoryDimension );
					float fRangeLength = fRangeMax - fRangeMin;

					if( fRangeLength <= 0 )
						return 0.0f;

					sliderPercentValue = ( a_fCurrentDimensionValue - fRangeMin ) / fRangeLength;
				}
				break;
		}

		return sliderPercentValue;
	}



	// <summary>
	/// Gets max value by taking possible position into account
	/// </summary>
	private float GetAccessoryDimensionRangeMax( AccessoryDimension a_rAccessoryDimension )
	{
		// The lower of the dimension's own RangeMax and the source's possible max: RangeMax 3 with
		// a possible max of 2.6 gives 2.6.
		return Mathf.Min( a_rAccessoryDimension.RangeMax, accessoryDimensionControlValue.GetMaxPossibleValue() );
	}



	// <summary>
	/// Gets min value by taking possible position into account
	/// </summary>
	private float GetAccessoryDimensionRangeMin( AccessoryDimension a_rAccessoryDimension )
	{
		// The higher of rangeMin and the source's possible min.
		return Mathf.Max( a_rAccessoryDimension.rangeMin, accessoryDimensionControlValue.GetMinPossibleValue() );
	}


	#endregion
}
