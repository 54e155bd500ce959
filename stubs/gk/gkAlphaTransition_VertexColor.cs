// Stand-in for the toolkit's alpha transition: eases a vertex colour's alpha between two values.
using UnityEngine;

/// <summary>
/// Each progress update eases Alpha from the start to the end alpha; without a vertex colour,
/// nothing changes.
/// </summary>
public class gkAlphaTransition_VertexColor : gkTransition
{
	private gkVertexColor m_rVertexColor;
	private float m_fStartAlpha;
	private float m_fEndAlpha;
	private gkInterpolate.Function m_rEase;

	public static gkAlphaTransition_VertexColor CreateTransition(gkVertexColor a_rVertexColor, GameObject a_rGameObject)
	{
		gkAlphaTransition_VertexColor oTransition = a_rGameObject.AddComponent<gkAlphaTransition_VertexColor>();
		oTransition.m_rVertexColor = a_rVertexColor;
		return oTransition;
	}

	public void InitializeTransition(float a_fDelay, float a_fStartAlpha, float a_fEndAlpha, float a_fDuration, gkInterpolate.EaseType a_eEaseType)
	{
		m_fStartAlpha = a_fStartAlpha;
		m_fEndAlpha = a_fEndAlpha;
		m_rEase = gkInterpolate.Ease(a_eEaseType);
		Initialize(a_fDelay, a_fDuration);
	}

	protected override void ApplyProgress(float a_fProgress)
	{
		if (m_rVertexColor != null)
		{
			m_rVertexColor.Alpha = m_rEase(m_fStartAlpha, m_fEndAlpha - m_fStartAlpha, a_fProgress, 1.0f);
		}
	}
}
