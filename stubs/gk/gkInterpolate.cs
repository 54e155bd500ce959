// Stand-in for the toolkit's easing functions.
using UnityEngine;

public static class gkInterpolate
{
	public enum EaseType
	{
		Linear,
		EaseInQuad, EaseOutQuad, EaseInOutQuad,
		EaseInCubic, EaseOutCubic, EaseInOutCubic,
		EaseInQuart, EaseOutQuart, EaseInOutQuart,
		EaseInQuint, EaseOutQuint, EaseInOutQuint,
		EaseInSine, EaseOutSine, EaseInOutSine,
		EaseInExpo, EaseOutExpo, EaseInOutExpo,
		EaseInCirc, EaseOutCirc, EaseInOutCirc
	}

	// Value at a_fElapsedTime of a move from a_fStart by a_fDistance over a_fDuration
	public delegate float Function(float a_fStart, float a_fDistance, float a_fElapsedTime, float a_fDuration);

	public static Function Ease(EaseType a_eEaseType)
	{
		return (fStart, fDistance, fElapsedTime, fDuration) =>
			fStart + fDistance * Shape(a_eEaseType, fDuration > 0.0f ? Mathf.Clamp01(fElapsedTime / fDuration) : 1.0f);
	}

	// Out and in-out forms are built from the family's in form
	private static float Shape(EaseType a_eEaseType, float t)
	{
		if (a_eEaseType == EaseType.Linear)
		{
			return t;
		}
		int iFamily = ((int)a_eEaseType - 1) / 3;
		switch (((int)a_eEaseType - 1) % 3)
		{
			case 0:
				return EaseIn(iFamily, t);
			case 1:
				return 1.0f - EaseIn(iFamily, 1.0f - t);
			default:
				return t < 0.5f ? EaseIn(iFamily, 2.0f * t) * 0.5f : 1.0f - EaseIn(iFamily, 2.0f - 2.0f * t) * 0.5f;
		}
	}

	// Quad, cubic, quart, quint, sine, expo, circ
	private static float EaseIn(int a_iFamily, float t)
	{
		switch (a_iFamily)
		{
			case 4:
				return 1.0f - Mathf.Cos(t * Mathf.PI * 0.5f);
			case 5:
				return t <= 0.0f ? 0.0f : Mathf.Pow(2.0f, 10.0f * t - 10.0f);
			case 6:
				return 1.0f - Mathf.Sqrt(1.0f - t * t);
			default:
				return Mathf.Pow(t, a_iFamily + 2);
		}
	}
}
