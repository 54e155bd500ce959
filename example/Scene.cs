using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The objects that the scene would hold: game objects, their components and the references
/// between them, set before the objects wake up as a scene load does. No logic of the program.
/// </summary>
public partial class Scene
{
	public const int c_iDefaultScreenWidth = 1024;
	public const int c_iDefaultScreenHeight = 768;

	// World units that the UI camera shows across the screen's height
	private const float c_fUIHeight = 7.68f;

	public Dictionary<string, TextAsset> dataFiles = new Dictionary<string, TextAsset>();
	public Camera uiCamera;
	public Camera threeDCamera;

	// Top objects, kept inactive while the scene is built
	private List<GameObject> m_oRoots = new List<GameObject>();

	public static Scene Build(int a_iScreenWidth = c_iDefaultScreenWidth, int a_iScreenHeight = c_iDefaultScreenHeight)
	{
		EngineHost.Reset();
		EngineHost.SetScreenSize(a_iScreenWidth, a_iScreenHeight);
		Scene oScene = new Scene();
		oScene.LoadDataFiles();
		GameObject rProgram = oScene.Make("Program");
		oScene.BuildCameras();
		oScene.BuildBuilding();
		oScene.BuildCategoryPanels();
		oScene.BuildNavigationBar();
		oScene.BuildCategoryTabs();
		oScene.BuildProgram(rProgram);
		oScene.Activate();
		return oScene;
	}

	/// <summary>
	/// Wakes the objects up, in the order they were made.
	/// </summary>
	private void Activate()
	{
		foreach (GameObject rRoot in m_oRoots)
		{
			rRoot.SetActive(true);
		}
	}

	private void LoadDataFiles()
	{
		string oFolder = Path.Combine(AppContext.BaseDirectory, "Data");
		if (Directory.Exists(oFolder) == false)
		{
			return;
		}
		foreach (string oPath in Directory.GetFiles(oFolder, "*", SearchOption.AllDirectories))
		{
			TextAsset oAsset = new TextAsset(File.ReadAllText(oPath));
			oAsset.name = Path.GetFileNameWithoutExtension(oPath);
			dataFiles[oAsset.name] = oAsset;
		}
	}

	private void BuildCameras()
	{
		guiSkin = new GUISkin();
		guiSkin.customStyles = new GUIStyle[] { new GUIStyle("InvalidTextField"), new GUIStyle("DropdownList") };
		GameObject rUI = Make("UI");
		Add<UIControlsScheduler>(rUI);
		uiCamera = Add<Camera>(Make("UICamera", rUI.transform, 0, 0, -10));
		uiCamera.orthographic = true;
		uiCamera.orthographicSize = c_fUIHeight * 0.5f;

		GameObject rThreeDViews = Make("ThreeDViews");
		threeDCamera = Add<Camera>(Make("ThreeDCamera", rThreeDViews.transform, 0, 2, -20));
		threeDCamera.fieldOfView = 40;
		Add<ThreeDViewsViewportAdaptator>(rThreeDViews, a => { a.threeDViewCameras = new List<Camera> { threeDCamera }; a.projectTabsViewportWidthForRatio1_1 = 0.1f; });

		// Kept on the screen's left edge, whatever its size
		Add<ScreenAnchor>(Make("LeftEdge", rUI.transform, -4, 3), a => { a.anchorCamera = uiCamera; a.anchorType = EScreenAnchorType.Left; });
	}

	/// <summary>
	/// The Localisation category's panel: the building site's address, coordinates and map.
	/// </summary>
	private void BuildLocalisationPanel(Transform a_rParent)
	{
		Add<UIBox>(MakeRectangle("AddressBox", a_rParent, -2.5f, 1.0f, 4.2f, 4.0f), b => { b.cameraComponent = uiCamera; b.ControlDisplayPriority = -1; });
		TextField rStreet = MakeTextField<TextField>("Street", a_rParent, -2.5f, 2.5f);
		IntegerTextField rZipCode = MakeTextField<IntegerTextField>("ZipCode", a_rParent, -2.5f, 1.75f);
		TextField rCity = MakeTextField<TextField>("City", a_rParent, -2.5f, 1.0f);
		TextField rCountry = MakeTextField<TextField>("Country", a_rParent, -2.5f, 0.25f);
		DoubleTextField rLatitude = MakeTextField<DoubleTextField>("Latitude", a_rParent, -2.5f, -0.5f);
		rLatitude.min = -90;
		rLatitude.max = 90;
		DoubleTextField rLongitude = MakeTextField<DoubleTextField>("Longitude", a_rParent, -2.5f, -1.25f);
		rLongitude.min = -180;
		rLongitude.max = 180;

		// The country list; the fields are disabled while it is open
		GameObject rCountryList = MakeRectangle("CountryList", a_rParent, 2.5f, 3.3f, 3.0f, 0.4f);
		DropdownList rDropdownList = Add<DropdownList>(rCountryList, d =>
		{
			d.rectangleShape = rCountryList.GetComponent<gkRectangleShape>();
			d.cameraComponent = uiCamera;
			d.guiSkin = guiSkin;
			d.itemNames = new List<string>();
			d.maxDisplayedItem = 12;
		});
		Add<CountryDropdownList>(rCountryList, c => c.dropdownList = rDropdownList);
		List<ControlEnableState> oFieldStates = new List<ControlEnableState>();
		foreach (TextField rField in new TextField[] { rStreet, rZipCode, rCity, rCountry, rLatitude, rLongitude })
		{
			rField.controlEnableState = Add<ControlEnableState>(rField.gameObject);
			oFieldStates.Add(rField.controlEnableState);
		}
		Add<DisableStatesWhenDropdownListOpened>(rCountryList, d =>
		{
			d.controlEnableStates = oFieldStates;
			d.dropDownList = rDropdownList;
		});

		GameObject rMap = MakeRectangle("Map", a_rParent, 2.0f, 0.5f, 4.0f, 4.0f);
		GoogleMap rGoogleMap = Add<GoogleMap>(rMap);
		Add<GoogleMapController>(rMap, c =>
		{
			c.googleMap = rGoogleMap;
			c.street = rStreet;
			c.zipCode = rZipCode;
			c.city = rCity;
			c.country = rCountry;
			c.latitude = rLatitude;
			c.longitude = rLongitude;
		});
	}

	/*
	 * Helpers to make objects
	 */

	/// <summary>
	/// Makes an object at that local position; a top object stays inactive until the scene is built.
	/// </summary>
	public GameObject Make(string a_oName, Transform a_rParent = null, float a_fX = 0, float a_fY = 0, float a_fZ = 0)
	{
		GameObject rObject = new GameObject(a_oName);
		if (a_rParent == null)
		{
			rObject.SetActive(false);
			m_oRoots.Add(rObject);
		}
		else
		{
			rObject.transform.parent = a_rParent;
		}
		rObject.transform.localPosition = new Vector3(a_fX, a_fY, a_fZ);
		return rObject;
	}

	public T Add<T>(GameObject a_rObject, Action<T> a_rSetup = null) where T : Component
	{
		T rComponent = a_rObject.AddComponent<T>();
		if (a_rSetup != null)
		{
			a_rSetup(rComponent);
		}
		return rComponent;
	}

	public GameObject MakeRectangle(string a_oName, Transform a_rParent, float a_fX, float a_fY, float a_fWidth, float a_fHeight)
	{
		GameObject rObject = Make(a_oName, a_rParent, a_fX, a_fY);
		Add<gkRectangleShape>(rObject, s => { s.rectangle.width = a_fWidth; s.rectangle.height = a_fHeight; });
		return rObject;
	}

	public T MakeTextField<T>(string a_oName, Transform a_rParent, float a_fX, float a_fY, float a_fWidth = 4.0f) where T : TextField
	{
		GameObject rObject = MakeRectangle(a_oName, a_rParent, a_fX, a_fY, a_fWidth, 0.6f);
		return Add<T>(rObject, f => { f.rectangleShape = rObject.GetComponent<gkRectangleShape>(); f.cameraComponent = uiCamera; f.guiSkin = guiSkin; });
	}
}
