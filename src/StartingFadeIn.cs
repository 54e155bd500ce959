/*
 * Fades the object's vertex colour in, linearly over the duration, each time the starting mode
 * begins; the transition is created once in Awake and set up again before each play, so every
 * start replays it.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/StartingFadeIn")]
public class StartingFadeIn : MonoBehaviour
{
	public float duration = 0.5f;

	gkAlphaTransition_VertexColor m_oFadeInTransition;

	void Awake()
	{
		m_oFadeInTransition = gkAlphaTransition_VertexColor.CreateTransition(GetComponent<gkVertexColor>(), gameObject);

		ModeManager.onStartingModeBegin += OnStartingModeBegin;
	}

	void OnDestroy()
	{
		ModeManager.onStartingModeBegin -= OnStartingModeBegin;
	}

	// Fades the object's vertex colour in from transparent
	void OnStartingModeBegin()
	{
		m_oFadeInTransition.InitializeTransition(0f, 0f, 1f, duration, gkInterpolate.EaseType.Linear);
		m_oFadeInTransition.PlayTransition();
	}
}
