using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

// The rule of one of an accessory's dimensions (or of a bay spacing): its type and its range
[System.Serializable]
public class AccessoryDimension
{
	public EAccessoryDimensionType dimensionType;

	// Value of a fixed dimension (m)
	public float fixedValue;

	// Values of a list (m)
	public List<float> valueList = new List<float>();

	// Range (m)
	public float rangeMin;

	[SerializeField]
	private float rangeMax;

	// Step of a range (m), none when zero
	public float step;

	static AccessoryDimension ms_oPositionDimension;

	// The dimension of an accessory's position: any value from zero, with no step
	public static AccessoryDimension PositionDimension
	{
		get
		{
			if(ms_oPositionDimension == null)
			{
				ms_oPositionDimension = new AccessoryDimension();
				ms_oPositionDimension.dimensionType = EAccessoryDimensionType.Range;
				ms_oPositionDimension.rangeMin = 0.0f;
				ms_oPositionDimension.RangeMax = float.MaxValue;
				ms_oPositionDimension.step = 0.0f;
			}

			return ms_oPositionDimension;
		}
	}

	public float RangeMax
	{
		get
		{
			return rangeMax;
		}
		set
		{
			rangeMax = value;
		}
	}

	// The step between two values: an integer range steps by whole numbers
	public float Step
	{
		get
		{
			if(dimensionType == EAccessoryDimensionType.IntRange)
			{
				return Mathf.Max(1.0f, Mathf.Round(step));
			}

			return step;
		}
	}

	// The width of a panel (m)
	public float PanelValue
	{
		get
		{
			return BuildingShapeAndDimensions.Instance.WallPanelWidth;
		}
	}

	// The list's values in ascending order
	public List<float> SortedValueList
	{
		get
		{
			List<float> oSortedValues = new List<float>(valueList);
			oSortedValues.Sort();
			return oSortedValues;
		}
	}

	// Whether more than one value can be chosen
	public bool CanBeEdited
	{
		get
		{
			switch(dimensionType)
			{
				case EAccessoryDimensionType.List:
					return valueList.Count > 1;

				case EAccessoryDimensionType.Range:
				case EAccessoryDimensionType.IntRange:
					return rangeMax > rangeMin;
			}

			return false;
		}
	}

	public float ComputeMinValue()
	{
		switch(dimensionType)
		{
			case EAccessoryDimensionType.Fixed:
				return fixedValue;

			case EAccessoryDimensionType.Panel:
				return PanelValue;

			case EAccessoryDimensionType.List:
				return SortedValueList[0];
		}

		return rangeMin;
	}

	public float ComputeMaxValue()
	{
		switch(dimensionType)
		{
			case EAccessoryDimensionType.Fixed:
				return fixedValue;

			case EAccessoryDimensionType.Panel:
				return PanelValue;

			case EAccessoryDimensionType.List:
				List<float> oSortedValues = SortedValueList;
				return oSortedValues[oSortedValues.Count - 1];
		}

		return rangeMax;
	}

	// The allowed value nearest to the given one: snapped to the range's step and clamped to the range,
	// or the nearest value of the list
	public float Constrain(float a_fValue)
	{
		switch(dimensionType)
		{
			case EAccessoryDimensionType.Fixed:
				return fixedValue;

			case EAccessoryDimensionType.Panel:
				return PanelValue;

			case EAccessoryDimensionType.List:
				{
					float fNearestValue = valueList[0];
					foreach(float fValue in valueList)
					{
						if(Mathf.Abs(fValue - a_fValue) < Mathf.Abs(fNearestValue - a_fValue))
						{
							fNearestValue = fValue;
						}
					}
					return fNearestValue;
				}

			case EAccessoryDimensionType.Range:
			case EAccessoryDimensionType.IntRange:
				{
					float fStep = Step;
					if(fStep > 0.0f)
					{
						a_fValue = rangeMin + Mathf.Round((a_fValue - rangeMin) / fStep) * fStep;
					}
					return Mathf.Clamp(a_fValue, rangeMin, rangeMax);
				}
		}

		return a_fValue;
	}

	// The allowed value nearest to the given one on that surface: a panel is the width of the
	// surface's panels (roof or wall) and a roof translucent height the height of the roof surface;
	// without a surface, as Constrain(value)
	public float Constrain(float a_fValue, BuildingSurface a_rSurface)
	{
		if(a_rSurface != null)
		{
			switch(dimensionType)
			{
				case EAccessoryDimensionType.Panel:
					if(a_rSurface.surfaceType == ESurfaceType.Roof)
					{
						return BuildingShapeAndDimensions.Instance.RoofPanelWidth;
					}
					return BuildingShapeAndDimensions.Instance.WallPanelWidth;

				case EAccessoryDimensionType.RoofTranslucentHeight:
					return a_rSurface.Polygon.ComputeLocalHeight();
			}
		}

		return Constrain(a_fValue);
	}

	// Reads a rule from the attributes of an element: type (an EAccessoryDimensionType), then
	// value (Fixed), values "a|b|c" (List), min, max and step (Range, IntRange)
	public static AccessoryDimension CreateFromXml(XmlNode a_rDimensionXmlNode)
	{
		AccessoryDimension oDimension = new AccessoryDimension();
		XmlAttributeCollection rAttributes = a_rDimensionXmlNode.Attributes;
		oDimension.dimensionType = (EAccessoryDimensionType)System.Enum.Parse(typeof(EAccessoryDimensionType), rAttributes["type"].Value);

		if(rAttributes["value"] != null)
		{
			oDimension.fixedValue = ParseFloat(rAttributes["value"].Value);
		}
		if(rAttributes["values"] != null)
		{
			foreach(string oValue in rAttributes["values"].Value.Split('|'))
			{
				oDimension.valueList.Add(ParseFloat(oValue));
			}
		}
		if(rAttributes["min"] != null)
		{
			oDimension.rangeMin = ParseFloat(rAttributes["min"].Value);
		}
		if(rAttributes["max"] != null)
		{
			oDimension.RangeMax = ParseFloat(rAttributes["max"].Value);
		}
		if(rAttributes["step"] != null)
		{
			oDimension.step = ParseFloat(rAttributes["step"].Value);
		}

		return oDimension;
	}

	static float ParseFloat(string a_oText)
	{
		return float.Parse(a_oText.Trim(), CultureInfo.InvariantCulture);
	}
}
