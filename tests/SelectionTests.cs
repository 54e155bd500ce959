using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Tapping an accessory of the edited surface selects it and opens its properties; tapping
/// off it or leaving the surface unselects it.
/// </summary>
public class SelectionTests : SceneTest
{
	private const string c_oBorder = "AccessorySelection/Border";

	public SelectionTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next");
	}

	[Fact]
	public void SelectionBorderFitsTheTappedAccessoryUntilTappedOff()
	{
		Run("tap Front", "tap Properties");
		Assert.Null(Shown("Configuration/Inspector/PropertiesSection/Properties/Width/Value"));

		Run("tap SingleDoor");
		Assert.Equal("1.00", Shown("Configuration/Inspector/PropertiesSection/Properties/Width/Value"));
		Assert.Equal("bounds Center: (-3.0, 1.1, -9.0), Extents: (0.6, 1.2, 0.5)", Shown(c_oBorder));
		Assert.Equal("colour " + Color.cyan, ShownAll(c_oBorder)[1]);
		Assert.Equal("SingleDoor", AccessorySelectionManager.Instance.SelectedAccessory.accessoryParameters.accessoryID);

		Run("tap EditedSurface");
		Assert.Null(Shown(c_oBorder));
		Assert.Null(Shown("Configuration/Inspector/PropertiesSection/Properties/Width/Value"));
		Assert.False(AccessorySelectionManager.Instance.IsThereAnAccessorySelected);
	}

	[Fact]
	public void ScreenTouchesEditTheSurfaceThenSelectItsAccessoryOrUnselect()
	{
		Accessory rDoor = EngineHost.GameObjects.Single(o => o.name == "SingleDoor(Clone)").GetComponent<Accessory>();
		Accessory rWindowRow = EngineHost.GameObjects.Single(o => o.name == "WindowRow(Clone)").GetComponent<Accessory>();

		Touch(rDoor.transform.position);
		Assert.Equal(ESurface.Front, ModeManager.Instance.EditedSurface.surface);
		Assert.False(AccessorySelectionManager.Instance.IsThereAnAccessorySelected);

		Touch(rDoor.transform.position);
		Assert.True(AccessorySelectionManager.Instance.IsSelected(rDoor));

		// The left wall's row, seen through the edited front wall, is not its accessory
		Touch(rWindowRow.transform.position);
		Assert.False(AccessorySelectionManager.Instance.IsThereAnAccessorySelected);
	}

	private void Touch(Vector3 a_f3WorldPosition)
	{
		Vector3 f3ScreenPoint = m_oHost.scene.threeDCamera.WorldToScreenPoint(a_f3WorldPosition);
		Run(System.FormattableString.Invariant($"touch {f3ScreenPoint.x} {f3ScreenPoint.y}"));
	}

	[Fact]
	public void LeavingTheSurfaceUnselects()
	{
		Run("tap Left", "tap WindowRow");
		Assert.EndsWith("Extents: (0.5, 0.6, 1.6)", Shown(c_oBorder));

		Run("tap Bays");
		Assert.Null(Shown(c_oBorder));
		Assert.Null(AccessorySelectionManager.Instance.SelectedAccessory);
	}
}

/// <summary>
/// The selected accessory's properties: position and size controls, door
/// handle types.
/// </summary>
public class PropertiesTests : SceneTest
{
	private const string c_oProperties = "Configuration/Inspector/PropertiesSection/Properties/";

	private static Accessory Selected
	{
		get { return AccessorySelectionManager.Instance.SelectedAccessory; }
	}

	public PropertiesTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next", "tap Front", "tap SingleDoor", "tap Properties");
	}

	[Fact]
	public void PositionControlsStepByACentimetreAndFixedSizesAreGreyed()
	{
		Assert.Equal("1.00", Shown(c_oProperties + "PositionX/Value"));
		float fX = Selected.transform.localPosition.x;

		Run("tap PositionXPlus", "tap PositionXPlus");
		Assert.Equal("1.02", Shown(c_oProperties + "PositionX/Value"));
		Assert.Equal(fX + 0.02f, Selected.transform.localPosition.x, 3);

		Assert.Equal("1.00", Shown(c_oProperties + "Width/Value"));
		Assert.Contains("disabled", ShownAll(c_oProperties + "Width/WidthPlus"));
		Assert.Throws<System.InvalidOperationException>(() => Run("tap WidthPlus"));
		// A door stands on the ground, its height going down and back up
		Assert.Throws<System.InvalidOperationException>(() => Run("tap PositionYPlus"));
		Run("tap HeightMinus", "tap HeightPlus");
		Assert.Equal("2.20", Shown(c_oProperties + "Height/Value"));
		Assert.Equal(1.1f, Selected.transform.localPosition.y, 3);

		// A window row steps down from under its girt, and stays there
		Run("tap Colours", "tap Left", "tap WindowRow", "tap Properties", "tap PositionYMinus");
		Assert.Equal("1.99", Shown(c_oProperties + "PositionY/Value"));
	}

	[Fact]
	public void ListHeightSliderSpreadsTheListValuesFromEndToEnd()
	{
		Assert.Equal("percent 1", Shown(c_oProperties + "HeightSlider"));

		Run("slide HeightSlider 0.4");
		Assert.Equal("2.00", Shown(c_oProperties + "Height/Value"));
		Assert.Equal(1.0f, Selected.transform.localPosition.y, 3);
		Assert.Equal("percent 0", Shown(c_oProperties + "HeightSlider"));
	}

	[Fact]
	public void HandleTypeListSwapsTheDoorMesh()
	{
		Assert.Equal(new[] { "Lever", "Knob" }, ShownAll(c_oProperties + "HandleTypes/RadioButtonItem(Clone)/CheckBox/Label"));
		Mesh rKnobMesh = Selected.GetComponentsInChildren<AccessoryDoorRenderer>()[0].meshByHandleTypes[1];
		gkVertexColor rDoorColour = Selected.GetComponentsInChildren<AccessoryDoorRenderer>()[0].vertexColors[0];
		Assert.Same(rKnobMesh, rDoorColour.SharedMesh);

		Run("tap Lever");
		Assert.Equal(0, Selected.accessoryDoorParameters.HandleTypeIndex);
		Assert.Same(Selected.GetComponentsInChildren<AccessoryDoorRenderer>()[0].meshByHandleTypes[0], rDoorColour.SharedMesh);
	}
}

/// <summary>
/// A window row's count, spacing check box and spacing control.
/// </summary>
public class WindowRowTests : SceneTest
{
	private const string c_oWindowRow = "Configuration/Inspector/PropertiesSection/Properties/WindowRow/";

	public WindowRowTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next", "tap Left", "tap WindowRow", "tap Properties");
	}

	[Fact]
	public void WindowsAndSpacingFitTheRowWhichKeepsItsWidthWhenRestored()
	{
		const string c_oRowAccessory = "Building/Surfaces/Left/Origin/Accessories/WindowRow(Clone)";
		WindowRowParameters rRow = AccessorySelectionManager.Instance.SelectedAccessory.windowRowParameters;
		Assert.Equal("3", Shown(c_oWindowRow + "WindowCount/Value"));
		// Three windows of 1 m fill the 3 m row: no room for a spacing
		Assert.Contains("disabled", ShownAll(c_oWindowRow + "RadioButtonItem/CheckBox"));

		// A 2.99 m row holds two windows, and room for a spacing
		Run("tap WidthMinus", "tap Window spacing", "tap WindowSpacingPlus");
		Assert.Equal(2, rRow.WindowCount);
		Assert.Equal("0.05", Shown(c_oWindowRow + "WindowSpacingState/WindowSpacing/Value"));
		Assert.Equal(2.99f, AccessorySelectionManager.Instance.SelectedAccessory.size.Width, 3);
		string oRow = Shown(c_oRowAccessory);

		Run("tap Previous", "tap Next");
		Assert.Equal(oRow, Shown(c_oRowAccessory));
		rRow = BuildingSurfaces.Instance.GetSurface(ESurface.Left).Accessories.GetAccessoryList().Single().windowRowParameters;
		Assert.Equal(2, rRow.WindowCount);
		Assert.True(rRow.EnableWindowSpacing);
		Assert.Equal(0.05f, rRow.WindowSpacing, 3);
	}

	[Fact]
	public void CountSliderMapsItsPercentToWholeWindowCounts()
	{
		Assert.Equal("percent 1", Shown(c_oWindowRow + "WindowCountSlider"));

		Run("slide WindowCountSlider 0.4");
		Assert.Equal("2", Shown(c_oWindowRow + "WindowCount/Value"));
		Assert.Equal("percent 0.5", Shown(c_oWindowRow + "WindowCountSlider"));
	}
}

/// <summary>
/// Dragging a size handle changes the accessory's size within its dimension rules, keeping
/// the opposite side.
/// </summary>
public class SizeHandleTests : SceneTest
{
	public SizeHandleTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next");
	}

	[Fact]
	public void TopHandleResizesKeepingTheBottomAndSnapsToTheListValues()
	{
		// A door has no bottom handle: its top one is the first
		Run("tap Front", "tap SingleDoor", "drag SizeHandle 0 -0.3");

		Accessory rDoor = AccessorySelectionManager.Instance.SelectedAccessory;
		Assert.Equal(2.0f, rDoor.size.Height, 3);
		Assert.Equal(1.0f, rDoor.transform.localPosition.y, 3);
	}

	[Fact]
	public void RangeHeightFollowsTheHandleWithinTheGirtsAndUpToItsMaximum()
	{
		// The row's top is on the girt at 3 m: the top handle stops there
		Run("tap Left", "tap WindowRow", "drag SizeHandle#4 0 0.3");
		Accessory rRow = AccessorySelectionManager.Instance.SelectedAccessory;
		Assert.Equal(1.0f, rRow.size.Height, 3);

		Run("drag SizeHandle#3 0 -0.3");
		Assert.Equal(1.3f, rRow.size.Height, 3);
		Assert.Equal(2.35f, rRow.transform.localPosition.y, 3);

		Run("drag SizeHandle#3 0 -2");
		Assert.Equal(1.5f, rRow.size.Height, 3);
		Assert.Equal(2.25f, rRow.transform.localPosition.y, 3);
		// Now centred between its girts too: a horizontal centre line joins the two vertical ones
		Assert.Equal("frame lines 18", Shown("Building/WallFrames"));

		// The top handle keeps the bottom
		Run("drag SizeHandle#4 0 -0.5");
		Assert.Equal(2.0f, rRow.transform.localPosition.y, 3);
	}
}

/// <summary>
/// The garage's double door: its list width, by handle and by control, and its
/// own handle types.
/// </summary>
public class DoubleDoorTests : SceneTest
{
	[Fact]
	public void LeftHandleSnapsToAListWidthKeepingTheRightSide()
	{
		Run("tap Start", "tap Garage", "type NewProjectName G", "tap Create", "tap Next", "tap Next", "tap Front", "tap DoubleDoor", "tap Properties");

		Run("drag SizeHandle 0.3 0");
		Accessory rDoor = AccessorySelectionManager.Instance.SelectedAccessory;
		Assert.Equal(1.5f, rDoor.size.Width, 3);
		Assert.Equal(3.0f, rDoor.transform.localPosition.x + rDoor.size.Width * 0.5f, 3);

		// Moved off the side, it may grow to 1.9 about its centre: under the next list width
		Run("drag DoubleDoor -0.2 0", "tap WidthPlus");
		Assert.Equal(1.5f, rDoor.size.Width, 3);
		Run("slide WidthSlider 1");
		Assert.Equal(1.5f, rDoor.size.Width, 3);
	}
}

/// <summary>
/// The selected accessory's dimension arrows with their values, and the wall frames.
/// </summary>
public class GuidesTests : SceneTest
{
	[Fact]
	public void SelectedAccessoryShowsItsArrowsTheWallFramesAndItsCentreLines()
	{
		const string c_oArrows = "DimensionArrows/Anchor/AccessoryArrows(Clone)/Arrow(Clone)/Anchor/Orientation/Offset/Value/Text";
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next", "tap Front");
		Assert.Null(Shown("Building/WallFrames"));

		Run("tap SingleDoor");
		Assert.Equal(new[] { "1.00", "2.20", "1.00" }, ShownAll(c_oArrows));
		Assert.Equal("frame lines 12", Shown("Building/WallFrames"));
		Assert.StartsWith("bounds Center: (0.0, 3.2, -9.0), Extents: (4.5, 3.2, 0.0)", ShownAll("Building/WallFrames")[1]);

		// On the next bay's origin the X arrow hides, and shows again as soon as the door leaves it
		Run("tap Accessory colours", "drag SingleDoor 3.5 0");
		Assert.Equal(new[] { "1.00", "2.20" }, ShownAll(c_oArrows));
		Run("drag SingleDoor 0.2 0", "tap Properties");
		Assert.Equal(new[] { "1.00", "2.20", "0.20" }, ShownAll(c_oArrows));

		// On the centre between the bay's columns, the stud and surface-stud guides add a centre line
		// each, until a step by the control takes it off
		Run("drag SingleDoor -2.95 0");
		Assert.Equal("frame lines 14", Shown("Building/WallFrames"));
		Run("tap PositionXPlus");
		Assert.Equal("frame lines 12", Shown("Building/WallFrames"));

		// Dragged off the wall, the door stays one panel from its side
		Run("drag SingleDoor 20 0");
		Assert.Equal(BuildingSurfaces.Instance.GetSurface(ESurface.Front).Polygon.ComputeLocalWidth() - 1.5f, AccessorySelectionManager.Instance.SelectedAccessory.transform.localPosition.x, 3);
		Assert.Equal(new[] { "1.00", "2.20", "2.50" }, ShownAll(c_oArrows));

		Run("tap EditedSurface");
		Assert.Empty(ShownAll(c_oArrows));
	}
}

/// <summary>
/// The selected accessory's colour selectors.
/// </summary>
public class AccessoryColourTests : SceneTest
{
	[Fact]
	public void SelectorAppliesItsColourToTheAccessory()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next", "tap Front", "tap SingleDoor", "tap Accessory colours");
		Assert.Equal("Door", Shown("Configuration/Inspector/AccessoryColors/ColorSelectors(Clone)/Name"));

		Run("tap ColorSelector#3");

		Color oColour = Parameters_Colors.Instance.GetColorsParameters("Door").ColorsList[2].color;
		Assert.Equal(2, AccessorySelectionManager.Instance.SelectedAccessory.colors.ColorValueIndices[0]);
		Assert.EndsWith("colour " + oColour, ShownAll("Building/Surfaces/Front/Origin/Accessories/SingleDoor(Clone)/SingleDoorRenderer(Clone)/Mesh")[1]);
	}
}
