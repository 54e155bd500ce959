/*
 * Saves the edited file whenever the mode category changes away from a category declared after
 * Launcher.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/SaveEditedFile")]
public class SaveEditedFile : MonoBehaviour
{
	void Awake()
	{
		ModeManager.onLaunchModeCategory += OnLaunchModeCategory;
	}
	
	void OnDestroy()
	{
		ModeManager.onLaunchModeCategory -= OnLaunchModeCategory;
	}

	void OnLaunchModeCategory(EModeCategory a_eModeCategory, EModeCategory a_ePreviousModeCategory)
	{
		if(a_eModeCategory != a_ePreviousModeCategory)
		{
			// Compares enum values, so the result depends on the declared order of EModeCategory.
			if(a_ePreviousModeCategory > EModeCategory.Launcher)
			{
				EditedFile.Instance.Save();
			}
		}
	}
}
