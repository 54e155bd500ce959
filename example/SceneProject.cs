/*
 * Builds the components of the program object, the category panels, the navigation bar, the
 * category tabs, the Project panel and the pop-up, and provides helpers for text, buttons, sliders
 * and scale-in animations. BuildProgram hands components the references held in
 * m_rProjectFilesLoader, m_rPopUp and m_rStartButton, which BuildProjectPanel, BuildPopUp and
 * BuildCategoryPanels set. Those builders therefore need to have run before BuildProgram reads the
 * fields. categoryPanels is indexed by casting EModeCategory values, so its names must follow that
 * enum's order.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// The program's singletons, the start screen, the navigation bar, the category tabs and the
/// Project category's panel.
/// </summary>
public partial class Scene
{
	public GUISkin guiSkin;
	/// <summary>
	/// One root object for each category, in EModeCategory order; ModeManager receives this same
	/// list.
	/// </summary>
	public List<GameObject> categoryPanels = new List<GameObject>();

	/// <summary>
	/// Set by BuildProjectPanel and read by the EditedFile setup in BuildProgram.
	/// </summary>
	private ProjectFilesLoader m_rProjectFilesLoader;
	/// <summary>
	/// Set by BuildPopUp and handed to PopUpManager.
	/// </summary>
	private PopUp m_rPopUp;
	/// <summary>
	/// Set by BuildCategoryPanels on the splash panel and handed to ModeManager.
	/// </summary>
	private gkButton m_rStartButton;
	private AccessorySelection m_rAccessorySelection;

	/// <summary>
	/// The objects that the others use when they wake up; they wake up first.
	/// </summary>
	private void BuildProgram(GameObject a_rProgram)
	{
		// Ten parameter containers, all on the program object, given to the loader as one list
		// together with the parameters file.
		List<XmlParametersContainer> oContainers = new List<XmlParametersContainer>
		{
			Add<Parameters_Countries>(a_rProgram),
			Add<Parameters_SizeCategories>(a_rProgram),
			Add<Parameters_BaySpacing>(a_rProgram),
			Add<Parameters_Colors>(a_rProgram),
			Add<Parameters_Columns>(a_rProgram),
			Add<Parameters_ForbiddenZone>(a_rProgram),
			Add<Parameters_Accessories>(a_rProgram),
			Add<Parameters_WindowRow>(a_rProgram),
			Add<Parameters_DoorHandleTypes>(a_rProgram),
			Add<Parameters_PanelThickness>(a_rProgram)
		};
		Add<XmlParametersLoader>(a_rProgram, l =>
		{
			// The data files are looked up by key: "Parameters" here, then "Strings", "Garage" and
			// "Workshop" below.
			l.parametersFile = dataFiles["Parameters"];
			l.containers = oContainers;
		});
		Add<Localisation>(a_rProgram, l => l.stringsFile = dataFiles["Strings"]);
		Add<SizeCategory>(a_rProgram);
		Add<BuildingShapeAndDimensions>(a_rProgram);
		Add<BluePrintSideWallBaySelector>(a_rProgram);
		Add<AccessorySelectionManager>(a_rProgram, m => m.accessorySelection = m_rAccessorySelection);
		Add<ProjectInfos>(a_rProgram);
		Add<ProjectStorage>(a_rProgram);
		// The templates come in the order Garage then Workshop, the same order as the preview
		// sprite's frame names.
		Add<TemplateFilesManager>(a_rProgram, m => m.templateFiles = new List<TextAsset> { dataFiles["Garage"], dataFiles["Workshop"] });
		Add<EditedFile>(a_rProgram, e => e.projectFilesLoader = m_rProjectFilesLoader);
		// The accessories are saved to the project before the project is saved to its file
		BuildAccessoryPrefabs(a_rProgram);
		Add<AccessoryLayer>(a_rProgram);
		Add<SaveEditedFile>(a_rProgram);
		Add<PopUpManager>(a_rProgram, m => m.popUp = m_rPopUp);
		// ModeManager receives the categoryPanels list itself, so its order is the order in which
		// the panels were built.
		Add<ModeManager>(a_rProgram, m =>
		{
			m.startButton = m_rStartButton;
			m.categoryPanels = categoryPanels;
		});
	}

	/// <summary>
	/// One panel a category; the panels that have content get it from their own builders.
	/// </summary>
	private void BuildCategoryPanels()
	{
		// Seven panels; the casts below pick them by index, so Splash must stay at 0 and, for
		// example, Dimensions at 2.
		foreach (string oName in new[] { "Splash", "Project", "Dimensions", "Configuration", "Localisation", "Erection", "Pricing" })
		{
			categoryPanels.Add(Make(oName));
		}
		// Only the start screen is shown at first: the others wake up when their category opens
		m_oRoots.RemoveAll(o => categoryPanels.IndexOf(o) > 0);
		// The start button is centred on the splash panel.
		m_rStartButton = MakeButton("StartButton", categoryPanels[(int)EModeCategory.Splash].transform, 0, 0, "Start");
		BuildProjectPanel(categoryPanels[(int)EModeCategory.Project].transform);
		BuildDimensionsPanel(categoryPanels[(int)EModeCategory.Dimensions].transform);
		BuildConfigurationPanel(categoryPanels[(int)EModeCategory.Configuration].transform);
		// The Erection and Pricing panels get no builder here and stay empty.
		BuildLocalisationPanel(categoryPanels[(int)EModeCategory.Localisation].transform);
		BuildPopUp();

		BuildAccessorySelection();
	}

	private void BuildNavigationBar()
	{
		// The bar is made without a parent, 3.5 above the origin.
		GameObject rBar = Make("NavigationBar", null, 0, 3.5f);
		TextMesh rTitle = Add<TextMesh>(Make("Title", rBar.transform, -2, 0));

		// A single model navigation button; NavigationBar receives it and spaces buttons 1.5
		// apart.
		GameObject rModel = Make("NavigationButton", rBar.transform);
		gkButton rButton = Add<gkButton>(rModel);
		TextMesh rLabel = Add<TextMesh>(Make("Label", rModel.transform));
		Transform rRendererScale = Make("RendererScale", rModel.transform).transform;
		GameObject rBackground = Make("Background", rRendererScale);
		gkVertexColor rBackgroundColor = Add<gkVertexColor>(rBackground);
		// The background renderer follows the model's button through its setup.
		gkButtonRenderer_VertexColor rBackgroundRenderer = Add<gkButtonRenderer_VertexColor>(rBackground, r => r.button = rButton);
		GameObject rNextPrevious = Make("NextPrevious", rModel.transform);
		Transform rIconPivot = Make("IconPivot", rNextPrevious.transform).transform;
		GameObject rFileManagement = Make("FileManagement", rModel.transform);
		Uni2DSprite rFileIcon = Add<Uni2DSprite>(rFileManagement);
		NavigationButton rNavigationButton = Add<NavigationButton>(rModel, b =>
		{
			b.button = rButton;
			b.labelTextMesh = rLabel;
			b.buttonRendererScale = rRendererScale;
			b.disableBackgroundVertexColor = rBackgroundColor;
			b.disableButtonBackgroundVertexColorRenderer = rBackgroundRenderer;
			b.fileManagementIconSprite = rFileIcon;
			b.nextPreviousIconPivot = rIconPivot;
			b.nextPreviousRendererContainer = rNextPrevious;
			b.fileManagementRendererContainer = rFileManagement;
		});

		// The appearance scales the bar in from zero to its scale at this moment.
		Animation rAppearance = AddAppearance(rBar);
		Add<NavigationBar>(rBar, b =>
		{
			b.navigationButtonModel = rNavigationButton;
			b.appearanceAnimationComponent = rAppearance;
			b.titleTextMesh = rTitle;
			b.spaceBetweenButton = 1.5f;
		});
	}

	private void BuildCategoryTabs()
	{
		// The category tabs are made without a parent, 4.6 to the left.
		GameObject rTabs = Make("CategoryTabs", null, -4.6f, 0);
		GameObject rModel = Make("CategoryTab", rTabs.transform);
		gkButton rButton = Add<gkButton>(rModel);
		Add<gkVertexColor>(rModel);
		Add<gkButtonRenderer_VertexColorComponentIntensity>(rModel);
		AddAppearance(rModel);
		StartingAnimation rStartingAnimation = Add<StartingAnimation>(rModel);
		StartingFadeIn rStartingFadeIn = Add<StartingFadeIn>(rModel);
		Uni2DSprite rIcon = Add<Uni2DSprite>(Make("Icon", rModel.transform));
		// The icon's frame names repeat the panel names in the same order.
		rIcon.spriteAnimation.frameNames = new List<string> { "Splash", "Project", "Dimensions", "Configuration", "Localisation", "Erection", "Pricing" };
		TextMesh rName = Add<TextMesh>(Make("Name", rModel.transform));
		ProjectCategoryTab rTab = Add<ProjectCategoryTab>(rModel, t =>
		{
			t.button = rButton;
			t.startingAnimation = rStartingAnimation;
			t.startingFadeIn = rStartingFadeIn;
			t.iconSprite = rIcon;
		});
		Add<ProjectCategoryTabRenderer>(rModel, r =>
		{
			r.projectCategoryTab = rTab;
			r.categoryNameTextMesh = rName;
		});
		// ProjectCategoryTabs receives only the model tab.
		Add<ProjectCategoryTabs>(rTabs, t => t.projectCategoryTabModel = rTab);
	}

	/// <summary>
	/// The project list, the creation from a template, the current project and the file buttons.
	/// </summary>
	private void BuildProjectPanel(Transform a_rPanel)
	{
		// The list, scrolled by its slider
		GameObject rList = Make("ProjectList", a_rPanel, -2.5f, 2.5f);
		// The items sit under a pivot that the scrolling view moves, with a view 2.0 high and
		// scrolled by the slider at the list's right.
		Transform rScrollPivot = Make("ScrollPivot", rList.transform).transform;
		GameObject rItems = Make("Items", rScrollPivot);
		// The item model is built under the items object that holds the list.
		ProjectItemList rItemList = Add<ProjectItemList>(rItems, l => l.projectItemModel = MakeProjectItemModel(rItems.transform));
		// The loader is kept in a field because EditedFile, the delete button and the load button
		// all take it.
		m_rProjectFilesLoader = Add<ProjectFilesLoader>(rItems, l => l.projectItemList = rItemList);
		// The delete button is a child of the items, so it moves with the scroll pivot.
		gkButton rDelete = MakeButton("Delete", rItems.transform, 2.5f, 0, "Delete");
		Add<DeleteFileButton>(rDelete.gameObject, d =>
		{
			d.button = rDelete;
			d.projectFilesLoader = m_rProjectFilesLoader;
		});
		Slider rSlider = MakeSlider("ProjectListSlider", rList.transform, 3.5f, -1.0f);
		Add<ProjectItemList_ScrollingView>(rList, v =>
		{
			v.slider = rSlider;
			v.scrolledContentPivot = rScrollPivot;
			v.projectItemList = rItemList;
			v.viewHeight = 2.0f;
		});

		// The creation from a template
		GameObject rCreate = Make("Create", a_rPanel, 2.0f, 0);
		TextField rName = MakeTextField<TextField>("NewProjectName", rCreate.transform, 0, -2.0f, 3.0f);
		GameObject rTemplates = Make("Templates", rCreate.transform, -1.0f, 1.0f);
		// The template radio list gets its item template as an inactive child of the Templates
		// object.
		RadioButtonList rRadioButtonList = Add<RadioButtonList>(rTemplates, l => l.radioButtonListItemPrefab = MakeRadioButtonListItem(rTemplates.transform));
		TemplateList rTemplateList = Add<TemplateList>(rTemplates, l => l.radioButtonList = rRadioButtonList);
		GameObject rPreview = Make("Preview", rCreate.transform, 0, -0.5f);
		Uni2DSprite rSprite = Add<Uni2DSprite>(Make("Sprite", rPreview.transform));
		// The frames Garage and Workshop follow the order of the template files given in
		// BuildProgram.
		rSprite.spriteAnimation.frameNames = new List<string> { "Garage", "Workshop" };
		Add<ProjectPreview>(rPreview, p =>
		{
			p.sprite = rSprite;
			p.templateTitleTextMesh = MakeText("Title", rPreview.transform, 0, 0.3f);
			p.descriptionTextMesh = MakeText("Description", rPreview.transform, 0, 0);
			p.templateList = rTemplateList;
		});
		gkButton rCreateButton = MakeButton("CreateButton", rCreate.transform, 0, -2.7f, "Create");
		// The create button reads the typed name from rName and the chosen template from
		// rTemplateList.
		Add<CreateProjectButton>(rCreateButton.gameObject, b =>
		{
			b.button = rCreateButton;
			b.projectNameTextField = rName;
			b.templateList = rTemplateList;
		});

		// The current project's name
		GameObject rCurrent = Make("CurrentProject", a_rPanel, 0, 3.0f);
		GameObject rNoProject = Make("NoProject", rCurrent.transform);
		GameObject rProjectPivot = Make("ProjectPivot", rCurrent.transform);
		TextField rCurrentName = MakeTextField<TextField>("CurrentProjectName", rProjectPivot.transform, 2.0f, 0, 3.0f);
		// Unlike the default of the flag, this field also reports validation of an empty name.
		rCurrentName.dontNotifyValidationOfEmptyText = false;
		Add<CurrentProjectNameTextField>(rCurrentName.gameObject, f => f.textField = rCurrentName);
		Add<CurrentProjectField>(rCurrent, f =>
		{
			f.noProjectPivot = rNoProject;
			f.projectPivot = rProjectPivot;
		});

		// Save, greyed while no valid project is open; the desktop's save and load go
		gkButton rSave = MakeButton("Save", a_rPanel, -4.0f, -3.2f, "Save");
		// One enable state drives three components on the save button: the button logic, the
		// button lock and the greying colours.
		ControlEnableState rSaveEnableState = Add<ControlEnableState>(rSave.gameObject);
		Add<SaveProjectButton>(rSave.gameObject, b =>
		{
			b.button = rSave;
			b.controlEnableState = rSaveEnableState;
		});
		Add<ButtonEnableStateManager>(rSave.gameObject, m =>
		{
			m.controlEnableState = rSaveEnableState;
			m.buttons = new List<gkButton> { rSave };
		});
		gkVertexColor rSaveColor = Add<gkVertexColor>(rSave.gameObject);
		Add<ColorsEnableStateManager>(rSave.gameObject, m =>
		{
			m.controlEnableState = rSaveEnableState;
			m.vertexColors = new List<gkVertexColor> { rSaveColor };
			// GetChild(0) is the caption text that MakeButton makes as the button's first child.
			m.textMeshColors = new List<gkTextMeshColor> { rSave.transform.GetChild(0).GetComponent<gkTextMeshColor>() };
			m.disableColor = Color.grey;
		});
		GameObject rDesktopButtons = Make("DesktopFileButtons", a_rPanel, -2.0f, -3.2f);
		// The load button sits under this object, so SaveLoadProjectButtons is on its parent.
		Add<SaveLoadProjectButtons>(rDesktopButtons);
		gkButton rLoad = MakeButton("Load", rDesktopButtons.transform, 0, 0, "Load");
		Add<LoadProjectButton>(rLoad.gameObject, b =>
		{
			b.button = rLoad;
			b.projectFilesLoader = m_rProjectFilesLoader;
		});
	}

	private ProjectItem MakeProjectItemModel(Transform a_rParent)
	{
		// Each component of the item is wired to the same ProjectItem on the model object.
		GameObject rModel = Make("ProjectItem", a_rParent);
		gkButton rButton = Add<gkButton>(rModel);
		TextMesh rLabel = MakeText("Label", rModel.transform, 0, 0).GetComponent<TextMesh>();
		gkVertexColor rBackground = Add<gkVertexColor>(Make("Background", rModel.transform));
		ProjectItem rItem = Add<ProjectItem>(rModel);
		Add<ProjectItemSelector>(rModel, s =>
		{
			s.projectItem = rItem;
			s.button = rButton;
		});
		Add<FileItemSelection>(rModel, s => s.projectItem = rItem);
		Add<ProjectItemDisplayName>(rModel, d =>
		{
			d.projectItem = rItem;
			// The label's gkTextMeshColor is on the same object as its TextMesh, because MakeText
			// adds both to one object.
			d.textMeshColor = rLabel.GetComponent<gkTextMeshColor>();
		});
		Add<ProjectItemSelectionRenderer>(rModel, r =>
		{
			r.backgroundVertexColor = rBackground;
			r.labelTextMeshColor = rLabel.GetComponent<gkTextMeshColor>();
			r.projectItem = rItem;
		});
		return rItem;
	}

	private RadioButtonListItem MakeRadioButtonListItem(Transform a_rParent)
	{
		// The item root stays inactive; its checkbox child holds the button, a label 0.3 to the
		// right and a tick renderer.
		GameObject rPrefab = Make("RadioButtonItem", a_rParent);
		GameObject rCheckBoxObject = Make("CheckBox", rPrefab.transform);
		gkButton rButton = Add<gkButton>(rCheckBoxObject);
		gkTextMeshColor rLabel = MakeText("Label", rCheckBoxObject.transform, 0.3f, 0);
		MeshRenderer rTick = Add<MeshRenderer>(Make("Tick", rCheckBoxObject.transform));
		CheckBox rCheckBox = Add<CheckBox>(rCheckBoxObject, c =>
		{
			c.button = rButton;
			c.tickRenderer = rTick;
		});
		RadioButtonListItem rItem = Add<RadioButtonListItem>(rPrefab, i =>
		{
			i.checkBox = rCheckBox;
			i.itemNameTextMesh = rLabel;
		});
		// Deactivated once it is wired; the window spacing builder activates the one copy it uses.
		rPrefab.SetActive(false);
		return rItem;
	}

	private void BuildPopUp()
	{
		GameObject rPopUp = Make("PopUp", null, 0, 0, -1);
		// Both captions are empty; the pop-up reaches each caption's TextMesh at child 0.
		gkButton rValidate = MakeButton("Validate", rPopUp.transform, -1, -1, string.Empty);
		gkButton rCancel = MakeButton("Cancel", rPopUp.transform, 1, -1, string.Empty);
		Animation rOpening = AddAppearance(rPopUp);
		m_rPopUp = Add<PopUp>(rPopUp, p =>
		{
			p.captionTextMesh = MakeText("Caption", rPopUp.transform, 0, 1);
			p.validateButtonTextMesh = rValidate.transform.GetChild(0).GetComponent<TextMesh>();
			p.cancelButtonTextMesh = rCancel.transform.GetChild(0).GetComponent<TextMesh>();
			p.openingAnimationComponent = rOpening;
			p.validateButton = rValidate;
			p.cancelButton = rCancel;
			// The click mask is an extra child of the pop-up, made inside the setup.
			p.clickMask = Make("ClickMask", rPopUp.transform);
		});
	}

	/*
	 * Helpers to make objects
	 */

	/// <summary>
	/// An animation that scales the object from nothing to its size.
	/// </summary>
	private Animation AddAppearance(GameObject a_rObject)
	{
		// The clip keys x and y scale from 0 at time 0 to the object's scale at this moment at
		// time 1; z is not animated. For example, a scale of (2, 1, 1) grows x from 0 to 2.
		AnimationClip oClip = new AnimationClip();
		oClip.name = "Appearance";
		// The empty path makes the curve target the object's own Transform.
		oClip.SetCurve(string.Empty, typeof(Transform), "localScale.x", AnimationCurve.Linear(0, 0, 1, a_rObject.transform.localScale.x));
		oClip.SetCurve(string.Empty, typeof(Transform), "localScale.y", AnimationCurve.Linear(0, 0, 1, a_rObject.transform.localScale.y));
		return Add<Animation>(a_rObject, a => a.clip = oClip);
	}

	public gkTextMeshColor MakeText(string a_oName, Transform a_rParent, float a_fX, float a_fY, string a_oText = "")
	{
		// The text is made as a named child at the given local position.
		GameObject rObject = Make(a_oName, a_rParent, a_fX, a_fY);
		// The text defaults to an empty string; the TextMesh is reached later through GetComponent
		// on the returned component's object.
		Add<TextMesh>(rObject, t => t.text = a_oText);
		return Add<gkTextMeshColor>(rObject);
	}

	/// <summary>
	/// A button with its caption as a child text.
	/// </summary>
	public gkButton MakeButton(string a_oName, Transform a_rParent, float a_fX, float a_fY, string a_oCaption)
	{
		// The caption is the button's first child, which the callers' GetChild(0) relies on.
		GameObject rObject = Make(a_oName, a_rParent, a_fX, a_fY);
		MakeText("Text", rObject.transform, 0, 0, a_oCaption);
		return Add<gkButton>(rObject);
	}

	/// <summary>
	/// A slider with its background, thumb and invalid zones.
	/// </summary>
	public Slider MakeSlider(string a_oName, Transform a_rParent, float a_fX, float a_fY)
	{
		GameObject rObject = Make(a_oName, a_rParent, a_fX, a_fY);
		// The setup makes four children and copies sliderValueMax into the private
		// m_fSliderValueMax by reflection. If that field is absent, GetField returns null and the
		// SetValue call throws a NullReferenceException.
		return Add<Slider>(rObject, s =>
		{
			s.background = Make("Background", rObject.transform).transform;
			s.thumb = Make("Thumb", rObject.transform).transform;
			s.invalidZoneMin = Make("InvalidZoneMin", rObject.transform).transform;
			s.invalidZoneMax = Make("InvalidZoneMax", rObject.transform).transform;
			// The applied range that the editor saves with the scene, as the inspector's
			typeof(Slider).GetField("m_fSliderValueMax", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(s, s.sliderValueMax);
		});
	}
}
