// Stand-in for the toolkit's 3D axis helpers. The axis enum (E3DSpaceAxis) is the program's own,
// so the axis comes as System.Enum and is read by its name (X, Y, Z).
using UnityEngine;

public static class gk3DSpaceUtility
{
	public static float GetAxisValue(Vector3 a_f3Vector, System.Enum a_eAxis)
	{
		switch (a_eAxis.ToString())
		{
			case "X":
				return a_f3Vector.x;
			case "Y":
				return a_f3Vector.y;
			default:
				return a_f3Vector.z;
		}
	}
}
