// Stand-in for the toolkit's easing functions.
using UnityEngine;

public static class gkInterpolate
{
	public enum EaseType
	{
		Linear,
		EaseInCirc, EaseOutCirc
	}

	// Value at a_fElapsedTime of a move from a_fStart by a_fDistance over a_fDuration
	public delegate float Function(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration);

	public static Function Ease(EaseType a_eEaseType)
	{
		return (fStart, fDistance, fElapsedTime, fDuration) =>
			fStart + fDistance * Shape(a_eEaseType, fDuration > 0.0f ? Mathf.Clamp01(fElapsedTime / fDuration) : 1.0f);
	}

	// The out form is built from the in form
	private static float Shape(EaseType a_eEaseType, float t)
	{
		switch (a_eEaseType)
		{
			case EaseType.EaseInCirc:
				return EaseInCirc(t);
			case EaseType.EaseOutCirc:
				return 1.0f - EaseInCirc(1.0f - t);
			default:
				return t;
		}
	}

	private static float EaseInCirc(float t)
	{
		return 1.0f - Mathf.Sqrt(1.0f - t * t);
	}
}
