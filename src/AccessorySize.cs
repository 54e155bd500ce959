/*
 * Stores an accessory's width and height and reports changes through three callbacks: width,
 * height, and a combined size callback that fires after the dimension-specific ones. The Width and
 * Height setters notify immediately. SetSize can update both dimensions silently, which
 * restoration uses before calling ForceNotifySizeChange once the accessory is placed. Valid sizes
 * pass through the width and height constraints of the accessory parameters.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessorySize")]
public class AccessorySize : MonoBehaviour
{
	public Action onWidthChange = null;
	public Action onHeightChange = null;
	public Action onSizeChange = null;

	public Accessory accessory = null;
	
	[SerializeField]
	private float width = 1.0f;
	[SerializeField]
	private float height = 1.0f;
	
	
	
	//
	// Getter/Setter
	//
	
	public Vector2 Size
	{
		get { return new Vector2(Width, Height); }
		set { SetSize(value.x, value.y); }
	}
	
	/// <summary>
	/// Half the size. E.g. 2 x 3 gives (1, 1.5), the offset the placement referential applies
	/// between referential and surface coordinates.
	/// </summary>
	public Vector2 Extent
	{
		get { return new Vector2(Width, Height) * 0.5f; }
	}
	
	public float Width
	{
		get { return width; }
		set
		{
			// Assigning the current value raises nothing.
			if (width != value)
			{
				width = value;
				OnWidthChange();
				OnSizeChange();
			}
		}
	}
	
	public float Height
	{
		get { return height; }
		set
		{
			if (height != value)
			{
				height = value;
				OnHeightChange();
				OnSizeChange();
			}
		}
	}
	
	public void SetSize(Vector2 a_f2Size, bool a_bNotify = true)
	{
		SetSize(a_f2Size.x, a_f2Size.y, a_bNotify);
	}
	
	/// <summary>
	/// Each dimension is constrained against the given surface before it is stored.
	/// </summary>
	public void SetValidSize(Vector2 a_f2Size, BuildingSurface surface, bool a_bNotify = true)
	{
		var accessoryParameters = accessory.accessoryParameters.AccessoryParameters;
		
		a_f2Size.x = accessoryParameters.width.Constrain(a_f2Size.x, surface);
		a_f2Size.y = accessoryParameters.height.Constrain(a_f2Size.y, surface);

		SetSize(a_f2Size.x, a_f2Size.y, a_bNotify);
	}
	
	/// <summary>
	/// Both fields are written before any callback runs, so listeners see both new dimensions. With
	/// a_bNotify false the values change and nothing is raised.
	/// </summary>
	public void SetSize(float a_fWidth, float a_fHeight, bool a_bNotify = true)
	{
		var hasWidthChange = false;
		var hasHeightChange = false;
		
		if (width != a_fWidth)
		{
			width = a_fWidth;
			hasWidthChange = true;
		}
		if (height != a_fHeight)
		{
			height = a_fHeight;
			hasHeightChange = true;
		}
		
		if (a_bNotify)
		{
			if (hasWidthChange)
				OnWidthChange();
			if (hasHeightChange)
				OnHeightChange();
			if (hasWidthChange || hasHeightChange)
				OnSizeChange();
		}
	}
	
	/// <summary>
	/// Raises all three callbacks even if nothing changed, for listeners that missed a silent
	/// SetSize.
	/// </summary>
	public void ForceNotifySizeChange()
	{
		OnWidthChange();
		OnHeightChange();
		OnSizeChange();
	}
	
	/// <summary>
	/// Falls back to 1 x 1 without icon parameters. Going through the setters, a change to both
	/// dimensions fires onSizeChange twice.
	/// </summary>
	public void SetIconSize()
	{
		var iconSize = Vector2.one;
		
		var iconParameter = accessory.accessoryIconParameters;
		if (iconParameter != null)
			iconSize = iconParameter.iconSize;
		
		Width = iconSize.x;
		Height = iconSize.y;
	}
	
	/// <summary>
	/// Starts from 1 x 1, constrained with no surface.
	/// </summary>
	public void SetInitialAccessoryValidSize()
	{
		var accessoryParameters = accessory.accessoryParameters.AccessoryParameters;
		Width = accessoryParameters.width.Constrain(1.0f, null);
		Height = accessoryParameters.height.Constrain(1.0f, null);
	}
	
	private void OnWidthChange()
	{
		if (onWidthChange != null)
			onWidthChange();
	}
	
	private void OnHeightChange()
	{
		if (onHeightChange != null)
			onHeightChange();
	}

	private void OnSizeChange()
	{
		if (onSizeChange != null)
			onSizeChange();
	}
}
