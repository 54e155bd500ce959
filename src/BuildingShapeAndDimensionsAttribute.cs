using UnityEngine;

/// <summary>
/// Base of the components that follow the building's shape and dimensions: each update, a change
/// made since the component last looked is passed on to it.
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/Building/BuildingShapeAndDimensionsAttribute")]
[ExecuteInEditMode]
public abstract class BuildingShapeAndDimensionsAttribute : MonoBehaviour
{
	// The change of the building that the component follows now (-1 for none yet)
	private int m_iFollowedChangeIndex = -1;

	protected BuildingShapeAndDimensions ShapeAndDimensions
	{
		get
		{
			return BuildingShapeAndDimensions.Instance;
		}
	}

	/// <summary>
	/// Passes the current shape and dimensions on at once.
	/// </summary>
	public void ForceShapeOrDimensionChangeNotification()
	{
		m_iFollowedChangeIndex = ShapeAndDimensions.ChangeIndex;
		OnShapeOrDimensionChange();
	}

	protected virtual void Awake()
	{
		OnInitialize();
	}

	protected virtual void Update()
	{
		if (ShapeAndDimensions != null && m_iFollowedChangeIndex != ShapeAndDimensions.ChangeIndex)
		{
			ForceShapeOrDimensionChangeNotification();
		}
		OnUpdate();
	}

	protected virtual void OnDestroy()
	{
		OnClear();
	}

	protected virtual void OnInitialize()
	{
	}

	protected virtual void OnClear()
	{
	}

	protected virtual void OnUpdate()
	{
	}

	protected virtual void OnShapeOrDimensionChange()
	{
	}
}
