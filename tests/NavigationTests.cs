/*
 * The tests tap through the start screen, the Previous and Next buttons and the category tabs.
 * They check which category panel is active, the bar's title and labels, and how many tabs and
 * buttons show disabled as categories are reached.
 */
using UnityEngine;
using System.Linq;
using Xunit;

/// <summary>
/// The start screen, the navigation bar and the category tabs.
/// </summary>
public class NavigationTests : SceneTest
{
	private const string c_oTabs = "CategoryTabs/CategoryTab(Clone)";

	/// <summary>
	/// Reads the panel's own active flag; Single throws unless exactly one category panel has that
	/// name.
	/// </summary>
	private bool PanelShown(string a_oName)
	{
		return m_oHost.scene.categoryPanels.Single(p => p.name == a_oName).activeSelf;
	}

	[Fact]
	public void TapOnTheStartScreenShowsTheBarAndTabsAndOpensProject()
	{
		Assert.Equal("Start", Shown("Splash/StartButton/Text"));
		Assert.Null(Shown("NavigationBar/Title"));
		Assert.Empty(ShownAll(c_oTabs + "/Name"));

		Run("tap Start");

		Assert.Null(Shown("Splash/StartButton/Text"));
		Assert.Equal("new project", Shown("NavigationBar/Title"));
		Assert.Equal(new[] { "Previous", "Next" }, ShownAll("NavigationBar/NavigationButton(Clone)/Label"));
		Assert.Equal(new[] { "Project", "Dimensions", "Configuration", "Building site", "Erection", "Pricing" }, ShownAll(c_oTabs + "/Name"));
		Assert.Equal(EModeCategory.Project, ModeManager.Instance.ModeCategory);
		Assert.True(PanelShown("Project"));
	}

	[Fact]
	public void NextNeedsAProjectAndTabsUnlockAsCategoriesAreReached()
	{
		Run("tap Start");
		// Without a project, one navigation button shows disabled and five of the six tabs are
		// locked.
		Assert.Equal(new[] { "disabled" }, ShownAll("NavigationBar/NavigationButton(Clone)"));
		Assert.Equal(5, ShownAll(c_oTabs).Count(v => v == "disabled"));

		CreateProjects("Shed");
		Run("tap Next", "tap Next");
		Assert.Equal(EModeCategory.Configuration, ModeManager.Instance.ModeCategory);
		Assert.True(PanelShown("Configuration"));
		Assert.False(PanelShown("Project"));
		// After reaching Configuration, only three tabs are still locked.
		Assert.Equal(3, ShownAll(c_oTabs).Count(v => v == "disabled"));

		Run("tap Dimensions");
		Assert.True(PanelShown("Dimensions"));
		Run("tap Configuration", "tap Next", "tap Next", "tap Next");
		Assert.Equal(EModeCategory.Pricing, ModeManager.Instance.ModeCategory);
		// At Pricing, the last category, one button shows disabled again and no tab is locked.
		Assert.Equal(new[] { "disabled" }, ShownAll("NavigationBar/NavigationButton(Clone)"));
		Assert.DoesNotContain("disabled", ShownAll(c_oTabs));
	}

	[Fact]
	public void PreviousFromProjectGoesBackToTheStartScreen()
	{
		// Previous from the Project category is expected to go back to the start screen, and Start
		// then reopens Project.
		Run("tap Start", "tap Previous");

		Assert.True(PanelShown("Splash"));
		Assert.Null(Shown("NavigationBar/Title"));
		Run("tap Start");
		Assert.True(PanelShown("Project"));
	}
}
