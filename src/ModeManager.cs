using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Mode/ModeManager")]
public class ModeManager : MonoBehaviour
{
	public static System.Action<EModeCategory, EModeCategory> onLaunchModeCategory;
	public static System.Action onPressStartModeBegin;
	public static System.Action onStartingModeBegin;
	public static System.Action onOrbitalModeBegin;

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

	public static string GetCategoryNameID(EModeCategory a_eModeCategory)
	{
		return ms_oCategoryNameIDs[(int)a_eModeCategory];
	}

	public void LaunchModeCategory(EModeCategory a_eModeCategory)
	{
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
