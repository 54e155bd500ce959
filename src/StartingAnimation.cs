/*
 * Plays the object's Animation as a transition, after the delay and over the duration, when the
 * starting mode begins, and plays it in reverse when the press-start mode begins.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/StartingAnimation")]
public class StartingAnimation : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 0.5f;

	gkAnimationTransition m_oAppearanceTransition;

	// Created in Start: the delay and duration are set after Awake
	void Start()
	{
		m_oAppearanceTransition = gkAnimationTransition.CreateTransition(gameObject);
		m_oAppearanceTransition.InitializeTransition(delay, duration, GetComponent<Animation>());

		ModeManager.onStartingModeBegin += OnStartingModeBegin;
		ModeManager.onPressStartModeBegin += OnPressStartModeBegin;
	}

	void OnDestroy()
	{
		// Unsubscribing keeps the static mode events from calling into a destroyed component.
		ModeManager.onStartingModeBegin -= OnStartingModeBegin;
		ModeManager.onPressStartModeBegin -= OnPressStartModeBegin;
	}

	void OnStartingModeBegin()
	{
		m_oAppearanceTransition.PlayTransition();
	}

	void OnPressStartModeBegin()
	{
		m_oAppearanceTransition.PlayTransitionInReverse();
	}
}
