/*
 * Builds a vertical list of items cloned from a hidden model, placing each one offsetBetweenItems
 * below the previous one, and keeps one selected item. Selecting deselects the old item, raises
 * onSelectItem, then selects the new item and records its index. ClearItems keeps that index, so a
 * rebuilt list can reselect the same position as items are added or through RefreshSelection.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItemList")]
public class ProjectItemList : MonoBehaviour
{
	public System.Action<ProjectItem> onSelectItem;
	
	public ProjectItem projectItemModel;
	ProjectItem m_rProjectItem;
	
	public float offsetBetweenItems = 0.5f;
	
	List<ProjectItem> m_oProjectItems = new List<ProjectItem>();
	
	int m_iSelectedItemIndex = -1;
	
	public List<ProjectItem> ProjectItems
	{
		get
		{
			return m_oProjectItems;
		}
	}
	
	public float ListContentHeight
	{
		get
		{
			// Example: 9 items at the default 0.5 give 4.5.
			return m_oProjectItems.Count * offsetBetweenItems;
		}
	}
	
	void Awake()
	{
		// Clones of an inactive model start inactive, so they wake only after AddItem has
		// initialised them.
		projectItemModel.gameObject.SetActive(false);
	}
	
	public void Select(int a_iIndex)
	{
		if(m_oProjectItems.Count <= 0)
		{
			Select(null);
		}
		else
		{
			// Out-of-range indices snap to the ends: -1 selects the first item, and 12 in a list
			// of 5 selects the last.
			int index = Mathf.Clamp(a_iIndex, 0, m_oProjectItems.Count - 1);
			Select(m_oProjectItems[index]);
		}
	}
	
	public void Select(ProjectItem a_rProjectItem)
	{
		if(m_rProjectItem != a_rProjectItem)
		{
			if(m_rProjectItem != null)
			{
				m_rProjectItem.OnSelect(false);
			}
						
			m_rProjectItem = a_rProjectItem;
			
			// Raised before the new item's own OnSelect, so onSelectItem listeners run before the
			// item's listeners.
			if(onSelectItem != null)
			{
				onSelectItem(m_rProjectItem);
			}
			
			if(m_rProjectItem != null)
			{
				m_rProjectItem.OnSelect(true);
				m_iSelectedItemIndex = a_rProjectItem.ItemIndex;
			}
			else
			{
				m_iSelectedItemIndex = -1;
			}
		}
	}
	
		
	public void AddItem(ProjectItem a_rProjectItem, ProjectObject a_rProjectObject = null, bool a_bRefreshSelection = true)
	{
		PlaceNextItem(a_rProjectItem);
		m_oProjectItems.Add(a_rProjectItem);
		// Taken after the add, so it equals the item's position: the third item gets 2.
		int indexOfTheAddedItem = m_oProjectItems.Count - 1;
		a_rProjectItem.Initialize(this, a_rProjectObject, indexOfTheAddedItem);
		a_rProjectItem.gameObject.SetActive(true);
		// During a rebuild, the item landing on the remembered index is reselected as it is added.
		if(a_bRefreshSelection && indexOfTheAddedItem == m_iSelectedItemIndex)
		{
			Select(a_rProjectItem);
		}
	}
	
	public ProjectItem AddItem(ProjectObject a_rProjectObject, bool a_bRefreshSelection = true)
	{
		ProjectItem item = CreateItem();
		AddItem(item, a_rProjectObject, a_bRefreshSelection);
		return item;
	}
	
	public void ClearItems()
	{
		foreach(ProjectItem projectItem in m_oProjectItems)
		{
			Destroy(projectItem.gameObject);
		}
		m_oProjectItems.Clear();
	}
	
	public void RefreshSelection()
	{
		Select(m_iSelectedItemIndex);
	}
	
	ProjectItem CreateItem()
	{
		return GameObject.Instantiate(projectItemModel);
	}
	
	void PlaceNextItem(ProjectItem a_rProjectItem)
	{
		Transform transform = a_rProjectItem.transform;
		transform.parent = this.transform;
		// Uses the count before the add: with the default 0.5 offset, the third item goes to y =
		// -1.0.
		transform.localPosition = new Vector3(0,-(m_oProjectItems.Count * offsetBetweenItems),0);
	}
}
