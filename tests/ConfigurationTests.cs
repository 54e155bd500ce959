/*
 * Each test opens a workshop project named Shed on the Configuration category. It then checks the
 * colour selectors, the side wall bay controls and blueprint, and the end wall spacing choices,
 * against both the building singleton and the shown lines. The colour test also checks that the
 * chosen colour is saved with the project and is absent from a new one.
 */
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// The building's colours, the side wall bays and the end wall
/// spacings in the Configuration category.
/// </summary>
public class ConfigurationTests : SceneTest
{
	private const string c_oBays = "Configuration/Inspector/Bays/";
	/// <summary>
	/// The path of every colour selector; the test expects 7 + 7 + 4 of them.
	/// </summary>
	private const string c_oSelectors = "Configuration/Inspector/Colors/ColorSelectors(Clone)/Anchor/ColorSelector(Clone)";

	private static BuildingShapeAndDimensions Building
	{
		get { return BuildingShapeAndDimensions.Instance; }
	}

	/// <summary>
	/// The blueprint's value labels in screen order. Index 1 is the sum of the side wall bays: 18
	/// becomes 17.70 once the spacings are 5.9, 5.8 and 6. End wall spacings start at index 5.
	/// </summary>
	private string[] BluePrintValues
	{
		get { return ShownAll(c_oBays + "BluePrint/Labels/ValueLabel(Clone)/Value"); }
	}

	public ConfigurationTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next");
	}

	[Fact]
	public void ColourSelectorsApplyTheirColourAndComeBackWithTheProject()
	{
		Assert.Equal(7 + 7 + 4, ShownAll(c_oSelectors).Length);

		// The ninth selector is expected to apply the second POLAR wall colour. It should be
		// missing from the new project Barn and come back when Shed is reopened.
		Run("tap ColorSelector#9");

		Color oWallColour = Parameters_Colors.Instance.GetColorsParameters("Wall_POLAR").ColorsList[1].color;
		Assert.EndsWith("colour " + oWallColour, Shown("Building/Walls"));
		Run("tap Project");
		CreateProjects("Barn");
		Assert.DoesNotContain("colour " + oWallColour, Shown("Building/Walls"));
		Run("tap Shed");
		Assert.EndsWith("colour " + oWallColour, Shown("Building/Walls"));
	}

	[Fact]
	public void AluzincColourTellsItsPaint()
	{
		Run("tap ColorSelector#7");

		Assert.Equal("*Aluzinc", Shown(c_oSelectors + "/Infos"));
	}

	[Fact]
	public void BluePrintShowsTheBaysAndATapSelectsOne()
	{
		Run("tap Bays");
		Assert.Equal(new[] { "9.00m", "18.00m", "6.00m", "6.00m", "6.00m", "4.50m", "4.50m", "3.00m", "3.00m", "3.00m" }, BluePrintValues);

		// The minus button acts on bay 0 first, taking 6 to 5.9. SideBay#2 selects bay 1, and two
		// more taps take it from 6 to 5.8, while bay 2 stays at 6.
		Run("tap BaySpacingMinus", "tap SideBay#2", "tap BaySpacingMinus", "tap BaySpacingMinus");

		Assert.Equal(new[] { 5.9f, 5.8f, 6 }, Enumerable.Range(0, 3).Select(i => Building.GetSideWallBaySpacing(i)));
		// The outline shows on the selected bay only
		string oOutline = Assert.Single(ShownAll(c_oBays + "BluePrint/Labels/SideBay(Clone)/Selection"));
		// The outline's bounds are expected to be centred on the second active side bay blueprint,
		// the one just selected.
		Assert.StartsWith("bounds Center: " + Host.Active<SideBayBluePrint>().ElementAt(1).transform.position, oOutline);
		Assert.Equal("5.80", Shown(c_oBays + "BaySpacing/Value"));
		Assert.Equal("17.70m", BluePrintValues[1]);
	}

	[Fact]
	public void BayControlsChangeTheBuildingAndLockAtTheirLimits()
	{
		// Sliding to 0 sets bay 0 to its minimum of 4, which greys the minus button. Adding a bay
		// gives 4 + 6 + 6 + 6 = 22.
		Run("tap Bays", "slide BaySpacingSlider 0");
		Assert.Equal(4, Building.GetSideWallBaySpacing(0));
		Assert.Equal("colour " + Color.grey, Shown(c_oBays + "BaySpacing/BaySpacingMinus"));
		Assert.Equal("colour " + Color.white, Shown(c_oBays + "BaySpacing/BaySpacingPlus"));

		Run("tap BayCountPlus");
		Assert.Equal(4, Building.SideWallBayCount);
		Assert.Equal(22, Building.Length, 3);
		Run("slide BayCountSlider 1");
		// At the maximum bay count the length reaches 24, which is six bays of 4.
		Assert.Equal(Parameters_BaySpacing.Instance.ComputeMaximumSideWallBayCount(), Building.SideWallBayCount);
		Assert.Equal(24, Building.Length, 3);
		// Past the longest length, every bay takes an equal share of it, within the spacing range
		Assert.Equal(Enumerable.Repeat(4f, 6), Enumerable.Range(0, 6).Select(Building.GetSideWallBaySpacing));
		Assert.Equal("colour " + Color.grey, Shown(c_oBays + "BayCount/BayCountPlus"));
	}

	[Fact]
	public void ControlOfADimensionThatCannotChangeIsGreyedAndIgnoresTouches()
	{
		// At XS the spacing is 3 and cannot change, so plus shows disabled and grey, and tapping
		// it throws.
		Run("tap Dimensions", "tap XS", "tap Configuration", "tap Bays");

		Assert.Equal("3.00", Shown(c_oBays + "BaySpacing/Value"));
		Assert.Equal(new[] { "disabled", "colour " + Color.grey }, ShownAll(c_oBays + "BaySpacing/BaySpacingPlus"));
		Assert.Throws<System.InvalidOperationException>(() => Run("tap BaySpacingPlus"));
	}

	[Fact]
	public void EndWallSpacingChoiceReachesTheBuildingAndTheBluePrint()
	{
		// The test expects this choice to be stored as index 2, with the front spacings adding up
		// to the width of 9. The blueprint should show them from index 5 in the "0.00m" format.
		// The column spacing choice splits the back wall into 4.5 and 4.5.
		Run("tap Bays", "tap centre spacing#1");

		Assert.Equal(2, Building.GetEndWallBaySpacingIndex(EEndWallType.Front));
		Assert.Equal(9, Building.GetEndWallBaySpacings(ESurface.Front).Sum(), 3);
		Assert.Equal(Building.GetEndWallBaySpacings(ESurface.Front).Select(v => v.ToString("0.00") + "m"), BluePrintValues.Skip(5).Take(Building.GetEndWallBaySpacings(ESurface.Front).Count));

		Run("tap column spacing#2");
		Assert.Equal(new[] { 4.5f, 4.5f }, Building.GetEndWallBaySpacings(ESurface.Back));
	}
}
