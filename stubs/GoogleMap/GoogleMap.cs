// Stand-in for the static-map script: Refresh builds the static-map request for the centre and
// zoom and keeps it in LastRequest. The map server is not contacted (no network): the map image
// is a blank placeholder texture put on the object's renderer.
using System.Globalization;
using UnityEngine;

public class GoogleMap : MonoBehaviour
{
	public GoogleMapLocation centerLocation = new GoogleMapLocation();
	public int zoom = 13;
	public int size = 512;

	private string m_sLastRequest;
	private Texture2D m_oMapTexture;

	public string LastRequest
	{
		get { return m_sLastRequest; }
	}

	public void Refresh()
	{
		string sCenter = string.IsNullOrEmpty(centerLocation.address)
			? centerLocation.latitude.ToString(CultureInfo.InvariantCulture) + "," + centerLocation.longitude.ToString(CultureInfo.InvariantCulture)
			: System.Uri.EscapeDataString(centerLocation.address);
		m_sLastRequest = "https://maps.googleapis.com/maps/api/staticmap?center=" + sCenter
			+ "&zoom=" + zoom + "&size=" + size + "x" + size + "&sensor=false";

		if (m_oMapTexture == null)
		{
			m_oMapTexture = new Texture2D(size, size);
		}
		Renderer rRenderer = GetComponent<Renderer>();
		if (rRenderer != null)
		{
			rRenderer.material.mainTexture = m_oMapTexture;
		}
	}
}
