/*
 * The settings of a window row accessory: a row of windows of the same width, side by side, or
 * apart by the window spacing when the spacing is enabled and possible. The row's width follows its
 * windows: count x window width + (count - 1) x spacing, within the row's width dimension.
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
	
	// Kept between its min and max; the row takes the width of its windows
	public int WindowCount
	{
		get { return windowCount; }
		set
		{
			windowCount = Mathf.Clamp(value, GetMinWindowCount(), GetMaxWindowCount());
			UpdateRowWidth();
		}
	}
	
	public bool EnableWindowSpacing
	{
		get { return enableWindowSpacing; }
		set
		{
			enableWindowSpacing = value;
			UpdateRowWidth();
		}
	}
	
	// Kept between zero and its max
	public float WindowSpacing
	{
		get { return windowSpacing; }
		set
		{
			windowSpacing = Mathf.Clamp(value, 0.0f, GetMaxWindowSpacing());
			UpdateRowWidth();
		}
	}
	
	// A spacing needs two windows and room left for it in the widest row
	public bool IsWindowSpacingPossible()
	{
		return windowCount > 1 && MaxRowWidth > windowCount * WindowWidth;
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
	
	// The most windows, with the current spacing, that the widest row holds
	public int GetMaxWindowCount()
	{
		float fSpacing = enableWindowSpacing ? windowSpacing : 0.0f;
		int iFittingCount = Mathf.FloorToInt((MaxRowWidth + fSpacing) / (WindowWidth + fSpacing) + 0.0001f);
		int iMaxCount = Mathf.RoundToInt(Parameters_WindowRow.Instance.WindowCountDimension.ComputeMaxValue());
		return Mathf.Max(GetMinWindowCount(), Mathf.Min(iFittingCount, iMaxCount));
	}
	
	// The widest spacing that the widest row holds with the current count, zero for one window
	public float GetMaxWindowSpacing()
	{
		if (windowCount < 2)
			return 0.0f;
		
		float fFittingSpacing = (MaxRowWidth - windowCount * WindowWidth) / (windowCount - 1);
		float fMaxSpacing = Parameters_WindowRow.Instance.WindowRowSpacingDimension.ComputeMaxValue();
		return Mathf.Max(0.0f, Mathf.Min(fFittingSpacing, fMaxSpacing));
	}
	
	float WindowWidth
	{
		get { return Parameters_WindowRow.Instance.WindowWidth; }
	}
	
	float MaxRowWidth
	{
		get { return accessory.accessoryParameters.AccessoryParameters.width.ComputeMaxValue(); }
	}
	
	void UpdateRowWidth()
	{
		float fSpacing = IsWindowSpacingAllowed() ? windowSpacing : 0.0f;
		accessory.size.Width = windowCount * WindowWidth + (windowCount - 1) * fSpacing;
	}
}
