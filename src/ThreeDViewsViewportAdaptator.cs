/*
 * Narrows every listed camera's viewport to the area right of a side tab whose width is set in
 * screen-height units, so the tab keeps its proportions at any aspect ratio.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Ratio/ThreeDViewsViewportAdaptator")]
public class ThreeDViewsViewportAdaptator : MonoBehaviour
{
	public List<Camera> threeDViewCameras;
	
	/// <summary>
	/// This viewport width has non-1 ratio values. We use it for calculation.
	/// </summary>
	public float projectTabsViewportWidthForRatio1_1 = 100.0f;
	
	void LateUpdate()
	{
		if(CheckForScreenChange())
		{
			UpdateViewports();
		}
	}
	
	bool CheckForScreenChange()
	{
		// Always true, so viewports are recomputed every frame.
		return true;
	}
	
	void UpdateViewports()
	{
		// With a value of 0.1 at 1920x1080, 0.1 * 1080 / 1920 = 0.05625, so the cameras cover x
		// from 0.05625 to 1.
		float projectTabViewPortWidth = projectTabsViewportWidthForRatio1_1 * Screen.height / Screen.width;
		Rect rect = new Rect(projectTabViewPortWidth, 0, 1-projectTabViewPortWidth, 1);
		
		foreach(Camera camera in threeDViewCameras) 
		{
			camera.rect = rect;
		}
	}
}
