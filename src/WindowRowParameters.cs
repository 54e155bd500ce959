/*
 * The settings of a window row accessory: a row of windows of the same width, side by side, or
 * apart by the window spacing when the spacing is enabled and possible. The row's width is its own
 * (saved, restored, set by the handles and the width control); the count and the spacing are kept
 * to what that width holds, and follow it when it changes, so the row is never narrower than its
 * windows.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/WindowRowParameters")]
public class WindowRowParameters : MonoBehaviour
{
	public Accessory accessory = null;
	
	[SerializeField]
	private int windowCount = 1;
	[SerializeField]
	private bool enableWindowSpacing = false;
	// Spacing between two windows (m)
	[SerializeField]
	private float windowSpacing = 0.0f;
	
	// Kept between its min and max, then the spacing within its max
	public int WindowCount
	{
		get { return windowCount; }
		set
		{
			windowCount = Mathf.Clamp(value, GetMinWindowCount(), GetMaxWindowCount());
			windowSpacing = Mathf.Min(windowSpacing, GetMaxWindowSpacing());
		}
	}
	
	public bool EnableWindowSpacing
	{
		get { return enableWindowSpacing; }
		set { enableWindowSpacing = value; }
	}
	
	// Kept between zero and its max
	public float WindowSpacing
	{
		get { return windowSpacing; }
		set { windowSpacing = Mathf.Clamp(value, 0.0f, GetMaxWindowSpacing()); }
	}
	
	// A spacing needs two windows and room left for it in the row
	public bool IsWindowSpacingPossible()
	{
		return windowCount > 1 && RowWidth > windowCount * WindowWidth;
	}
	
	// The spacing applies when it is enabled and possible
	public bool IsWindowSpacingAllowed()
	{
		return enableWindowSpacing && IsWindowSpacingPossible();
	}
	
	public int GetMinWindowCount()
	{
		return Mathf.RoundToInt(Parameters_WindowRow.Instance.WindowCountDimension.ComputeMinValue());
	}
	
	// The most windows, with the current spacing, that the row holds
	public int GetMaxWindowCount()
	{
		float fSpacing = IsWindowSpacingAllowed() ? windowSpacing : 0.0f;
		int iFittingCount = Mathf.FloorToInt((RowWidth + fSpacing) / (WindowWidth + fSpacing) + 0.0001f);
		int iMaxCount = Mathf.RoundToInt(Parameters_WindowRow.Instance.WindowCountDimension.ComputeMaxValue());
		return Mathf.Max(GetMinWindowCount(), Mathf.Min(iFittingCount, iMaxCount));
	}
	
	// The widest spacing that the row holds with the current count, zero for one window
	public float GetMaxWindowSpacing()
	{
		if (windowCount < 2)
			return 0.0f;
		
		float fFittingSpacing = (RowWidth - windowCount * WindowWidth) / (windowCount - 1);
		float fMaxSpacing = Parameters_WindowRow.Instance.WindowRowSpacingDimension.ComputeMaxValue();
		return Mathf.Max(0.0f, Mathf.Min(fFittingSpacing, fMaxSpacing));
	}
	
	float WindowWidth
	{
		get { return Parameters_WindowRow.Instance.WindowWidth; }
	}
	
	float RowWidth
	{
		get { return accessory.size.Width; }
	}
	
	void Awake()
	{
		accessory.size.onWidthChange += OnWidthChange;
	}
	
	// A narrower row drops the windows it no longer holds, then narrows their spacing to the room left
	void OnWidthChange()
	{
		int iFittingCount = Mathf.FloorToInt(RowWidth / WindowWidth + 0.0001f);
		windowCount = Mathf.Max(GetMinWindowCount(), Mathf.Min(windowCount, iFittingCount));
		WindowSpacing = windowSpacing;
	}
}
