/*
 * Picks one of two objects by roof slope when the component wakes. At or above slopeTreshold the
 * first is active and the second hidden, and below it the reverse. With 33, a slope of 33 shows
 * the first and 32 the second.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/ActiveMeshAccordinglyToSlope")]
public class ActivateAccordinglyToSlope : MonoBehaviour 
{
	public GameObject activeWhenEqualOrSuperior = null;
	public GameObject activeWhenInferior = null;
	
	public int slopeTreshold = 33;
	
	
	private void Awake()
	{
		UpdateActivation();
	}
	
	private void UpdateActivation()
	{
		if (BuildingShapeAndDimensions.Instance.RoofSlope >= slopeTreshold)
		{
			activeWhenEqualOrSuperior.SetActive(true);
			activeWhenInferior.SetActive(false);
		}
		else
		{
			activeWhenEqualOrSuperior.SetActive(false);
			activeWhenInferior.SetActive(true);
		}
	}
}
