/*
 * Builds the Dimensions panel and the 3D building as objects with their components wired together.
 * BuildDimensionsPanel makes the size category buttons from one model, five label and value rows
 * for the selected category, and a note that only the XXXL category turns on. BuildBuilding makes
 * each mesh part through MakeBuildingPart, which gives the part a MeshFilter and its own Diffuse
 * MeshRenderer before the part's component, and fills the parts with boxes from MakeBoxMesh. The
 * walls, roof and gutters stay in fields so that the surface colour component made at the end can
 * collect their renderers. BuildConfigurationPanel later reads that component from
 * m_rBuildingSurfaceColors, so BuildBuilding has to run first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The Dimensions category's panel and the 3D building.
/// </summary>
public partial class Scene
{
	private void BuildDimensionsPanel(Transform a_rPanel)
	{
		// The size category buttons, made from their model
		GameObject rButtons = Make("SizeCategoryButtons", a_rPanel, 2.5f, 1.0f);
		// One model object carries the button, its vertex colour and its label, and
		// SizeCategoryButtons receives only this model, not one button per category.
		GameObject rModel = Make("SizeCategoryButton", rButtons.transform);
		gkButton rButton = Add<gkButton>(rModel);
		gkVertexColor rColor = Add<gkVertexColor>(rModel);
		TextMesh rLabel = MakeText("Label", rModel.transform, 0, 0).GetComponent<TextMesh>();
		// The setup lambda captures the three locals, so the new component is linked to the
		// components that were just added to the same model.
		SizeCategoryButton rButtonModel = Add<SizeCategoryButton>(rModel, b =>
		{
			b.button = rButton;
			b.vertexColor = rColor;
			b.sizeCategoryLabelTextMesh = rLabel;
		});
		Add<SizeCategoryButtons>(rButtons, b => b.sizeCategoryButtonModel = rButtonModel);

		// The selected category's infos, each after its label
		GameObject rInfos = Make("SizeCategoryInfos", a_rPanel, -3.0f, 2.0f);
		// The labels are kept in the order of oNames, so index 3 is the RoofType label that the
		// wildcard uses below.
		List<LocalisedTextMesh> oLabels = new List<LocalisedTextMesh>();
		// One slot for each name in oNames; the SizeCategoryInfos setup reads slots 0 to 4 by
		// position.
		gkTextMeshColor[] oValues = new gkTextMeshColor[5];
		string[] oNames = { "Height", "Width", "Length", "RoofType", "RoofSlope" };
		for (int i = 0; i < oNames.Length; i++)
		{
			// Rows step down by 0.5 and values sit 1.5 to the right: i = 2 (Length) puts its label
			// at (0, -1.0) and its value at (1.5, -1.0); its string id is
			// "Dimensions_LengthLabel".
			GameObject rLabelObject = MakeText(oNames[i] + "Label", rInfos.transform, 0, -0.5f * i).gameObject;
			oLabels.Add(Add<LocalisedTextMesh>(rLabelObject, l => l.stringId = "Dimensions_" + rLabelObject.name));
			oValues[i] = MakeText(oNames[i], rInfos.transform, 1.5f, -0.5f * i);
		}
		Add<SizeCategoryInfos>(rInfos, i =>
		{
			// The indices follow oNames (0 Height, 1 Width, 2 Length, 3 RoofType, 4 RoofSlope), so
			// reordering that array would swap these fields.
			i.heightTextMesh = oValues[0];
			i.widthTextMesh = oValues[1];
			i.lengthTextMesh = oValues[2];
			i.roofTypeTextMesh = oValues[3];
			i.roofSlopeTextMesh = oValues[4];
		});

		// The largest category's roof labels are marked, and its parapet note shows
		List<ESizeCategory> oLargest = new List<ESizeCategory> { ESizeCategory.XXXL };
		// The wildcard and the activator below share one list instance, so both react to the same
		// set of categories.
		Add<SizeCategoryAddWildcard>(rInfos, w =>
		{
			w.activeSizeCategories = oLargest;
			// oLabels[3] is the RoofType label.
			w.localisedTextMeshes = new List<LocalisedTextMesh> { oLabels[3] };
		});
		// The note sits at y -3.0, one row gap below the last info row, RoofSlope at -2.0.
		GameObject rNote = MakeText("ParapetNote", rInfos.transform, 0, -3.0f).gameObject;
		Add<LocalisedTextMesh>(rNote, l => l.stringId = "Dimensions_ParapetNote");
		Add<SizeCategoryActivator>(rInfos, a =>
		{
			a.activeSizeCategories = oLargest;
			a.gameObjectsToActivate = new List<GameObject> { rNote };
		});
	}

	/// <summary>
	/// The 3D building: its meshes follow the building's shape and dimensions. The art that the
	/// scene would give (pillar, bar, truss and gutter meshes, textures) is a blank placeholder.
	/// </summary>
	private void BuildBuilding()
	{
		// No parent is given, so the building object is made without a parent transform.
		Transform rBuilding = Make("Building").transform;
		MakeBuildingPart<BuildingMesh>("Structure", rBuilding);
		// The walls and roof are kept in fields because the colour component at the end takes
		// their renderers; the two interior variants below differ only by the flag that their
		// setup sets after the textures.
		walls = MakeBuildingPart<BuildingWallMesh>("Walls", rBuilding, SetPanelTextures);
		MakeBuildingPart<BuildingWallMesh>("InteriorWalls", rBuilding, w => { SetPanelTextures(w); w.interior = true; });
		MakeBuildingPart<BuildingWallMesh>("ParapetInteriorWalls", rBuilding, w => { SetPanelTextures(w); w.parapetInterior = true; });
		roof = MakeBuildingPart<BuildingRoofMesh>("Roof", rBuilding, SetPanelTextures);
		// The Interior part's setup adds a second component, a BuildingMesh, on the same object as
		// its scale component.
		MakeBuildingPart<BuildingInteriorMeshScale>("Interior", rBuilding, s => Add<BuildingMesh>(s.gameObject));

		// One gutter by gutter type, the selector keeps the building's
		GameObject rGutters = Make("Gutters", rBuilding);
		// Five gutter types, each one its own part with a box source mesh, appended in this order
		// to the gutters field.
		foreach (EGutterType eType in new[] { EGutterType.RainWaterSingle, EGutterType.RainWaterDouble, EGutterType.SimpleSingle, EGutterType.SimpleDouble, EGutterType.ParapetCap })
		{
			gutters.Add(MakeBuildingPart<BuildingGutterMesh>("Gutter" + eType, rGutters.transform, g => g.sourceMesh = MakeBoxMesh()));
		}
		// The selector receives the same list instance as the gutters field, not a copy.
		Add<BuildingGutterMeshSelector>(rGutters, g => g.gutterMeshes = gutters);

		// The ground's flat box goes straight into its MeshFilter, while the shadow receives its
		// flat box as sourceMesh.
		MakeBuildingPart<BuildingGroundMesh>("Ground", rBuilding, g => g.GetComponent<MeshFilter>().sharedMesh = MakeBoxMesh(0));
		MakeBuildingPart<BuildingGroundShadowMesh>("Shadow", rBuilding, g => g.sourceMesh = MakeBoxMesh(0));

		GameObject rArcPillars = Make("ArcPillars", rBuilding);
		// A single material is made here and shared by the pillar and the truss.
		Material oPillarMaterial = new Material(Shader.Find("Diffuse"));
		Add<BuildingArcPillarMesh>(rArcPillars, m =>
		{
			m.pillar = MakeBoxMesh();
			m.bar = MakeBoxMesh();
			m.truss = MakeBoxMesh();
			m.pillarMaterial = oPillarMaterial;
			m.trussMaterial = oPillarMaterial;
		});
		Add<BuildingArcPillarMeshInstance>(rArcPillars);

		// The six surfaces that accessories stand on; a tap on one edits it
		GameObject rSurfaces = Make("Surfaces", rBuilding);
		List<BuildingSurface> oSurfaces = new List<BuildingSurface>();
		// One surface object is made for each ESurface value and is named by the value's ToString.
		foreach (ESurface eSurface in System.Enum.GetValues<ESurface>())
		{
			GameObject rSurface = Make(eSurface.ToString(), rSurfaces.transform);
			Polygon rPolygon = Add<Polygon>(rSurface);
			gkButton rButton = Add<gkButton>(rSurface);
			// The lambda captures eSurface, rPolygon and rButton, which are fresh for each pass of
			// the foreach, so each surface keeps its own values.
			oSurfaces.Add(Add<BuildingSurface>(rSurface, s =>
			{
				s.surface = eSurface;
				s.polygon = rPolygon;
				s.button = rButton;
			}));
		}
		Add<BuildingSurfaces>(rSurfaces, s => s.surfaces = oSurfaces);
		GameObject rWallFrames = Make("WallFrames", rBuilding);
		// The wall frames get a MeshRenderer of their own, beside the WallFrames and
		// WallFramesRenderer components.
		Add<WallFrames>(rWallFrames);
		Add<MeshRenderer>(rWallFrames);
		Add<WallFramesRenderer>(rWallFrames);

		// The renderers are read from the walls and roof fields and from each gutter; ConvertAll
		// gives a new list in gutter order, RainWaterSingle first and ParapetCap last.
		m_rBuildingSurfaceColors = Add<BuildingSurfaceColors>(rBuilding.gameObject, c =>
		{
			c.roofRenderers = new List<Renderer> { roof.GetComponent<Renderer>() };
			c.wallRenderers = new List<Renderer> { walls.GetComponent<Renderer>() };
			c.gutterRenderers = gutters.ConvertAll(g => g.GetComponent<Renderer>());
		});
	}

	/// <summary>
	/// Set only at the end of BuildBuilding and read by the colour inspector in
	/// BuildConfigurationPanel; it stays null until then.
	/// </summary>
	private BuildingSurfaceColors m_rBuildingSurfaceColors;
	public BuildingWallMesh walls;
	public BuildingRoofMesh roof;
	/// <summary>
	/// Filled by the gutter loop in BuildBuilding, one entry for each of the five gutter types.
	/// </summary>
	public List<BuildingGutterMesh> gutters = new List<BuildingGutterMesh>();

	/// <summary>
	/// Makes a named child, adds a MeshFilter and a MeshRenderer, then adds T with the optional
	/// setup, which may be null, and returns T so that callers can keep it.
	/// </summary>
	private T MakeBuildingPart<T>(string a_oName, Transform a_rParent, System.Action<T> a_rSetup = null) where T : Component
	{
		GameObject rObject = Make(a_oName, a_rParent);
		Add<MeshFilter>(rObject);
		// Each part gets a new Material instance as its shared material, so changing one part's
		// material leaves the other parts as they are.
		Add<MeshRenderer>(rObject, r => r.sharedMaterial = new Material(Shader.Find("Diffuse")));
		return Add<T>(rObject, a_rSetup);
	}

	/// <summary>
	/// The polar and lpa textures are both new 1×1 textures.
	/// </summary>
	private void SetPanelTextures(BuildingPanelMesh a_rPanelMesh)
	{
		a_rPanelMesh.polarTexture = new Texture2D(1, 1);
		a_rPanelMesh.lpaTexture = new Texture2D(1, 1);
	}

	/// <summary>
	/// A box from -0.5 to 0.5 on each axis (flat on y when its height is 0), standing for art.
	/// </summary>
	public static Mesh MakeBoxMesh(float a_fHeight = 1)
	{
		Mesh oMesh = new Mesh();
		List<Vector3> oVertices = new List<Vector3>();
		// The bits of i give the corner: bit 0 is x, bit 1 is y and bit 2 is z. For example, i = 5
		// (binary 101) gives (0.5, -0.5 × height, 0.5).
		for (int i = 0; i < 8; i++)
		{
			oVertices.Add(new Vector3((i & 1) - 0.5f, ((i >> 1 & 1) - 0.5f) * a_fHeight, (i >> 2 & 1) - 0.5f));
		}
		oMesh.vertices = oVertices.ToArray();
		// 36 indices, so 12 triangles and two for each face of the box.
		oMesh.triangles = new int[] { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
		// The normals come from the triangles and the bounds from the vertices; with a height of 0
		// the y extent is 0 and the top and bottom faces coincide.
		oMesh.RecalculateNormals();
		oMesh.RecalculateBounds();
		return oMesh;
	}
}
