// Stand-in for the sprite plug-in's sprite animation: plays through named frames. The frames are
// the names the scene (the host) puts in frameNames.
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Uni2DSpriteAnimation
{
	public List<string> frameNames = new List<string>();
	public float framesPerSecond = 12.0f;

	[SerializeField]
	private int m_iFrameIndex;
	private float m_fSpeed = 1.0f;
	private bool m_bPlaying;
	private float m_fFrameTime;

	public float Speed
	{
		get { return m_fSpeed; }
		set { m_fSpeed = value; }
	}

	public int FrameIndex
	{
		get { return m_iFrameIndex; }
		set
		{
			m_iFrameIndex = value;
			m_fFrameTime = 0.0f;
		}
	}

	// Setting an unknown name keeps the frame
	public string FrameName
	{
		get { return m_iFrameIndex >= 0 && m_iFrameIndex < frameNames.Count ? frameNames[m_iFrameIndex] : null; }
		set
		{
			int iFrameIndex = frameNames.IndexOf(value);
			if (iFrameIndex >= 0)
			{
				FrameIndex = iFrameIndex;
			}
		}
	}

	public void Play()
	{
		m_bPlaying = true;
		m_fFrameTime = 0.0f;
	}

	// Moves through the frames (looping) at framesPerSecond times Speed
	internal void Advance(float a_fDeltaTime)
	{
		int iFrameCount = frameNames.Count;
		if (m_bPlaying == false || iFrameCount == 0)
		{
			return;
		}
		m_fFrameTime += a_fDeltaTime * framesPerSecond * m_fSpeed;
		int iStep = (int)m_fFrameTime;
		m_fFrameTime -= iStep;
		m_iFrameIndex = ((m_iFrameIndex + iStep) % iFrameCount + iFrameCount) % iFrameCount;
	}
}
