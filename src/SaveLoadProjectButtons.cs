/*
 * Removes its GameObject as soon as it wakes.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/SaveLoadProjectButtons")]
public class SaveLoadProjectButtons : MonoBehaviour
{
	void Awake()
	{
		Destroy(gameObject);
	}
}
