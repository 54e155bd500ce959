using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItemList_ScrollingView")]
public class ProjectItemList_ScrollingView : MonoBehaviour
{
	public Slider slider;
	public Transform scrolledContentPivot;
	
	public ProjectItemList projectItemList;
	
	public float viewHeight = 4;
	
	void LateUpdate()
	{
		UpdateContent();
		UpdateSlider();
	}
	
	void UpdateSlider()
	{
		float contentHeight = GetContentHeight();
		
		// Hide the slider if there is not enough content
		if(contentHeight <= viewHeight)
		{
			slider.gameObject.SetActive(false);
		}
		else
		{
			// Slider needed
			slider.gameObject.SetActive(true);
			
			// Ratio for thumb size
			slider.ThumbLength = (slider.sliderLength * viewHeight) / contentHeight;
			
			// Position
			float contentDistanceToTop = scrolledContentPivot.localPosition.y;
			float contentFuturPlacableDistance = contentHeight - viewHeight;
			float percent = contentDistanceToTop / contentFuturPlacableDistance;
			percent = Mathf.Clamp(percent, 0, 1);
			slider.SliderPercent = percent;
		}
	}
	
	void UpdateContent()
	{
		float offsetFromTop;
		
		// Ajust offset upon slider position
		if(slider.gameObject.activeSelf)
		{
			float contentFuturPlacableDistance = GetContentHeight() - viewHeight;
			offsetFromTop = slider.SliderPercent * contentFuturPlacableDistance;
		}
		else
		{
			// Slider is not here. Place content to the top
			offsetFromTop = 0;
		}

		// Set content position		
		scrolledContentPivot.localPosition = Vector3.up * offsetFromTop;
	}

	float GetContentHeight()
	{
		return projectItemList.ListContentHeight;
	}
}
