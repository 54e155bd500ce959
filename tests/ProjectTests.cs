/*
 * The tests create projects, open, rename and delete them, and check both the shown project list
 * and the project files on disk. One test checks that leaving a category after Project writes the
 * state to the file.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// The project list, creation, opening, renaming, deletion and saving.
/// </summary>
public class ProjectTests : SceneTest
{
	private const string c_oItems = "Project/ProjectList/ScrollPivot/Items/ProjectItem(Clone)";

	/// <summary>
	/// Project names are read from the saved files and sorted, so the checks do not depend on the
	/// order of the file list.
	/// </summary>
	private string[] ProjectFileNames
	{
		get { return ProjectFileSystem.GetAllProjectFilePaths().Select(ProjectStorage.GetProjectName).OrderBy(n => n).ToArray(); }
	}

	[Fact]
	public void ListShowsTheProjectsAToZAndHighlightsTheSelectedOne()
	{
		CreateProjects("Shed", "Barn", "Garage");

		Assert.Equal(new[] { "Barn", "Garage", "Shed" }, ShownAll(c_oItems + "/Label"));
		// The list is sorted alphabetically, and Garage, the project created last, is the only one
		// highlighted in blue.
		Assert.Equal(new[] { Color.cyan, Color.blue, Color.cyan }.Select(c => "colour " + c), ShownAll(c_oItems + "/Background"));
	}

	[Fact]
	public void LongListScrollsWithItsSlider()
	{
		CreateProjects("A", "B", "C", "D");
		// Four projects fit without a slider, and six bring it in at 0. Sliding it to 1 moves the
		// scroll pivot up to y = 1.0.
		Assert.Null(Shown("Project/ProjectList/ProjectListSlider"));

		CreateProjects("E", "F");
		Assert.Equal("percent 0", Shown("Project/ProjectList/ProjectListSlider"));
		Run("slide ProjectListSlider 1");
		Assert.Equal("percent 1", Shown("Project/ProjectList/ProjectListSlider"));
		Assert.Equal(1.0f, m_oHost.Find<Transform>("ScrollPivot").localPosition.y, 3);
	}

	[Fact]
	public void CreatingFromATemplateSavesItUnderAUniqueFileAndSelectsIt()
	{
		Run("tap Start", "tap Workshop");
		Assert.Equal("Workshop:", Shown("Project/Create/Preview/Title"));
		Assert.Equal("A building to work in, with room for machines and storage.", Shown("Project/Create/Preview/Description"));
		Assert.Equal("frame Workshop", Shown("Project/Create/Preview/Sprite"));

		// Creating Shed twice makes two distinct files, with the second named "Shed (2)", selects
		// that one, and clears the name field.
		Run("type NewProjectName Shed", "tap Create", "type NewProjectName Shed", "tap Create");

		Assert.Equal(2, ProjectFileSystem.GetAllProjectFilePaths().Distinct().Count());
		Assert.Equal(new[] { "Shed", "Shed (2)" }, ProjectFileNames);
		Assert.Equal("current project: Shed (2)", Shown("NavigationBar/Title"));
		Assert.Equal("[]", Shown("Project/Create/NewProjectName"));
	}

	[Fact]
	public void CreatingWithNoNameMarksTheFieldInvalid()
	{
		// Create with an empty name marks the field invalid and writes no file.
		Run("tap Start", "tap Create");

		Assert.Equal("[] invalid", Shown("Project/Create/NewProjectName"));
		Assert.Empty(ProjectFileSystem.GetAllProjectFilePaths());
	}

	[Fact]
	public void TappingAnItemOpensItsProject()
	{
		CreateProjects("Shed", "Barn");
		Run("tap Shed");

		Assert.Equal("current project: Shed", Shown("NavigationBar/Title"));
		Assert.Equal("[Shed]", Shown("Project/CurrentProject/ProjectPivot/CurrentProjectName"));
		Assert.Equal("Shed", ProjectInfos.Instance.ProjectName);
		Assert.DoesNotContain("disabled", ShownAll("NavigationBar/NavigationButton(Clone)"));
	}

	[Fact]
	public void RenamingSavesAndRelistsKeepingNamesUnique()
	{
		CreateProjects("Shed", "Barn");
		// Renaming the current project Barn relists and sorts the items. Typing an empty name
		// keeps Hangar.
		Run("type CurrentProjectName Hangar");
		Assert.Equal(new[] { "Hangar", "Shed" }, ShownAll(c_oItems + "/Label"));

		Run("type CurrentProjectName");
		Assert.Equal("[Hangar]", Shown("Project/CurrentProject/ProjectPivot/CurrentProjectName"));

		// "shed" differs from "Shed" only in case and still gets "(2)", so the name check ignores
		// case.
		Run("type CurrentProjectName shed");
		Assert.Equal(new[] { "Shed", "shed (2)" }, ProjectFileNames);
		Assert.Equal("current project: shed (2)", Shown("NavigationBar/Title"));
	}

	[Fact]
	public void DeletingAsksForConfirmation()
	{
		CreateProjects("Shed", "Barn");
		Assert.Null(Shown("PopUp/Caption"));

		// Delete asks about the current project, Barn. No keeps both files, and Yes removes Barn's
		// file and its list item.
		Run("tap Delete");
		Assert.Equal("Delete this project: \nBarn", Shown("PopUp/Caption"));
		Run("tap No");
		Assert.Null(Shown("PopUp/Caption"));
		Assert.Equal(new[] { "Barn", "Shed" }, ProjectFileNames);

		Run("tap Delete", "tap Yes");
		Assert.Equal(new[] { "Shed" }, ProjectFileNames);
		Assert.Equal(new[] { "Shed" }, ShownAll(c_oItems + "/Label"));
	}

	[Fact]
	public void LeavingACategoryAfterProjectSavesTheProject()
	{
		Run("tap Start");
		// Save shows disabled and grey until a project exists.
		Assert.Equal(new[] { "disabled", "colour " + Color.grey }, ShownAll("Project/Save"));
		CreateProjects("Shed");
		Assert.Equal(new[] { "colour " + Color.white }, ShownAll("Project/Save"));

		Run("tap Next", "tap XS", "tap Project");
		// Single works because only one project file exists; going back to the Project tab after
		// choosing XS is expected to have written it.
		Assert.Contains("<sizeCategory>XS</sizeCategory>", File.ReadAllText(ProjectFileSystem.GetAllProjectFilePaths().Single()));
	}
}
