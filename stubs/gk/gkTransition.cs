// Stand-in for the toolkit's transition base: a progress that runs from 0 to 1 (or back) over
// frames, after a delay, and calls back at the end. Subclasses apply the progress.
using System.Collections.Generic;
using UnityEngine;

public abstract class gkTransition : MonoBehaviour
{
	private static readonly List<gkTransition> ms_oPlayingTransitions = new List<gkTransition>();

	private float m_fDelay;
	private float m_fDuration;
	private float m_fProgress;
	private float m_fTargetProgress;
	private float m_fDelayLeft;
	private bool m_bPlaying;
	private System.Action m_rOnEnd;

	// True while a transition plays on an enabled component of an active object
	internal static bool AnyPlaying
	{
		get
		{
			ms_oPlayingTransitions.RemoveAll(rTransition => rTransition == null);
			foreach (gkTransition rTransition in ms_oPlayingTransitions)
			{
				if (rTransition.enabled && rTransition.gameObject.activeInHierarchy)
				{
					return true;
				}
			}
			return false;
		}
	}

	public void PlayTransition(System.Action a_rOnEnd = null)
	{
		Play(1.0f, a_rOnEnd);
	}

	public void PlayTransitionInReverse(System.Action a_rOnEnd = null)
	{
		Play(0.0f, a_rOnEnd);
	}

	// Puts the transition at its start
	protected void Initialize(float a_fDelay, float a_fDuration)
	{
		m_fDelay = a_fDelay;
		m_fDuration = a_fDuration;
		m_fProgress = 0.0f;
		ApplyProgress(m_fProgress);
	}

	protected abstract void ApplyProgress(float a_fProgress);

	protected void Update()
	{
		if (m_bPlaying == false)
		{
			return;
		}

		float fDeltaTime = Time.deltaTime;
		if (m_fDelayLeft > 0.0f)
		{
			m_fDelayLeft -= fDeltaTime;
			if (m_fDelayLeft > 0.0f)
			{
				return;
			}
			fDeltaTime = -m_fDelayLeft;
		}

		float fStep = m_fDuration > 0.0f ? fDeltaTime / m_fDuration : 1.0f;
		m_fProgress = Mathf.MoveTowards(m_fProgress, m_fTargetProgress, fStep);
		ApplyProgress(m_fProgress);

		if (m_fProgress == m_fTargetProgress)
		{
			m_bPlaying = false;
			ms_oPlayingTransitions.Remove(this);
			System.Action rOnEnd = m_rOnEnd;
			m_rOnEnd = null;
			if (rOnEnd != null)
			{
				rOnEnd();
			}
		}
	}

	protected void OnDestroy()
	{
		ms_oPlayingTransitions.Remove(this);
	}

	private void Play(float a_fTargetProgress, System.Action a_rOnEnd)
	{
		m_fTargetProgress = a_fTargetProgress;
		m_rOnEnd = a_rOnEnd;
		m_fDelayLeft = m_fDelay;
		m_bPlaying = true;
		if (ms_oPlayingTransitions.Contains(this) == false)
		{
			ms_oPlayingTransitions.Add(this);
		}
	}
}
