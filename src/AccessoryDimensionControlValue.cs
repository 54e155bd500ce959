/*
 * Abstract source that a dimension control reads and writes through: subclasses decide which
 * object supplies the AccessoryDimension and the current value, and where a new value goes. The
 * limit getters form a chain. Valid bounds default to the possible bounds, and the possible bounds
 * default to the dimension's ComputeMinValue and ComputeMaxValue, so a subclass can override any
 * level. Editability defaults to the dimension's CanBeEdited flag.
 */
using UnityEngine;


[AddComponentMenu("PrivozaSmallBuildings/UI/Control/SurfaceInspector/AccessoryDimensionControlValue")]
public abstract class AccessoryDimensionControlValue : MonoBehaviour
{
	#region Vars


	#endregion



	#region Functions

	// <summary>
	/// Gets whether concrete dimension exists and thus could be used
	public abstract bool IsValid();

	// <summary>
	/// Gets whether concrete dimension is present to be edited
	public abstract bool IsEmpty();

	// <summary>
	/// Gets accessory dimension object
	public abstract AccessoryDimension GetAccessoryDimension();

	// <summary>
	/// Gets dimension for this control
	public abstract float GetDimensionValue( bool a_bForDisplay = false );

	// <summary>
	/// Sets dimension value for this control
	public abstract void SetDimensionValue( float a_fValue );

	// <summary>
	/// Gets whether concrete dimension could be edited
	public virtual bool CanBeEdited() { return GetAccessoryDimension().CanBeEdited; }

	// <summary>
	/// Gets minimum value that could be used for this dimension
	public virtual float GetMinPossibleValue() { return GetAccessoryDimension().ComputeMinValue(); }

	// <summary>
	/// Gets maximum value that could be used for this dimension
	public virtual float GetMaxPossibleValue() { return GetAccessoryDimension().ComputeMaxValue(); }

	// <summary>
	/// Gets maximum valid value, considering the whole context
	public virtual float GetMaxValidValue() { return GetMaxPossibleValue(); }

	// <summary>
	/// Gets minimum valid value, considering the whole context
	public virtual float GetMinValidValue() { return GetMinPossibleValue(); }

	#endregion
}
