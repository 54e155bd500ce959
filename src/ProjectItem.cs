/*
 * Row component in the project list that stores its data object, its owning list and its index,
 * and broadcasts selection changes through onSelect to sibling components.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectItem")]
public class ProjectItem : MonoBehaviour
{
	public System.Action<bool> onSelect;

	ProjectObject m_rProjectObject;
	
	ProjectItemList m_rProjectItemList;
	
	bool m_bIsSelected;
	
	/// <summary>
	/// -1 until Initialize assigns the item's position in the owning list.
	/// </summary>
	int m_iItemIndex = -1;
	
	public bool IsSelected
	{
		get
		{
			return m_bIsSelected;
		}
	}
	
	public int ItemIndex
	{
		get
		{
			return m_iItemIndex;
		}
	}
	
	public ProjectItemList ProjectItemList
	{
		get
		{
			return m_rProjectItemList;
		}
	}
	
	public ProjectObject ProjectObject
	{
		get
		{
			return m_rProjectObject;
		}
		set
		{
			m_rProjectObject = value;
		}
	}
	
	public string Name
	{
		get
		{
			return m_rProjectObject.name;
		}
	}
	
	public void OnSelect(bool a_bSelect)
	{
		// The flag is set before onSelect is raised, so listeners read the new IsSelected value.
		m_bIsSelected = a_bSelect;
		
		if(onSelect != null)
		{
			onSelect(a_bSelect);
		}
	}
	
	public void Initialize(ProjectItemList a_rProjectItemList, ProjectObject a_rProjectObject, int a_iItemIndex)
	{
		m_iItemIndex = a_iItemIndex;
		// A null object leaves any previously set object in place.
		if(a_rProjectObject != null)
		{
			m_rProjectObject = a_rProjectObject;
		}
		m_rProjectItemList = a_rProjectItemList;
	}
}
