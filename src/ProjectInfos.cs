/*
 * Singleton holding the open project's name. Create and rename set it, and the name field and
 * delete prompt read it. A later instance destroys its GameObject.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Project/ProjectInfos")]
public class ProjectInfos : MonoBehaviour
{
	string m_oProjectName = string.Empty;
	
	static ProjectInfos ms_oInstance;
	
	public string ProjectName
	{
		get
		{
			return m_oProjectName;
		}
		set
		{
			m_oProjectName = value;
		}
	}
	
	public static ProjectInfos Instance
	{
		get
		{
			return ms_oInstance;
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
