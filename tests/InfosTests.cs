using Xunit;

/// <summary>
/// The inspector's info line and the duplicate and delete instructions.
/// </summary>
public class InfosTests : SceneTest
{
	private const string c_oInfos = "Configuration/Inspector/InspectorInfos/Text";
	private const string c_oModeInfos = "Configuration/DuplicateAndDeleteInfos/Text";

	public InfosTests()
	{
		Run("tap Start", "tap Workshop");
		CreateProjects("Shed");
		Run("tap Next", "tap Next");
	}

	[Fact]
	public void InfoLineTellsWhatTheAccessoryTabsNeed()
	{
		Assert.Null(Shown(c_oInfos));

		Run("tap Properties");
		Assert.Equal("Tap a surface of the building", Shown(c_oInfos));
		Run("tap Front");
		Assert.Equal("Tap an accessory", Shown(c_oInfos));
		Run("tap Accessory colours");
		Assert.Equal("Tap an accessory", Shown(c_oInfos));
		Run("tap Colours");
		Assert.Null(Shown(c_oInfos));
	}

	[Fact]
	public void InfoLineTellsWhenTheSelectedAccessoryHasNoPropertiesOrNoColour()
	{
		Run("tap RoofLeft", "tap RoofTranslucentPanel", "tap Properties");
		Assert.Equal("This accessory has no properties", Shown(c_oInfos));
		Run("tap Accessory colours");
		Assert.Equal("This accessory has no colour to choose", Shown(c_oInfos));

		// A door has both
		Run("tap Colours", "tap Front", "tap SingleDoor");
		Assert.Null(Shown(c_oInfos));
		Run("tap Properties");
		Assert.Null(Shown(c_oInfos));
	}

	[Fact]
	public void InstructionLineFollowsTheDuplicateAndDeleteModes()
	{
		Assert.Equal("Use the buttons to duplicate or delete accessories", Shown(c_oModeInfos));

		Run("tap Duplicate");
		Assert.Equal("Tap an accessory to duplicate it", Shown(c_oModeInfos));
		Run("tap Delete");
		Assert.Equal("Tap an accessory to delete it", Shown(c_oModeInfos));
		Run("tap Delete");
		Assert.Equal("Use the buttons to duplicate or delete accessories", Shown(c_oModeInfos));
	}

	[Fact]
	public void TapInDuplicateModeCopiesBesideAndInDeleteModeRemoves()
	{
		const string c_oDoors = "Building/Surfaces/Front/Origin/Accessories/SingleDoor(Clone)";
		// Selected before the mode, the door is still duplicated by a tap
		Run("tap Front", "tap SingleDoor", "tap Duplicate", "tap SingleDoor");
		Assert.Equal(new[] { "accessory SingleDoor size (1.0, 2.2) at (1.5, 1.1)", "accessory SingleDoor size (1.0, 2.2) at (2.5, 1.1)" }, ShownAll(c_oDoors));
		// A third copy fits neither on the second nor against the wall's side: none is kept
		Run("tap SingleDoor");
		Assert.Equal(2, ShownAll(c_oDoors).Length);
		// Beside the copy, a copy is kept at 3.5; beside that one, at 4.5, it would span the bay's column
		Run("tap SingleDoor#2", "tap SingleDoor#3");
		Assert.Equal(3, ShownAll(c_oDoors).Length);

		Run("tap Delete", "tap SingleDoor#2");
		Assert.Equal(new[] { "accessory SingleDoor size (1.0, 2.2) at (1.5, 1.1)", "accessory SingleDoor size (1.0, 2.2) at (3.5, 1.1)" }, ShownAll(c_oDoors));
	}
}
