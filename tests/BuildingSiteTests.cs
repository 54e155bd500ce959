/*
 * Each test creates a project named Site, taps Next three times to reach the Localisation fields,
 * and types text into them. The tests then check how each field validates what was typed and how
 * the GoogleMap is centred and zoomed from the address or the coordinates. The country dropdown is
 * checked for its item order and for disabling the other fields while it is open.
 */
using UnityEngine;
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The building site's address and coordinates centre the map.
/// </summary>
public class BuildingSiteTests : SceneTest
{
	public BuildingSiteTests()
	{
		CreateProjects("Site");
		Run("tap Next", "tap Next", "tap Next");
	}

	/// <summary>
	/// Looked up by name each time it is read, so every assertion sees the current map object.
	/// </summary>
	private GoogleMap Map
	{
		get { return m_oHost.Find<GoogleMap>("Map"); }
	}

	[Fact]
	public void TypedAddressCentresTheMapWithZoom16()
	{
		// "6900a" is shown as 6900, so letters are dropped. The address joins street, zip code and
		// city, each followed by a space, which is why the expected string ends with a space.
		Run("type Street 5 Main Street", "type ZipCode 6900a", "type City Lyon");

		Assert.Equal("[6900]", Shown("Localisation/ZipCode"));
		Assert.Equal("5 Main Street 6900 Lyon ", Map.centerLocation.address);
		Assert.Equal(16, Map.zoom);
	}

	[Fact]
	public void TypedCoordinatesCentreTheMapWithinTheirBounds()
	{
		// A latitude of 123 is clamped to 90, and the comma in "-4,85" is read as a decimal point.
		// Typing coordinates is expected to clear the map's address.
		Run("type Street 5 Main Street", "type Latitude 123", "type Longitude -4,85");

		Assert.Equal("[90]", Shown("Localisation/Latitude"));
		Assert.Equal("[-4.85]", Shown("Localisation/Longitude"));
		Assert.Equal(string.Empty, Map.centerLocation.address);
		Assert.Equal(90, Map.centerLocation.latitude);
		Assert.Equal(-4.85, Map.centerLocation.longitude);
	}

	[Fact]
	public void NoAddressAndZeroCoordinatesGiveZoom1()
	{
		// Setting the latitude and then returning it to 0, with no address typed, is expected to
		// give zoom 1.
		Run("type Latitude 45", "type Latitude 0");

		Assert.Equal(1, Map.zoom);
	}

	[Fact]
	public void CountryListShowsSelectThenTheCountriesAToZAndDisablesTheFieldsWhileOpen()
	{
		DropdownList rList = m_oHost.Find<DropdownList>("CountryList");
		Assert.Equal(new[] { "select", "Austria", "Belgium", "France", "Germany", "Italy", "Netherlands", "Poland", "Spain", "Switzerland", "United Kingdom" },
			rList.itemNames.Select(DropdownList.LocalisedItemName));
		Assert.Equal("choice select", Shown("Localisation/CountryList"));

		// The frames let the opening transition finish before the open state is read. While the
		// list is open the street field is disabled and typing into it throws. The second tap
		// closes the list.
		m_oHost.TapControl(rList);
		m_oHost.RunFramesUntilTransitionsEnd();
		Assert.Equal("choice select (open)", Shown("Localisation/CountryList"));
		Assert.Equal("[] disabled", Shown("Localisation/Street"));
		Assert.Throws<InvalidOperationException>(() => m_oHost.TypeInField("Street", "5 Main Street"));
		m_oHost.TapControl(rList);

		Run("choose CountryList Poland");
		Assert.Equal("choice Poland", Shown("Localisation/CountryList"));
		Assert.Equal("[]", Shown("Localisation/Street"));
	}

	[Fact]
	public void EmptyTextIsNotValidated()
	{
		// An empty entry leaves the field blank but does not replace Lyon in the address. The two
		// leading spaces come from the empty street and zip code, each still followed by a space.
		Run("type City Lyon", "type City");

		Assert.Equal("[]", Shown("Localisation/City"));
		Assert.Equal("  Lyon ", Map.centerLocation.address);
	}
}
