// Stand-in for the toolkit's 2D axis helpers. The axis enum (E2DSpaceAxis) is the program's own,
// so the axis comes as System.Enum and is read by its name (X, Y).
using UnityEngine;

public static class gk2DSpaceUtility
{
	public static Vector2 GetAxis(System.Enum a_eAxis)
	{
		return a_eAxis.ToString() == "X" ? Vector2.right : Vector2.up;
	}

	// The vector's part along the axis
	public static Vector2 GetAxis(Vector2 a_f2Vector, System.Enum a_eAxis)
	{
		return Vector2.Scale(a_f2Vector, GetAxis(a_eAxis));
	}

	// The vector's part along the other axis
	public static Vector2 GetComplementaryAxis(Vector2 a_f2Vector, System.Enum a_eAxis)
	{
		return a_f2Vector - GetAxis(a_f2Vector, a_eAxis);
	}
}
