using UnityEngine;

// The rule of one of an accessory's dimensions (or of a bay spacing): its type and its range
[System.Serializable]
public class AccessoryDimension
{
	public EAccessoryDimensionType dimensionType;

	// Range (m)
	public float rangeMin;

	[SerializeField]
	private float rangeMax;

	// Step of a range (m)
	public float step;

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
}
