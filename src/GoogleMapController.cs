/*
 * Turns edits in four address fields or two coordinate fields into the map's centre location and
 * zoom. A validated address field rebuilds the address and zeroes the coordinates. A validated
 * coordinate field clears the address and copies both numbers. Both paths set fields on the
 * location that GetLocation returns; AfterLocationChange then reads that location again to pick
 * the zoom and refresh the map.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/GoogleMap/GoogleMapController")]
public class GoogleMapController : MonoBehaviour 
{
    public GoogleMap        googleMap;
    public TextField        street;
    public TextField        zipCode;
    public TextField        city;
    public TextField        country;
    public DoubleTextField  latitude;
    public DoubleTextField  longitude;

    void Awake()
    {
        street.onValidateField += OnValidateAdressTextField;
        zipCode.onValidateField += OnValidateAdressTextField;
        city.onValidateField += OnValidateAdressTextField;
        country.onValidateField += OnValidateAdressTextField;

        latitude.onValidateField += OnValidateCoordinatesTextField;
        longitude.onValidateField += OnValidateCoordinatesTextField;
    }

    void OnDestroy()
    {
        street.onValidateField -= OnValidateAdressTextField;
        zipCode.onValidateField -= OnValidateAdressTextField;
        city.onValidateField -= OnValidateAdressTextField;
        country.onValidateField -= OnValidateAdressTextField;

        latitude.onValidateField -= OnValidateCoordinatesTextField;
        longitude.onValidateField -= OnValidateCoordinatesTextField;
    }

    void OnValidateAdressTextField()
    {
        GoogleMapLocation oLocation = GetLocation();
        oLocation.address = street.Text + " " + zipCode.Text + " " + city.Text + " " + country.Text;
        // With all four fields empty, the joined text is three spaces, which trims to nothing and
        // is stored as an empty address.
        if (oLocation.address.Trim() == string.Empty)
            oLocation.address = string.Empty;
        oLocation.latitude = 0;
        oLocation.longitude = 0;
        AfterLocationChange();
    }

    void OnValidateCoordinatesTextField()
    {
        GoogleMapLocation oLocation = GetLocation();
        oLocation.address = string.Empty;
        oLocation.latitude = latitude.DoubleValue;
        oLocation.longitude = longitude.DoubleValue;
        AfterLocationChange();
    }

    GoogleMapLocation GetLocation()
    {
        return googleMap.centerLocation;
    }

    void AfterLocationChange()
    {
        GoogleMapLocation oLocation = GetLocation();
        // Latitude and longitude both 0 with an empty address count as no location and give zoom
        // 1; any address or any nonzero coordinate gives zoom 16.
        if (oLocation.address!=string.Empty || (oLocation.longitude != 0 || oLocation.latitude != 0))
            googleMap.zoom = 16;
        else
            googleMap.zoom = 1;
        googleMap.Refresh();
    }
}
