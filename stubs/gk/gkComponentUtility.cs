// Stand-in for the toolkit's component helpers.
using UnityEngine;

public static class gkComponentUtility
{
	// A new child object of the parent, named after T, at its origin, holding a new T
	public static T Build<T>(GameObject a_rParent) where T : Component
	{
		GameObject oObject = new GameObject(typeof(T).Name);
		Transform rTransform = oObject.transform;
		rTransform.parent = a_rParent.transform;
		rTransform.localPosition = Vector3.zero;
		rTransform.localRotation = Quaternion.identity;
		rTransform.localScale = Vector3.one;
		return oObject.AddComponent<T>();
	}
}
