using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The accessories: the prefabs that the scene gives the factory (an accessory by id, with its
/// renderer, dragging controller and selection parameters plug-ins), the factory and the layer.
/// The prefabs stay under an inactive container: they are cloned, never run. Their art is a blank
/// placeholder box.
/// </summary>
public partial class Scene
{
	private AccessoryFactory m_rAccessoryFactory;
	private HandleDraggingController m_rHandleDraggingController;

	private void BuildAccessoryPrefabs(GameObject a_rProgram)
	{
		GameObject rPrefabs = Make("AccessoryPrefabs");
		m_oRoots.Remove(rPrefabs);

		// What a size handle plugs in to be dragged: its mover, the stud snapping, and the surface's
		// girts and side panels that bound it
		GameObject rHandleController = Make("HandleDraggingController", rPrefabs.transform);
		m_rHandleDraggingController = Add<HandleDraggingController>(rHandleController);
		gkDraggingMover rHandleMover = Add<gkDraggingMover>(rHandleController);
		Add<HandleDraggingStandardSetup>(rHandleController, h =>
		{
			h.handleDraggingController = m_rHandleDraggingController;
			h.draggingMover = rHandleMover;
		});
		m_rHandleDraggingController.snapOnSurfaceStuds = Add<HandleDraggingConstraint_SnapOnSurfaceStuds>(rHandleController, c =>
		{
			c.handleDraggingController = m_rHandleDraggingController;
			c.ignoredStudTypes = new List<EStudType>();
		});
		Add<HandleDraggingConstraint_SnapOnSurfaceGirts>(rHandleController, c => c.handleDraggingController = m_rHandleDraggingController);
		Add<HandleDraggingConstraint_KeepOnePanelFromSide>(rHandleController, c => c.handleDraggingController = m_rHandleDraggingController);
		// They bound the dragged handle before the size handles read it, and the size handles resize
		// the accessory before the controls' sliders do
		EngineHost.ScriptExecutionOrder[typeof(HandleDraggingConstraint_SnapOnSurfaceStuds)] = -2;
		EngineHost.ScriptExecutionOrder[typeof(HandleDraggingConstraint_SnapOnSurfaceGirts)] = -2;
		EngineHost.ScriptExecutionOrder[typeof(HandleDraggingConstraint_KeepOnePanelFromSide)] = -2;
		EngineHost.ScriptExecutionOrder[typeof(AccessorySelectionSizeHandles)] = -1;
		// A dragged accessory is kept one panel from the sides before its infos look for its bays, and
		// its infos follow it before the controls read them
		EngineHost.ScriptExecutionOrder[typeof(DraggingConstraint_KeepOnePanelFromSide)] = -2;
		EngineHost.ScriptExecutionOrder[typeof(SurfaceDraggingInfos)] = -1;
		List<Accessory> oAccessories = new List<Accessory>
		{
			MakeAccessoryPrefab(rPrefabs.transform, "SingleDoor", "Door", EGirtAttachment.Bottom, a => Add<AccessoryDoorParameters>(a.gameObject, d => d.doorType = EDoorType.SingleDoor)),
			MakeAccessoryPrefab(rPrefabs.transform, "DoubleDoor", "Door", EGirtAttachment.Bottom, a => Add<AccessoryDoorParameters>(a.gameObject, d => d.doorType = EDoorType.DoubleDoor)),
			MakeAccessoryPrefab(rPrefabs.transform, "WindowRow", "WindowFrame", EGirtAttachment.Top, a => Add<WindowRowParameters>(a.gameObject, w => w.accessory = a)),
			MakeAccessoryPrefab(rPrefabs.transform, "RoofTranslucentPanel", "Translucent", EGirtAttachment.Bottom, a => { }),
			MakeAccessoryPrefab(rPrefabs.transform, "RidgePole", "RidgePole", EGirtAttachment.Bottom, a => { })
		};

		// A translucent roof panel spans the roof from eave to ridge on the roof's panels, across its girts
		AccessoryDraggingController rRoofPanelController = oAccessories[3].draggingControllerPrefab;
		rRoofPanelController.attachOnGirt = null;
		rRoofPanelController.snapOnSurfacePanel = Add<DraggingConstraint_SurfacePanel>(rRoofPanelController.gameObject, c => c.draggingController = rRoofPanelController);
		AccessoryPlacementReferential rRoofPanelPlacement = oAccessories[3].selectionParametersPrefab.placementReferential;
		rRoofPanelPlacement.placementReferentialType = EPlacementReferentialType.Surface;
		rRoofPanelPlacement.canBePlacedVertically = false;

		// A ridge pole accessory sits on the ridge, its renderer showing a steep roof's mesh or a
		// shallow roof's, as the slope is when it is made
		AccessoryDraggingController rRidgePoleController = oAccessories[4].draggingControllerPrefab;
		rRidgePoleController.attachOnGirt = null;
		rRidgePoleController.snapOnRidgePole = Add<DraggingConstraint_SnapAndParentOnRidgePole>(rRidgePoleController.gameObject, c => c.draggingController = rRidgePoleController);
		oAccessories[4].selectionParametersPrefab.placementReferential.canBePlacedVertically = false;
		List<gkVertexColor> oRidgePoleColors = oAccessories[4].rendererPrefab.GetComponent<AccessoryColors>().coloredParts[0].vertexColors;
		GameObject rSteepMesh = oRidgePoleColors[0].gameObject;
		rSteepMesh.name = "SteepRoofMesh";
		GameObject rShallowMesh = Make("ShallowRoofMesh", oAccessories[4].rendererPrefab.transform);
		Add<MeshFilter>(rShallowMesh, f => f.sharedMesh = MakeBoxMesh(0.5f));
		Add<MeshRenderer>(rShallowMesh);
		oRidgePoleColors.Add(Add<gkVertexColor>(rShallowMesh));
		Add<ActivateAccordinglyToSlope>(oAccessories[4].rendererPrefab.gameObject, a =>
		{
			a.activeWhenEqualOrSuperior = rSteepMesh;
			a.activeWhenInferior = rShallowMesh;
		});
		m_rAccessoryFactory = Add<AccessoryFactory>(a_rProgram, f => f.accessoryPrefabs = oAccessories);
	}

	private Accessory MakeAccessoryPrefab(Transform a_rParent, string a_oID, string a_oColorsName, EGirtAttachment a_eGirtAttachment, System.Action<Accessory> a_rParameters)
	{
		// The accessory itself
		GameObject rPrefab = Make(a_oID, a_rParent);
		Accessory rAccessory = Add<Accessory>(rPrefab);
		rAccessory.accessoryParameters.accessoryID = a_oID;
		gkDraggingHandle rHandle = Add<gkDraggingHandle>(rPrefab);
		Add<DraggableObject>(rPrefab, d =>
		{
			d.accessory = rAccessory;
			d.draggingHandle = rHandle;
		});
		AccessorySize rSize = Add<AccessorySize>(rPrefab, s => s.accessory = rAccessory);
		Polygon rPolygon = Add<Polygon>(rPrefab);
		rAccessory.draggableObject = rPrefab.GetComponent<DraggableObject>();
		rAccessory.size = rSize;
		rAccessory.polygonShape = Add<PolygonShape>(rPrefab, p =>
		{
			p.accessorySize = rSize;
			p.polygon = rPolygon;
		});
		rAccessory.accessoryIconParameters = Add<AccessoryIconParameters>(rPrefab);
		gkButton rButton = Add<gkButton>(rPrefab);
		Add<SelectAccessory>(rPrefab, s =>
		{
			s.accessory = rAccessory;
			s.button = rButton;
		});
		a_rParameters(rAccessory);
		rAccessory.accessoryDoorParameters = rPrefab.GetComponent<AccessoryDoorParameters>();
		rAccessory.windowRowParameters = rPrefab.GetComponent<WindowRowParameters>();

		// Its renderer: a box coloured by its colour part; a door swaps it by handle type
		GameObject rRendererObject = Make(a_oID + "Renderer", a_rParent);
		AccessoryRenderer rRenderer = Add<AccessoryRenderer>(rRendererObject);
		GameObject rMesh = Make("Mesh", rRendererObject.transform);
		Add<MeshFilter>(rMesh, f => f.sharedMesh = MakeBoxMesh(0));
		Add<MeshRenderer>(rMesh);
		gkVertexColor rColor = Add<gkVertexColor>(rMesh);
		Add<AccessoryColors>(rRendererObject, c => c.coloredParts = new List<AccessoryColors.ColoredPart>
		{
			new AccessoryColors.ColoredPart { colorsParametersName = a_oColorsName, vertexColors = new List<gkVertexColor> { rColor } }
		});
		if (rAccessory.accessoryDoorParameters != null)
		{
			Add<AccessoryDoorRenderer>(rRendererObject, d =>
			{
				d.accessoryRenderer = rRenderer;
				d.vertexColors = new List<gkVertexColor> { rColor };
				d.meshByHandleTypes = new List<Mesh> { MakeBoxMesh(0), MakeBoxMesh(0), MakeBoxMesh(0) };
			});
		}
		rAccessory.rendererPrefab = rRenderer;

		// Its dragging controller: the infos, modifiers and constraints it updates
		GameObject rControllerObject = Make(a_oID + "DraggingController", a_rParent);
		gkDraggingMover rMover = Add<gkDraggingMover>(rControllerObject);
		AccessoryDraggingController rController = Add<AccessoryDraggingController>(rControllerObject, c => c.draggingMover = rMover);
		rController.surfaceDraggingInfos = AddInfos<SurfaceDraggingInfos>(rController);
		rController.bayDraggingInfos = AddInfos<BayDraggingInfos>(rController);
		rController.baysDraggingInfos = AddInfos<BaysDraggingInfos>(rController);
		rController.interGirtsAreaDraggingInfos = AddInfos<InterGirtsAreaDraggingInfos>(rController);
		rController.interGirtsAreasDraggingInfos = AddInfos<InterGirtsAreasDraggingInfos>(rController);
		rController.girtDraggingInfos = AddInfos<GirtDraggingInfos>(rController);
		rController.studDraggingInfos = AddInfos<StudDraggingInfos>(rController);
		rController.surfaceStudsDraggingInfos = AddInfos<SurfaceStudsDraggingInfos>(rController);
		rController.draggingValidityInfos = Add<DraggingValidityInfos>(rControllerObject, v =>
		{
			v.draggingController = rController;
			v.surfaceDragger = rController.surfaceDraggingInfos;
		});
		rController.addInterGirtsAreasForbiddenZone = Add<DraggingModifier_AddInterGirtsAreasForbiddenZones>(rControllerObject, m => m.draggingController = rController);
		rController.attachOnGirt = Add<DraggingConstraint_AttachOnGirt>(rControllerObject, c =>
		{
			c.draggingController = rController;
			c.girtAttachment = a_eGirtAttachment;
		});
		rController.keepOnePanelFromSide = Add<DraggingConstraint_KeepOnePanelFromSide>(rControllerObject, c => c.draggingController = rController);
		rAccessory.draggingControllerPrefab = rController;

		// Its selection parameters, with the referential its position is saved in; a door stands on
		// the ground: no vertical placement, no bottom handle
		bool bDoor = rAccessory.accessoryDoorParameters != null;
		GameObject rSelectionObject = Make(a_oID + "SelectionParameters", a_rParent);
		AccessorySelectionParameters rSelection = Add<AccessorySelectionParameters>(rSelectionObject);
		rSelection.placementReferential = Add<AccessoryPlacementReferential>(rSelectionObject, r =>
		{
			r.selectionParameters = rSelection;
			r.placementReferentialType = EPlacementReferentialType.Bay;
			r.canBePlacedVertically = !bDoor;
		});
		rSelection.wallFramesDisplayer = Add<AccessoryWallFramesConstraintDisplayer>(rSelectionObject, d =>
		{
			d.selectionParameters = rSelection;
			d.wallFramesDisplayFilter = new WallFrameDisplayFilter();
			if (bDoor)
			{
				d.wallFramesDisplayFilter.hiddenHandles.Add(ESelectionHandleType.Bottom);
			}
		});
		rSelection.handleDraggingControllerPrefab = m_rHandleDraggingController;
		rAccessory.selectionParametersPrefab = rSelection;
		return rAccessory;
	}

	/// <summary>
	/// The selection that follows the selected accessory: its border, validity colour and size
	/// handles, hidden while no accessory is selected.
	/// </summary>
	private void BuildAccessorySelection()
	{
		// The handles come first, so they take their drag before the selection places them back
		GameObject rHandles = Make("SizeHandles");
		GameObject rSelectionObject = Make("AccessorySelection");
		m_oRoots.Remove(rHandles);
		rHandles.transform.parent = rSelectionObject.transform;
		rHandles.SetActive(true);
		m_rAccessorySelection = Add<AccessorySelection>(rSelectionObject);
		GameObject rBorder = Make("Border", rSelectionObject.transform);
		Add<MeshFilter>(rBorder, f => f.sharedMesh = MakeBoxMesh());
		Add<MeshRenderer>(rBorder);
		Add<AccessorySelectionBorder>(rBorder, b => b.accessorySelection = m_rAccessorySelection);
		gkVertexColor rBorderColor = Add<gkVertexColor>(rBorder);
		Add<AccessorySelectionValidityRenderer>(rSelectionObject, r =>
		{
			r.accessorySelection = m_rAccessorySelection;
			r.validityVertexColors = new List<gkVertexColor> { rBorderColor };
		});
		Transform rPivot = Make("Pivot", rHandles.transform).transform;
		GameObject rHandle = Make("SizeHandle", rPivot);
		gkDraggingHandle rDraggingHandle = Add<gkDraggingHandle>(rHandle);
		AccessorySelectionSizeHandle rSizeHandle = Add<AccessorySelectionSizeHandle>(rHandle, h =>
		{
			h.accessorySelection = m_rAccessorySelection;
			h.selectionBorder = rBorder.GetComponent<AccessorySelectionBorder>();
			h.handleBody = Make("Body", rHandle.transform).transform;
			h.handleRenderer = Make("Renderer", rHandle.transform).transform;
			h.handleBounds = Make("Bounds", rHandle.transform).transform;
		});
		rSizeHandle.handleDraggingControllerPlug = Add<HandleDraggingControllerPlug>(rHandle, p =>
		{
			p.accessorySelection = m_rAccessorySelection;
			p.draggingHandle = rDraggingHandle;
			p.handleTransform = rHandle.transform;
			p.sizeHandle = rSizeHandle;
			p.handleCamera = threeDCamera;
		});
		m_rAccessorySelection.accessorySelectionSizeHandles = Add<AccessorySelectionSizeHandles>(rHandles, h =>
		{
			h.accessorySelection = m_rAccessorySelection;
			h.sizeHandleModel = rSizeHandle;
			h.sizeHandlePivot = rPivot;
		});
		Add<DisplayAccessoryWallFramesConstraints>(rSelectionObject, d => d.selection = m_rAccessorySelection);

		// The dimension arrows of the selected accessory, with their values
		GameObject rArrows = Make("DimensionArrows");
		Transform rArrowsAnchor = Make("Anchor", rArrows.transform).transform;
		GameObject rArrowsModel = Make("AccessoryArrows", rArrows.transform);
		GameObject rArrowModel = Make("Arrow", rArrowsModel.transform);
		// The arrow hides its anchor at a zero length: a child, so that the arrow still runs
		Transform rArrowAnchor = Make("Anchor", rArrowModel.transform).transform;
		Transform rOrientation = Make("Orientation", rArrowAnchor).transform;
		Transform rOffset = Make("Offset", rOrientation).transform;
		Transform rValue = Make("Value", rOffset).transform;
		AccessoryDimensionArrow rArrow = Add<AccessoryDimensionArrow>(rArrowModel, a =>
		{
			a.arrowAnchor = rArrowAnchor;
			a.arrowOrientation = rOrientation;
			a.arrowOffset = rOffset;
			a.arrowHead = Make("Head", rOffset).transform;
			a.arrowBody = Make("Body", rOffset).transform;
			a.dimensionValue = rValue;
			a.dimensionValueTextMesh = MakeText("Text", rValue, 0, 0);
		});
		AccessoryDimensionsArrows rAccessoryArrows = Add<AccessoryDimensionsArrows>(rArrowsModel, a => a.dimensionArrowModel = rArrow);
		Add<AccessoriesDimensionsArrows>(rArrows, a =>
		{
			a.dimensionsArrowsModel = rAccessoryArrows;
			a.arrowsAnchor = rArrowsAnchor;
		});
	}

	private T AddInfos<T>(AccessoryDraggingController a_rController) where T : DraggingInfos
	{
		return Add<T>(a_rController.gameObject, i => i.draggingController = a_rController);
	}
}
