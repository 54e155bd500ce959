/*
 * Builds the Configuration panel: an inspector with five tabs, whose content objects are each tied
 * to a tab through a TabContent and its tabIndex. Tab rules react to the surface and orbital
 * modes, and the panel also holds the duplicate and delete buttons and the touch zones of the
 * edited surface. MakeTabs, MakeColorSelectorsPrefab, MakeBluePrint, MakeDimensionControl and
 * MakeEndWallBaySpacingList each build one widget tree and return, or directly wire, the component
 * that the caller needs. The colour inspector takes m_rBuildingSurfaceColors, which only
 * BuildBuilding assigns, so the building has to be built before this panel.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The Configuration category's panel: the inspector with its tabs, the building's colours and
/// the bays with their blueprint.
/// </summary>
public partial class Scene
{
	private void BuildConfigurationPanel(Transform a_rPanel)
	{
		// The inspector sits 1.5 to the right of the panel's origin; every tab content below is
		// its child.
		GameObject rInspectorObject = Make("Inspector", a_rPanel, 1.5f, 0);
		Inspector rInspector = Add<Inspector>(rInspectorObject);
		// "Configuration" is the localisation prefix and not a title, so there are five tabs: 0
		// Colors, 1 Bays, 2 Properties, 3 AccessoryColors, 4 Settings. Every tab index below
		// counts in this order.
		Tabs rTabs = MakeTabs("InspectorTabs", rInspectorObject.transform, "Configuration", "Colors", "Bays", "Properties", "AccessoryColors", "Settings");

		// A surface's edition leaves the first tab for the accessory's properties
		Add<SelectTabWhenStartSurfaceMode>(rInspectorObject, t =>
		{
			// Tab 0 is Colors and tab 2 is Properties.
			t.tabs = rTabs;
			t.tabThatCanBeUnselectedIndex = 0;
			t.tabToSelectIndex = 2;
		});

		// Back around the building, the first tab shows again
		Add<SelectTabWhenStartOrbitalMode>(rInspectorObject, t =>
		{
			// Tab 0 is Colors.
			t.tabs = rTabs;
			t.tabToSelectIndex = 0;
		});

		// The first tab quits a surface's edition
		Add<QuitSurfaceModeWhenSelectTab>(rInspectorObject, q =>
		{
			// These three tab rules all act on the same rTabs instance.
			q.tabs = rTabs;
			q.tabToSelectIndex = 0;
		});

		// The building's colours: a selector row per coloured part
		GameObject rColors = Make("Colors", rInspectorObject.transform, -2.0f, 2.0f);
		// Tab 0, Colors.
		Add<TabContent>(rColors, c =>
		{
			c.tabs = rTabs;
			c.tabIndex = 0;
		});
		// buildingSurfaceColors is null here unless BuildBuilding has already run.
		Add<BuildingSurfacesColorInspector>(rColors, i =>
		{
			i.buildingSurfaceColors = m_rBuildingSurfaceColors;
			i.colorSection = rColors;
			// The selector template is built under rColors and deactivated by
			// MakeColorSelectorsPrefab.
			i.colorSelectorsPrefab = MakeColorSelectorsPrefab(rColors.transform);
			i.spaceBetweenSelectors = 0.8f;
			i.spaceBetweenLine = 0.4f;
		});

		// The bays: the blueprint, the side wall bay controls and the end wall spacing lists
		GameObject rBays = Make("Bays", rInspectorObject.transform);
		// The TabContent is kept because BaysTab needs it as well as the inspector.
		TabContent rBaysContent = Add<TabContent>(rBays, c =>
		{
			c.tabs = rTabs;
			c.tabIndex = 1;
		});
		Add<BaysTab>(rBays, b =>
		{
			b.tabContent = rBaysContent;
			b.inspector = rInspector;
		});
		MakeBluePrint(rBays.transform);
		// The side wall controls share x -1.5 with rows 0.8 apart; the front and back spacing
		// lists sit at x 1.5, 1.3 apart.
		MakeDimensionControl<SideWallBayCountControlValue>("BayCount", rBays.transform, -1.5f, -1.5f);
		MakeDimensionControl<SideWallBaySpacingControlValue>("BaySpacing", rBays.transform, -1.5f, -2.3f);
		// The same builder serves both end walls; only the EEndWallType handed on differs.
		MakeEndWallBaySpacingList("FrontEndWallSpacings", rBays.transform, EEndWallType.Front, 1.5f, -1.5f);
		MakeEndWallBaySpacingList("BackEndWallSpacings", rBays.transform, EEndWallType.Back, 1.5f, -2.8f);

		// The selected accessory's position, size and door handle, in a section that opens with a selection
		GameObject rPropertiesSection = Make("PropertiesSection", rInspectorObject.transform);
		// AddAppearance animates the section's scale from zero to its scale at this moment, so the
		// section must already be at its final scale here.
		AddAppearance(rPropertiesSection);
		Add<OpenWithAnimationOnSelection>(rPropertiesSection);
		GameObject rProperties = Make("Properties", rPropertiesSection.transform);
		Add<TabContent>(rProperties, c =>
		{
			c.tabs = rTabs;
			c.tabIndex = 2;
		});
		// Four controls at x -1.5, 0.6 apart from y 1.5 down to -0.3.
		MakeDimensionControl<AccessoryXControlValue>("PositionX", rProperties.transform, -1.5f, 1.5f);
		MakeDimensionControl<AccessoryYControlValue>("PositionY", rProperties.transform, -1.5f, 0.9f);
		MakeDimensionControl<AccessoryWidthControlValue>("Width", rProperties.transform, -1.5f, 0.3f);
		MakeDimensionControl<AccessoryHeightControlValue>("Height", rProperties.transform, -1.5f, -0.3f);
		GameObject rHandleTypes = Make("HandleTypes", rProperties.transform, -1.5f, -1.0f);
		// The radio list's item template is built as an inactive child of the list object itself.
		RadioButtonList rHandleTypeList = Add<RadioButtonList>(rHandleTypes, l => l.radioButtonListItemPrefab = MakeRadioButtonListItem(rHandleTypes.transform));
		Add<HandleTypeList>(rProperties, h =>
		{
			h.handleTypeSection = rHandleTypes;
			h.radioButtonList = rHandleTypeList;
		});

		// A window row's count, and its spacing when the spacing is checked
		GameObject rWindowRow = Make("WindowRow", rProperties.transform, 1.5f, -1.0f);
		Add<WindowRowSection>(rWindowRow);
		MakeDimensionControl<WindowCountControlValue>("WindowCount", rWindowRow.transform, 0, 0);
		// The spacing control hangs under an extra object with its own enable state, which is set
		// as the parent state of the control's own state so that the checkbox can disable the
		// control through it.
		GameObject rSpacingState = Make("WindowSpacingState", rWindowRow.transform);
		ControlEnableState rSpacingEnableState = Add<ControlEnableState>(rSpacingState);
		WindowSpacingControlValue rSpacing = MakeDimensionControl<WindowSpacingControlValue>("WindowSpacing", rSpacingState.transform, 0, -1.2f);
		// GetComponent finds the ControlEnableState that MakeDimensionControl added, because
		// rSpacing sits on that same control object.
		rSpacing.GetComponent<ControlEnableState>().parentEnableState = rSpacingEnableState;
		// The radio item builder supplies a labelled checkbox; it leaves the item inactive, so the
		// item is activated here and placed between the count and the spacing.
		RadioButtonListItem rSpacingItem = MakeRadioButtonListItem(rWindowRow.transform);
		rSpacingItem.gameObject.SetActive(true);
		rSpacingItem.transform.localPosition = new Vector3(0, -0.6f, 0);
		Add<LocalisedTextMesh>(rSpacingItem.itemNameTextMesh.gameObject, l => l.stringId = "Configuration_WindowSpacing");
		CheckBox rSpacingCheckBox = rSpacingItem.checkBox;
		// The checkbox gets an enable state of its own, apart from rSpacingEnableState: one greys
		// the checkbox, the other follows its value.
		ControlEnableState rCheckBoxEnableState = Add<ControlEnableState>(rSpacingCheckBox.gameObject);
		Add<CheckBoxEnableStateManager>(rSpacingCheckBox.gameObject, m =>
		{
			m.controlEnableState = rCheckBoxEnableState;
			m.textMesh = rSpacingItem.itemNameTextMesh;
			// The background colour, the rectangle shape and the border line builder are added to
			// the checkbox object inside the manager's setup; the shape is not kept in any field.
			m.backgroundVertexColor = Add<gkVertexColor>(rSpacingCheckBox.gameObject);
			Add<gkRectangleShape>(rSpacingCheckBox.gameObject);
			m.borderLineBuilder = Add<gkLineBuilder_RectangleShape>(rSpacingCheckBox.gameObject);
			// The tick sprite goes on the object of the checkbox's tick renderer.
			m.tickSprite = Add<Uni2DSprite>(rSpacingCheckBox.tickRenderer.gameObject);
			m.buttons = new List<gkButton> { rSpacingCheckBox.button };
		});
		Add<EnableWindowSpacingCheckBox>(rSpacingCheckBox.gameObject, c =>
		{
			c.checkBox = rSpacingCheckBox;
			c.checkBoxEnableState = rCheckBoxEnableState;
		});
		// The spacing's parent state follows the checkbox, which chains down to the spacing
		// control through parentEnableState.
		Add<EnableStateAccordinglyToCheckBox>(rSpacingState, e =>
		{
			e.controlEnableState = rSpacingEnableState;
			e.checkBox = rSpacingCheckBox;
		});

		// The selected accessory's colours
		GameObject rAccessoryColors = Make("AccessoryColors", rInspectorObject.transform, -2.0f, 2.0f);
		// Tab 3, AccessoryColors.
		Add<TabContent>(rAccessoryColors, c =>
		{
			c.tabs = rTabs;
			c.tabIndex = 3;
		});
		Add<AccessoryColorInspector>(rAccessoryColors, i =>
		{
			i.colorSection = rAccessoryColors;
			// This tab gets its own selector template, built under its own content.
			i.colorSelectorsPrefab = MakeColorSelectorsPrefab(rAccessoryColors.transform);
		});

		// The building settings
		GameObject rSettings = Make("Settings", rInspectorObject.transform);
		// Tab 4, Settings.
		Add<TabContent>(rSettings, c =>
		{
			c.tabs = rTabs;
			c.tabIndex = 4;
		});
		BuildBuildingSettings(rSettings.transform);

		// The buttons that switch the duplicate and delete modes
		gkButton rDuplicate = MakeButton("Duplicate", a_rPanel, -4.0f, -3.2f, "Duplicate");
		gkButton rDelete = MakeButton("Delete", a_rPanel, -3.0f, -3.2f, "Delete");
		Add<DuplicateMode>(rDuplicate.gameObject, m => m.button = rDuplicate);
		Add<DeleteMode>(rDelete.gameObject, m => m.button = rDelete);
		// The info text is made inside the setup and parented to the info component's own object.
		Add<DuplicateAndDeleteInfos>(Make("DuplicateAndDeleteInfos", a_rPanel, -3.5f, -3.6f), i => i.infosTextMesh = MakeText("Text", i.transform, 0, 0));

		// A touch on the edited surface off its accessories unselects: the accessories' own buttons
		// take a touch first, then the zone of the edited surface's accessories keeps it from the unselector
		GameObject rEditedSurface = Make("EditedSurface", a_rPanel);
		Add<TouchZone_EditedSurface>(rEditedSurface);
		// The unselector's button, made inside the setup, gets priority 2 and the accessories
		// zone's button gets 1; those two values carry the order that the comment above describes.
		Add<AccessoryUnselector>(rEditedSurface, u => u.button = Add<gkButton>(rEditedSurface, b => b.touchButtonController.ControllerUpdatePriority = 2));
		GameObject rEditedSurfaceAccessories = Make("EditedSurfaceAccessories", a_rPanel);
		Add<TouchZone_EditedSurfaceAccessories>(rEditedSurfaceAccessories);
		Add<gkButton>(rEditedSurfaceAccessories, b => b.touchButtonController.ControllerUpdatePriority = 1);

		// What the selected tab needs first: a surface, an accessory, properties or colours
		GameObject rInfos = Make("InspectorInfos", rInspectorObject.transform, 0, 2.5f);
		// The info text is made inside the setup, under the infos object.
		Add<InspectorInfos>(rInfos, i =>
		{
			i.infosTextMesh = MakeText("Text", rInfos.transform, 0, 0);
			i.tabs = rTabs;
			// Indices 2 and 3 are Properties and AccessoryColors; both lists hold the same two
			// tabs.
			i.surfaceTabIndices = new List<int> { 2, 3 };
			i.accessoryTabIndices = new List<int> { 2, 3 };
		});
	}

	/// <summary>
	/// Tabs side by side, made from their model, with their localised titles.
	/// </summary>
	private Tabs MakeTabs(string a_oName, Transform a_rParent, string a_oLocalisationIdPrefix, params string[] a_oTitles)
	{
		// The tabs row sits 3.0 above the parent's origin.
		GameObject rTabsObject = Make(a_oName, a_rParent, 0, 3.0f);
		// Only one tab object is built; Tabs receives it as modelTab together with a parameter
		// entry for each title.
		GameObject rModel = Make("Tab", rTabsObject.transform);
		gkButton rButton = Add<gkButton>(rModel);
		Transform rBackground = Make("Background", rModel.transform).transform;
		TextMesh rTitle = MakeText("Title", rModel.transform, 0, 0).GetComponent<TextMesh>();
		Tab rTab = Add<Tab>(rModel, t =>
		{
			t.tabBackgroundTransform = rBackground;
			t.titleTextMesh = rTitle;
		});
		Add<TabButton>(rModel, b =>
		{
			b.button = rButton;
			b.tab = rTab;
		});
		// The tab's background colour is added inside the renderer's setup, on the background
		// object.
		Add<TabRenderer>(rModel, r =>
		{
			r.tab = rTab;
			r.tabBackgroundVertexColor = Add<gkVertexColor>(rBackground.gameObject);
		});
		List<Tabs.TabParameters> oTabs = new List<Tabs.TabParameters>();
		// Each title gets an entry docked left, sized 1.5.
		foreach (string oTitle in a_oTitles)
		{
			oTabs.Add(new Tabs.TabParameters { title = oTitle, docking = Tabs.ETabDocking.Left, size = 1.5f });
		}
		return Add<Tabs>(rTabsObject, t =>
		{
			// The prefix is stored as given, "Configuration" for the inspector's tabs.
			t.localisationIdPrefix = a_oLocalisationIdPrefix;
			t.modelTab = rTab;
			t.tabs = oTabs;
			t.tabsPanelSize = 6.0f;
		});
	}

	/// <summary>
	/// Builds a selector template: a root with a name text and an anchor at x 1.0, one model
	/// selector under the anchor, and a selection mark. The root is deactivated once it is wired.
	/// </summary>
	private ColorSelectors MakeColorSelectorsPrefab(Transform a_rParent)
	{
		GameObject rPrefab = Make("ColorSelectors", a_rParent);
		Transform rAnchor = Make("Anchor", rPrefab.transform, 1.0f, 0).transform;
		GameObject rModel = Make("ColorSelector", rAnchor);
		gkVertexColor rColor = Add<gkVertexColor>(rModel);
		gkButton rButton = Add<gkButton>(rModel);
		Transform rSelectionAnchor = Make("SelectionAnchor", rModel.transform).transform;
		// The selection mark is a child of the template root, not of the model selector; the model
		// keeps only a SelectionAnchor child.
		GameObject rSelection = Make("Selection", rPrefab.transform);
		// The selection mark is a flat box (height 0).
		Add<MeshFilter>(rSelection, f => f.sharedMesh = MakeBoxMesh(0));
		Add<MeshRenderer>(rSelection);
		gkTextMeshColor rInfos = MakeText("Infos", rModel.transform, 0, -0.3f);
		ColorSelector rSelector = Add<ColorSelector>(rModel, c =>
		{
			c.colorRendererVertexColor = rColor;
			c.selectorButton = rButton;
			c.selection = rSelection.transform;
			c.selectionAnchor = rSelectionAnchor;
			c.infosTextMesh = rInfos;
		});
		ColorSelectors rSelectors = Add<ColorSelectors>(rPrefab, c =>
		{
			c.colorSelectorModel = rSelector;
			c.colorNameTextMesh = MakeText("Name", rPrefab.transform, 0, 0);
			c.colorSelectorAnchor = rAnchor;
			c.spaceBetweenSelector = 0.5f;
		});
		// Deactivated only after every component is added, so the template itself is not shown;
		// callers keep the returned ColorSelectors.
		rPrefab.SetActive(false);
		return rSelectors;
	}

	private void MakeBluePrint(Transform a_rParent)
	{
		// The frame renderer below reads this object's gkRectangleShape as its display bounds.
		GameObject rBluePrint = MakeRectangle("BluePrint", a_rParent, 0, 0.8f, 5.0f, 3.0f);
		GameObject rLines = Make("Lines", rBluePrint.transform);
		GameObject rLabels = Make("Labels", rBluePrint.transform);
		GameObject rLabelModel = Make("ValueLabel", rLabels.transform);
		BluePrintsDimensionValueLabel rLabel = Add<BluePrintsDimensionValueLabel>(rLabelModel, l => l.valueLabelTextMesh = MakeText("Value", rLabelModel.transform, 0, 0));
		GameObject rBayModel = Make("SideBay", rLabels.transform);
		GameObject rBaySelection = Make("Selection", rBayModel.transform);
		// The bay selection starts as a 1×1 rectangle.
		Add<gkRectangleShape>(rBaySelection, s => { s.rectangle.width = 1; s.rectangle.height = 1; });
		// The line builder is handed the shape just added on the same object.
		Add<LineBuilder_SideBayBorder>(rBaySelection, b => b.rectangleShape = rBaySelection.GetComponent<gkRectangleShape>());
		// The outline that the line builder leaves in the scene, shown until a new bay builds its own
		Mesh oOutline = new Mesh();
		// The index pairs 0-1, 1-2, 2-3 and 3-0 join the shape's first four local vertices into a
		// closed loop of four line segments.
		oOutline.vertices = rBaySelection.GetComponent<gkRectangleShape>().GetLocalVertices().ToArray();
		oOutline.SetIndices(new[] { 0, 1, 1, 2, 2, 3, 3, 0 }, MeshTopology.Lines, 0);
		Add<MeshFilter>(rBaySelection, f => f.sharedMesh = oOutline);
		Add<MeshRenderer>(rBaySelection);
		// The bay model's button is added in the setup on the model object; selectionRenderer
		// holds the selection's GameObject.
		SideBayBluePrint rBay = Add<SideBayBluePrint>(rBayModel, b =>
		{
			b.selectionRenderer = rBaySelection;
			b.selectionButton = Add<gkButton>(rBayModel);
		});
		Add<BluePrintsFrameRenderer>(rBluePrint, r =>
		{
			r.displayZoneBounds = rBluePrint.GetComponent<gkRectangleShape>();
			r.linesMeshFilter = Add<MeshFilter>(rLines);
			r.linesMeshRenderer = Add<MeshRenderer>(rLines);
			r.dimensionValueLabelModel = rLabel;
			r.sideBayBluePrintModel = rBay;
			// The caption zone size, 0.4, is a local size like the frame's 5.0×3.0.
			r.captionZoneSize = 0.4f;
		});
	}

	/// <summary>
	/// A dimension's control: value text, slider with its invalid zones and arrows, plus and minus
	/// buttons with their lock renderers, greyed while disabled.
	/// </summary>
	private T MakeDimensionControl<T>(string a_oName, Transform a_rParent, float a_fX, float a_fY) where T : AccessoryDimensionControlValue
	{
		// The slider comes first, so it reads its thumb before the control reads the value
		Slider rSlider = MakeSlider(a_oName + "Slider", a_rParent, a_fX + 0.5f, a_fY);
		// The control sits at the given position; the slider made above sits 0.5 to its right.
		GameObject rControl = Make(a_oName, a_rParent, a_fX, a_fY);
		T rValue = Add<T>(rControl);
		ControlEnableState rEnableState = Add<ControlEnableState>(rControl);
		// The value text sits 1.5 to the left of the control.
		gkTextMeshColor rText = MakeText("Value", rControl.transform, -1.5f, 0);
		rSlider.sliderLength = 2.0f;
		// Vertex colours go on the thumb and on invalidZoneMin only; invalidZoneMax gets none.
		gkVertexColor rThumbColor = Add<gkVertexColor>(rSlider.thumb.gameObject);
		gkVertexColor rInvalidZoneColor = Add<gkVertexColor>(rSlider.invalidZoneMin.gameObject);
		// Both arrows are children of the thumb and are each handed that thumb.
		foreach (string oArrow in new[] { "LeftArrow", "RightArrow" })
		{
			Add<ThumbArrowScaleLimitator>(Make(oArrow, rSlider.thumb), l => l.thumb = rSlider.thumb);
		}
		// Minus sits at -0.8 and plus at 1.8 from the control.
		gkButton rMinus = MakeButton(a_oName + "Minus", rControl.transform, -0.8f, 0, "-");
		gkButton rPlus = MakeButton(a_oName + "Plus", rControl.transform, 1.8f, 0, "+");
		// These come before the manager because its setup reads each button's gkVertexColor, and
		// MakeButtonLockRenderer is what adds it (MakeButton adds none).
		ButtonLockRenderer rMinusLock = MakeButtonLockRenderer(rMinus);
		ButtonLockRenderer rPlusLock = MakeButtonLockRenderer(rPlus);
		// The manager wakes first, so it hears the control's first enable state
		Add<AccessoryDimensionControlEnableStateManager>(rControl, m =>
		{
			m.controlEnableState = rEnableState;
			m.sliderThumbVertexColor = rThumbColor;
			m.sliderInvalidZoneVertexColor = rInvalidZoneColor;
			// The button list and the vertexColors list are both in the order plus then minus.
			m.buttons = new List<gkButton> { rPlus, rMinus };
			m.vertexColors = new List<gkVertexColor> { rPlus.GetComponent<gkVertexColor>(), rMinus.GetComponent<gkVertexColor>() };
			// An empty list, so the manager has no border line builders to grey.
			m.borderLineBuilders = new List<gkLineBuilder_RectangleShape>();
			m.textMeshColors = new List<gkTextMeshColor> { rText };
			m.backgroundDisableColor = Color.grey;
			m.textDisableColor = Color.grey;
		});
		Add<AccessoryDimensionControl>(rControl, c =>
		{
			c.valueTextMesh = rText;
			c.valueSlider = rSlider;
			c.incrementValueButton = rPlus;
			c.decrementValueButton = rMinus;
			c.incrementValueButton_LockRenderer = rPlusLock;
			c.decrementValueButton_LockRenderer = rMinusLock;
			c.accessoryDimensionControlValue = rValue;
			c.controlEnableState = rEnableState;
		});
		// The value component is returned; it shares its object with the control's
		// ControlEnableState, which the window spacing code reaches through it.
		return rValue;
	}

	private ButtonLockRenderer MakeButtonLockRenderer(gkButton a_rButton)
	{
		gkVertexColor rColor = Add<gkVertexColor>(a_rButton.gameObject);
		return Add<ButtonLockRenderer>(a_rButton.gameObject, r => r.vertexColor = rColor);
	}

	private void MakeEndWallBaySpacingList(string a_oName, Transform a_rParent, EEndWallType a_eEndWallType, float a_fX, float a_fY)
	{
		GameObject rList = Make(a_oName, a_rParent, a_fX, a_fY);
		RadioButtonList rRadioButtonList = Add<RadioButtonList>(rList, l => l.radioButtonListItemPrefab = MakeRadioButtonListItem(rList.transform));
		Add<EndWallBaySpacingList>(rList, l =>
		{
			l.radioButtonList = rRadioButtonList;
			l.endWallType = a_eEndWallType;
		});
	}
}
