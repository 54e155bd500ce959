/*
 * Each test drives the app with text commands passed to Run, then reads what the screen shows
 * through Shown and ShownAll and checks the building singletons. The constructor opens a workshop
 * project named Shed on the Configuration category. From there the tests check where the project's
 * accessories stand, how the ridge pole is saved and redrawn when the roof changes, which surface
 * is being edited, how the panel type and rain water options rebuild the settings list, and the
 * clamp that keeps a dragged panel one panel away from a surface side.
 */
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// Accessories and settings: the project's accessories on the building's
/// surfaces, surface edition and the building settings.
/// </summary>
public class AccessoryTests : SceneTest
{
	/// <summary>
	/// Paths of the objects whose shown lines the tests read; "(Clone)" is the name Unity gives to
	/// instantiated prefabs.
	/// </summary>
	private const string c_oDoor = "Building/Surfaces/Front/Origin/Accessories/SingleDoor(Clone)";
	private const string c_oWindowRow = "Building/Surfaces/Left/Origin/Accessories/WindowRow(Clone)";
	private const string c_oRidgePole = "Building/Surfaces/RoofRight/Origin/Accessories/RidgePole(Clone)";
	private const string c_oItems = "Configuration/Inspector/Settings/BuildingSettings/Item(Clone)";

	/// <summary>
	/// The tests read this building singleton and also set its properties directly, without going
	/// through the controls.
	/// </summary>
	private static BuildingShapeAndDimensions Building
	{
		get { return BuildingShapeAndDimensions.Instance; }
	}

	/// <summary>
	/// xUnit creates a new instance for each test, so every test starts from this setup: the start
	/// screen, the workshop template, a project named Shed, and two Next taps.
	/// </summary>
	public AccessoryTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next");
	}

	[Fact]
	public void ProjectAccessoriesStandOnTheirSurfacesAndBays()
	{
		Assert.Equal("accessory SingleDoor size (1.0, 2.2) at (1.5, 1.1)", Shown(c_oDoor));
		Assert.Equal("accessory WindowRow size (3.0, 1.0) at (9.0, 2.5)", Shown(c_oWindowRow));
		// Single fails if the left wall holds more than one accessory, so this check also proves
		// the window row is that wall's only accessory, placed in bay index 1.
		Assert.Equal(1, BuildingSurfaces.Instance.GetSurface(ESurface.Left).Accessories.GetAccessoryList().Single().accessorySelectionParameters.placementReferential.BayIndex);

		// The ridge pole accessory sits on the ridge with the mesh of the roof's slope, saved once
		Assert.Equal("accessory RidgePole size (1.0, 0.4) at (8.5, 4.7)", Shown(c_oRidgePole));
		Assert.NotNull(Shown(c_oRidgePole + "/RidgePoleRenderer(Clone)/SteepRoofMesh"));
		// Going back one category is expected to save the accessories, so the ridge pole's save
		// can then be checked against the surface constant it is stored under.
		Run("tap Previous");
		Assert.Equal(AccessoryLayer.RidgePoleSaveSurface, AccessoryLayer.Instance.AccessorySaves.Single(a => a.accessoryID == "RidgePole").surface);
		// A slope of 25 is expected to lower the ridge pole from 4.7 to 4.6 and to swap its mesh.
		// The frame lets the change apply before Next rebuilds the accessories. The Single checks
		// that use StartsWith show that rebuilding leaves no duplicate accessory lines.
		Building.RoofSlope = 25;
		Run("frames 1", "tap Next");
		Assert.Equal("accessory SingleDoor size (1.0, 2.2) at (1.5, 1.1)", Shown(c_oDoor));
		Assert.Single(ShownAll(c_oWindowRow), l => l.StartsWith("accessory"));
		Assert.Equal("accessory RidgePole size (1.0, 0.4) at (8.5, 4.6)", Assert.Single(ShownAll(c_oRidgePole), l => l.StartsWith("accessory")));
		Assert.Null(Shown(c_oRidgePole + "/RidgePoleRenderer(Clone)/SteepRoofMesh"));
		Assert.NotNull(Shown(c_oRidgePole + "/RidgePoleRenderer(Clone)/ShallowRoofMesh"));
	}

	[Fact]
	public void AccessoriesAreSavedWithTheProject()
	{
		Run("tap Previous", "tap XS", "tap Next", "tap Project");
		CreateProjects("Barn");
		Run("tap Shed", "tap Next", "tap Next");

		Assert.NotNull(Shown(c_oDoor));
		Assert.Null(Shown(c_oWindowRow));
	}

	[Fact]
	public void TapOnASurfaceEditsItAndTheFirstTabQuitsIt()
	{
		// Before a surface is edited, the door cannot be tapped and Run throws. After Front is
		// edited, an accessory on the left wall still cannot be tapped.
		Assert.Throws<System.InvalidOperationException>(() => Run("tap SingleDoor"));
		Run("tap Front");
		Assert.Equal(ESurface.Front, ModeManager.Instance.EditedSurface.surface);
		Assert.Equal("Tap an accessory", Shown("Configuration/Inspector/InspectorInfos/Text"));
		Assert.Throws<System.InvalidOperationException>(() => Run("tap WindowRow"));

		// Switching to the Colours tab after selecting the door quits the edit: the selection
		// border and the dimension arrow values both disappear. The Bays tab quits it the same
		// way.
		Run("tap SingleDoor", "tap Colours");
		Assert.Null(ModeManager.Instance.EditedSurface);
		Assert.Null(Shown("AccessorySelection/Border"));
		Assert.Empty(ShownAll("DimensionArrows/Anchor/AccessoryArrows(Clone)/Arrow(Clone)/Anchor/Orientation/Offset/Value/Text"));
		Run("tap Front", "tap Bays");
		Assert.Null(ModeManager.Instance.EditedSurface);
	}

	[Fact]
	public void PanelTypeSetsItsThicknessListAndRefreshesTheAccessories()
	{
		Run("tap Building");
		Assert.Equal(new[] { "Roof", "Gutter", "Wall" }, ShownAll(c_oItems + "/Label"));
		// The number of thickness choices shown with the default panels, kept for comparison after
		// the panel type changes.
		int iPolarThicknesses = ShownAll(c_oItems + "/PanelThicknesses/RadioButtonItem(Clone)/CheckBox/Label").Length;

		// The test expects this choice to set the wall panels to LPA. The list should then hold
		// the wall's LPA thicknesses plus the roof's POLAR thicknesses.
		Run("tap Single skin#2");

		Assert.Equal(EPanelType.LPA, Building.GetPanelType(EPanelGenre.Wall));
		Assert.Equal(Parameters_PanelThickness.Instance.GetPanelThicknessValues(EPanelGenre.Wall, EPanelType.LPA).Length + Parameters_PanelThickness.Instance.GetPanelThicknessValues(EPanelGenre.Roof, EPanelType.POLAR).Length,
			ShownAll(c_oItems + "/PanelThicknesses/RadioButtonItem(Clone)/CheckBox/Label").Length);
		Assert.NotEqual(iPolarThicknesses, ShownAll(c_oItems + "/PanelThicknesses/RadioButtonItem(Clone)/CheckBox/Label").Length);
		// The door should stay shown only if its parameters still allow it on the front wall with
		// the new panels.
		Assert.Equal(AccessoryCanBeUsed(ESurface.Front, "SingleDoor"), Shown(c_oDoor) != null);
	}

	[Fact]
	public void RainWaterCheckBoxAndParapetRelabelTheGutter()
	{
		// Turning rain water off should give the double simple gutter. The parapet is then set
		// directly, and one frame lets the settings list relabel the gutter item.
		Run("tap Building", "tap Rain water system#2");
		Assert.False(Building.RainWaterSystem);
		Assert.NotNull(Shown("Building/Gutters/GutterSimpleDouble"));

		Building.Parapet = true;
		Run("frames 1");
		Assert.Equal(new[] { "Roof", "Parapet cap", "Wall" }, ShownAll(c_oItems + "/Label"));
	}

	[Fact]
	public void PanelPositionKeepsOnePanelFromTheSurfaceSides()
	{
		BuildingSurface rFront = BuildingSurfaces.Instance.GetSurface(ESurface.Front);
		float fWidth = rFront.Polygon.ComputeLocalWidth();

		// Worked values: a position of 0.2 with 0 as the third argument is pushed up to 1.0; the
		// full width with 0.5 comes back as width minus 1.5; 3.0 is already inside the range and
		// is kept. Comparisons use 3 decimal places.
		Assert.Equal(1.0f, DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(0.2f, rFront, 0), 3);
		Assert.Equal(fWidth - 1.5f, DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(fWidth, rFront, 0.5f), 3);
		Assert.Equal(3.0f, DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(3.0f, rFront, 0), 3);
	}

	/// <summary>
	/// Asks the accessory's parameters whether it can be used on the given surface, so the panel
	/// type check works whatever thicknesses are configured.
	/// </summary>
	private static bool AccessoryCanBeUsed(ESurface a_eSurface, string a_oID)
	{
		return Parameters_Accessories.Instance.GetAccessoryParameters(a_oID).CanBeUsed(BuildingSurfaces.Instance.GetSurface(a_eSurface));
	}
}
