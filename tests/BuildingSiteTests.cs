using UnityEngine;
using Xunit;

/// <summary>
/// J26: the building site's address and coordinates centre the map.
/// </summary>
public class BuildingSiteTests : SceneTest
{
	private GoogleMap Map
	{
		get { return m_oHost.Find<GoogleMap>("Map"); }
	}

	[Fact]
	public void TypedAddressCentresTheMapWithZoom16()
	{
		Run("type Street 5 Main Street", "type ZipCode 6900a", "type City Lyon");

		Assert.Equal("[6900]", Shown("Localisation/ZipCode"));
		Assert.Equal("5 Main Street 6900 Lyon ", Map.centerLocation.address);
		Assert.Equal(16, Map.zoom);
		Assert.Contains("center=5%20Main%20Street%206900%20Lyon%20&zoom=16", Map.LastRequest);
	}

	[Fact]
	public void TypedCoordinatesCentreTheMapWithinTheirBounds()
	{
		Run("type Street 5 Main Street", "type Latitude 123", "type Longitude -4,85");

		Assert.Equal("[90]", Shown("Localisation/Latitude"));
		Assert.Equal("[-4.85]", Shown("Localisation/Longitude"));
		Assert.Equal(string.Empty, Map.centerLocation.address);
		Assert.Equal(90, Map.centerLocation.latitude);
		Assert.Equal(-4.85, Map.centerLocation.longitude);
		Assert.Contains("center=90,-4.85&zoom=16", Map.LastRequest);
	}

	[Fact]
	public void NoAddressAndZeroCoordinatesGiveZoom1()
	{
		Run("type Latitude 45", "type Latitude 0");

		Assert.Equal(1, Map.zoom);
		Assert.Contains("zoom=1&", Map.LastRequest);
	}

	[Fact]
	public void EmptyTextIsNotValidated()
	{
		Run("type City Lyon", "type City");

		Assert.Equal("[]", Shown("Localisation/City"));
		Assert.Equal("  Lyon ", Map.centerLocation.address);
	}
}
