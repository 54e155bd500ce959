using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Mode/ModeManager")]
public class ModeManager : MonoBehaviour
{
	public static System.Action<EModeCategory, EModeCategory> onLaunchModeCategory;
	public static System.Action onPressStartModeBegin;
	public static System.Action onStartingModeBegin;
	public static System.Action onOrbitalModeBegin;
	public static System.Action onSurfaceModeBegin;
	public static System.Action onSurfaceModeEnd;

	public gkButton startButton;

	// The panel of each category, indexed by category (none for a null entry)
	public List<GameObject> categoryPanels;

	// Localisation ids of the category names, indexed by category
	static string[] ms_oCategoryNameIDs = new string[]
	{
		"ModeCategory_Splash",
		"ModeCategory_Project",
		"ModeCategory_Dimensions",
		"ModeCategory_Configuration",
		"ModeCategory_Localisation",
		"ModeCategory_Erection",
		"ModeCategory_Pricing"
	};

	EMode m_eMode = EMode.None;
	EModeCategory m_eModeCategory = EModeCategory.Splash;
	BuildingSurface m_rEditedSurface;

	static ModeManager ms_oInstance;

	public static ModeManager Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	public EModeCategory ModeCategory
	{
		get
		{
			return m_eModeCategory;
		}
	}

	// The surface being edited, null out of the surface mode
	public BuildingSurface EditedSurface
	{
		get
		{
			return m_rEditedSurface;
		}
	}

	public static string GetCategoryNameID(EModeCategory a_eModeCategory)
	{
		return ms_oCategoryNameIDs[(int)a_eModeCategory];
	}

	public void LaunchModeCategory(EModeCategory a_eModeCategory)
	{
		// Leaving the category leaves the edited surface
		EndSurfaceMode();

		EModeCategory ePreviousModeCategory = m_eModeCategory;
		m_eModeCategory = a_eModeCategory;
		ShowCategoryPanel();

		if(onLaunchModeCategory != null)
		{
			onLaunchModeCategory(m_eModeCategory, ePreviousModeCategory);
		}

		// Back on the start screen: wait for a new press on start
		if(m_eModeCategory == EModeCategory.Splash)
		{
			BeginPressStartMode();
		}
		// Configuration opens on the building seen from around
		else if(m_eModeCategory == EModeCategory.Configuration)
		{
			BeginOrbitalMode();
		}
	}

	public void NextModeCategory()
	{
		if(m_eModeCategory < EModeCategory.Pricing)
		{
			LaunchModeCategory(m_eModeCategory + 1);
		}
	}

	public void PreviousModeCategory()
	{
		if(m_eModeCategory > EModeCategory.Splash)
		{
			LaunchModeCategory(m_eModeCategory - 1);
		}
	}

	// Edits the bays on the blueprint
	public void StartBaysEdition()
	{
		// The bays are edited on the blueprint, not on a surface
		if(m_eMode == EMode.Surface)
		{
			EndSurfaceMode();
		}
		m_eMode = EMode.Bays;
	}

	// Back to the orbital mode, without its event: the bays tab quits in the middle of a tab change
	public void QuitBaysEdition()
	{
		if(m_eMode == EMode.Bays)
		{
			m_eMode = EMode.Orbital;
		}
	}

	// Edits the surface: from the building seen from around, in Configuration
	public void StartSurfaceEdition(BuildingSurface a_rSurface)
	{
		if(m_eModeCategory == EModeCategory.Configuration && m_eMode == EMode.Orbital)
		{
			m_eMode = EMode.Surface;
			m_rEditedSurface = a_rSurface;

			if(onSurfaceModeBegin != null)
			{
				onSurfaceModeBegin();
			}
		}
	}

	// Back to the building seen from around
	public void QuitSurfaceEdition()
	{
		if(m_eMode == EMode.Surface)
		{
			EndSurfaceMode();
			BeginOrbitalMode();
		}
	}

	void Awake()
	{
		if(ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}

		startButton.onClick += OnStartButtonClick;
	}

	void Start()
	{
		BeginPressStartMode();
	}

	void OnDestroy()
	{
		startButton.onClick -= OnStartButtonClick;
	}

	void OnStartButtonClick()
	{
		if(m_eMode == EMode.PressStart)
		{
			m_eMode = EMode.Starting;
			if(onStartingModeBegin != null)
			{
				onStartingModeBegin();
			}

			LaunchModeCategory(EModeCategory.Project);
		}
	}

	void BeginPressStartMode()
	{
		m_eMode = EMode.PressStart;
		m_eModeCategory = EModeCategory.Splash;
		ShowCategoryPanel();

		if(onPressStartModeBegin != null)
		{
			onPressStartModeBegin();
		}
	}

	void BeginOrbitalMode()
	{
		m_eMode = EMode.Orbital;

		if(onOrbitalModeBegin != null)
		{
			onOrbitalModeBegin();
		}
	}

	void EndSurfaceMode()
	{
		if(m_rEditedSurface != null)
		{
			m_rEditedSurface = null;
			m_eMode = EMode.None;

			if(onSurfaceModeEnd != null)
			{
				onSurfaceModeEnd();
			}
		}
	}

	// Shows the current category's panel and hides the others
	void ShowCategoryPanel()
	{
		for(int i = 0; i < categoryPanels.Count; ++i)
		{
			if(categoryPanels[i] != null)
			{
				categoryPanels[i].SetActive(i == (int)m_eModeCategory);
			}
		}
	}
}
