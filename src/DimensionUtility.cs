using System.Globalization;

// Dimensions in meters written for display
public static class DimensionUtility
{
	// 2.4 gives "2.40"
	public static string MetersToString_CentimetersPrecison(float a_fMeters)
	{
		return a_fMeters.ToString("0.00", CultureInfo.InvariantCulture);
	}

	// 4.5 gives "4.5", 6 gives "6.0"
	public static string MetersToString_DecimalPrecision(float a_fMeters)
	{
		return a_fMeters.ToString("0.0", CultureInfo.InvariantCulture);
	}
}
