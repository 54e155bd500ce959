/*
 * Builds the building settings panel at Start. It clones buildingSettingsItemModel once for each
 * EBuildingSettingsItemType value below Count, stacks the clones downward under this transform,
 * and then destroys the model. GetPanelGenre maps an item type to the panel genre used by the
 * thickness and type lists: Roof maps to Roof and every other type maps to Wall.
 */
using UnityEngine;
using gk;


[AddComponentMenu ("PrivozaSmallBuildings/UI/Control/SurfaceInspector/BuildingSettings/BuildingSettings")]
public class BuildingSettings : MonoBehaviour
{
	public BuildingSettingsItem buildingSettingsItemModel;

	public float spaceBetweenItem = 0.4f; // in meter

	public float gutterItemOffset = 0.1f;  // in meter
	
	public float wallItemOffset = 0.015f;  // in meter

    //Defines the panel genre for a building settings item given the item type
	public static EPanelGenre GetPanelGenre(EBuildingSettingsItemType a_eBuildingSettingsItemType)
    {
		switch(a_eBuildingSettingsItemType)
		{
		case EBuildingSettingsItemType.Roof:
            return EPanelGenre.Roof;
		default:
            return EPanelGenre.Wall;
        }
	}

    void Start()
    {
		Initialize();
	}

	
	void Initialize()
	{
		int controlsCount = (int)EBuildingSettingsItemType.Count;

		for (int i=0; i<controlsCount; ++i)
		{
			CreateItem(i, (EBuildingSettingsItemType) i);
		}
		
		// The model is destroyed only after every clone has been made from it.
		Destroy(buildingSettingsItemModel.gameObject);
	}
	
	
	void CreateItem(int a_iItemIndex, EBuildingSettingsItemType a_eBuildingSettingsItemType)
	{
		BuildingSettingsItem item = Instantiate(buildingSettingsItemModel);
		
		Vector2 position = GetItemPosition(a_iItemIndex);

		if (a_eBuildingSettingsItemType == EBuildingSettingsItemType.Gutter)
		{
			position.y -= gutterItemOffset;
		}
		else if (a_eBuildingSettingsItemType == EBuildingSettingsItemType.Wall)
		{
			position.y -= wallItemOffset;
		}
		
		Transform itemTransform = item.transform;
		itemTransform.parent = transform;
		itemTransform.localPosition = position;
		itemTransform.localRotation = Quaternion.identity;
		itemTransform.localScale = Vector3.one;
		
		item.Initialize(a_eBuildingSettingsItemType);
	}
	
	
	Vector2 GetItemPosition (int a_iItemIndex)
	{
		Vector2 position;
		
		position.x = 0;
		// Items go downward. With spaceBetweenItem at 0.4, index 2 sits at y -0.8, and a Gutter
		// item there would move to -0.9 with the 0.1 gutter offset.
		position.y = -a_iItemIndex * spaceBetweenItem;
		
		return position;
	}
}
