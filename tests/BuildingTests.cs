/*
 * Each test starts from a project named Shed on the Dimensions category and taps size category
 * buttons. It then checks the infos texts, the building's width and roof type, the bounds of the
 * walls and roof meshes, and which gutter and arc pillar objects are shown. One test checks that
 * the category, dimensions and parapet come back when the project is opened again.
 */
using UnityEngine;
using System;
using System.Linq;
using Xunit;

/// <summary>
/// The building: size categories, the 3D building and its saved state.
/// </summary>
public class BuildingTests : SceneTest
{
	/// <summary>
	/// The tests expect the selected category button to show white and the others black; after XS
	/// that is the first button, with eight black ones.
	/// </summary>
	private const string c_oButtons = "Dimensions/SizeCategoryButtons/SizeCategoryButton(Clone)";

	private static BuildingShapeAndDimensions Building
	{
		get { return BuildingShapeAndDimensions.Instance; }
	}

	/// <summary>
	/// One Next tap goes from the project list to the Dimensions category.
	/// </summary>
	public BuildingTests()
	{
		CreateProjects("Shed");
		Run("tap Next");
	}

	[Fact]
	public void SizeCategoryButtonShowsItsInfosAndGivesItsDimensions()
	{
		Run("tap XS");

		Assert.Equal("colour " + Color.white, ShownAll(c_oButtons)[0]);
		Assert.Equal(8, ShownAll(c_oButtons).Count(c => c == "colour " + Color.black));
		Assert.Equal("2.5 - 3 m", Shown("Dimensions/SizeCategoryInfos/Height"));
		Assert.Equal("3 m", Shown("Dimensions/SizeCategoryInfos/Width"));
		Assert.Equal("3 - 6 m", Shown("Dimensions/SizeCategoryInfos/Length"));
		Assert.Equal("single pitch roof", Shown("Dimensions/SizeCategoryInfos/RoofType"));
		Assert.Equal("10 %", Shown("Dimensions/SizeCategoryInfos/RoofSlope"));
		Assert.Null(Shown("Dimensions/SizeCategoryInfos/ParapetNote"));
		Assert.Equal(3, Building.Width);
		Assert.Equal(ERoofType.SinglePitch, Building.RoofType);
	}

	[Fact]
	public void PlusButtonTakesTheLargestCategoryWithItsWildcardAndNote()
	{
		// The largest category can have either roof type, so the label gets an asterisk, a note
		// explains it, and both roof types are listed on two lines. M1 removes the asterisk.
		Run("tap XXXL");

		Assert.Equal("Roof *", Shown("Dimensions/SizeCategoryInfos/RoofTypeLabel"));
		Assert.Equal("* with or without parapet", Shown("Dimensions/SizeCategoryInfos/ParapetNote"));
		Assert.Equal("double pitch roof with parapet/\ndouble pitch roof without parapet", Shown("Dimensions/SizeCategoryInfos/RoofType"));
		Run("tap M1");
		Assert.Equal("Roof", Shown("Dimensions/SizeCategoryInfos/RoofTypeLabel"));
	}

	[Fact]
	public void MeshesFollowTheCategoryAndTheRightGutterShows()
	{
		Run("tap XS");
		// StartsWith allows more text after the bounds. The XS width of 3 gives an x extent of
		// 1.5.
		Assert.StartsWith("bounds Center: (0.0, 1.4, 0.0), Extents: (1.5, 1.4, 3.0)", Shown("Building/Walls"));
		Assert.NotNull(Shown("Building/Gutters/GutterRainWaterSingle"));

		Run("tap XL");
		Assert.StartsWith("bounds Center: (0.0, 2.6, 0.0), Extents: (5.0, 2.6, 9.0)", Shown("Building/Roof"));
		// Each screen line is cut at ':' to keep only the object path, which shows that the double
		// rain water gutter is the only gutter object shown.
		Assert.Equal(new[] { "Building/Gutters/GutterRainWaterDouble" }, m_oHost.ScreenLines().Where(l => l.StartsWith("Building/Gutters/")).Select(l => l.Split(':')[0]));
	}

	[Fact]
	public void GutterFollowsRainWaterParapetAndRoofType()
	{
		// Rain water is turned off in Configuration's building settings, giving the single simple
		// gutter at XS. The parapet then replaces it with the parapet cap after one frame.
		Run("tap XS", "tap Next", "tap Building", "tap Rain water system#2");
		Assert.NotNull(Shown("Building/Gutters/GutterSimpleSingle"));
		Building.Parapet = true;
		Run("frames 1");
		Assert.NotNull(Shown("Building/Gutters/GutterParapetCap"));
		Assert.Null(Shown("Building/Gutters/GutterSimpleSingle"));
	}

	[Fact]
	public void ArcPillarsShowByCategory()
	{
		// Substring(20) removes "Building/ArcPillars/", which is 20 characters long, leaving the
		// pillar names in screen order.
		Func<string[]> oPillars = () => m_oHost.ScreenLines().Where(l => l.StartsWith("Building/ArcPillars/")).Select(l => l.Split(':')[0].Substring(20)).ToArray();

		Run("tap M1");
		Assert.Equal(new[] { "ArcPillar_Left_Base", "ArcPillar_Left_Roof", "ArcPillar_Left_Bar", "ArcPillar_Right_Base", "ArcPillar_Right_Roof", "ArcPillar_Right_Bar" }, oPillars());
		Run("tap M2");
		Assert.Equal(new[] { "ArcPillar_Left_Base", "ArcPillar_Left_Truss", "ArcPillar_Right_Base", "ArcPillar_Right_Truss" }, oPillars());
		Run("tap XXXL");
		Assert.Empty(oPillars());
	}

	[Fact]
	public void OpenedProjectComesBackWithItsCategoryAndDimensions()
	{
		Run("tap XS", "tap Project");
		CreateProjects("Barn");
		// A newly created project is expected to start in category S1, so the XS check that
		// follows proves the value was loaded from Shed's save.
		Assert.Equal(ESizeCategory.S1, SizeCategory.Instance.SelectedSizeCategory);

		Run("tap Shed");
		Assert.Equal(ESizeCategory.XS, SizeCategory.Instance.SelectedSizeCategory);
		Assert.Equal(3, Building.Width);
		Assert.StartsWith("bounds Center: (0.0, 1.4, 0.0), Extents: (1.5, 1.4, 3.0)", Shown("Building/Walls"));

		// A saved parapet is the opened project's roof type in the infos
		Run("tap Next", "tap M1");
		// Set directly on the singleton; going to the Project tab saves it, and reopening Shed
		// should show the parapet roof type and the parapet cap.
		Building.Parapet = true;
		Run("tap Project", "tap Shed", "tap Next");
		Assert.Equal("double pitch roof with parapet", Shown("Dimensions/SizeCategoryInfos/RoofType"));
		Assert.NotNull(Shown("Building/Gutters/GutterParapetCap"));
	}
}
