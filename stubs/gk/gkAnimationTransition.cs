// Stand-in for the toolkit's animation transition: plays an Animation's clip forward or backward
// over a duration by sampling it at the transition's progress.
using UnityEngine;

public class gkAnimationTransition : gkTransition
{
	private Animation m_rAnimation;

	public static gkAnimationTransition CreateTransition(GameObject a_rGameObject)
	{
		return a_rGameObject.AddComponent<gkAnimationTransition>();
	}

	public void InitializeTransition(float a_fDelay, float a_fDuration, Animation a_rAnimation)
	{
		m_rAnimation = a_rAnimation;
		Initialize(a_fDelay, a_fDuration);
	}

	protected override void ApplyProgress(float a_fProgress)
	{
		if (m_rAnimation == null || m_rAnimation.clip == null)
		{
			return;
		}
		AnimationState rState = m_rAnimation[m_rAnimation.clip.name];
		rState.enabled = true;
		rState.weight = 1.0f;
		rState.normalizedTime = a_fProgress;
		m_rAnimation.Sample();
		rState.enabled = false;
	}
}
