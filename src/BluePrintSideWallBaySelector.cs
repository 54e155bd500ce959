using UnityEngine;

// The side wall bay selected on the blueprint
[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/BluePrintSideWallBaySelector")]
public class BluePrintSideWallBaySelector : MonoBehaviour
{
	public static System.Action<int> onBluePrintSideBaySelect;

	int m_iSelectedSideWallBayIndex = 0;

	static BluePrintSideWallBaySelector ms_oInstance;

	public static BluePrintSideWallBaySelector Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	// The last bay while the bay count is below the selected one
	public int SelectedSideWallBayIndex
	{
		get
		{
			return Mathf.Min(m_iSelectedSideWallBayIndex, BuildingShapeAndDimensions.Instance.SideWallBayCount - 1);
		}
		set
		{
			m_iSelectedSideWallBayIndex = value;

			if(onBluePrintSideBaySelect != null)
			{
				onBluePrintSideBaySelect(m_iSelectedSideWallBayIndex);
			}
		}
	}

	void Awake()
	{
		if(ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
	}
}
