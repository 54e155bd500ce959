using UnityEngine;
using Xunit;

/// <summary>
/// J17: tapping an accessory of the edited surface selects it; tapping off it or leaving the
/// surface unselects it.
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
		Run("tap Front", "tap SingleDoor");
		Assert.Equal("bounds Center: (-3.0, 1.1, -9.0), Extents: (0.6, 1.2, 0.5)", Shown(c_oBorder));
		Assert.Equal("colour " + Color.cyan, ShownAll(c_oBorder)[1]);
		Assert.Equal("SingleDoor", AccessorySelectionManager.Instance.SelectedAccessory.accessoryParameters.accessoryID);

		Run("tap EditedSurface");
		Assert.Null(Shown(c_oBorder));
		Assert.False(AccessorySelectionManager.Instance.IsThereAnAccessorySelected);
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
