// Stand-in for the static-map script's location: an address, or else a latitude and longitude.
[System.Serializable]
public class GoogleMapLocation
{
	public string address = string.Empty;
	public double latitude;
	public double longitude;
}
