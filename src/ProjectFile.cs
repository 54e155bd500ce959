/*
 * Project list entry that pairs a display name, kept in the inherited name field, with a storage
 * file name and a list index. Comparison orders entries by name, so a list of them sorts
 * alphabetically.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class ProjectFile : ProjectObject, System.IComparable
{
	string m_oFileName;
	
	int m_iFileIndex;
	
	public string ProjectName
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}
	
	public string FileName
	{
		get
		{
			return m_oFileName;
		}
		set
		{
			m_oFileName = value;
		}
	}
	
	public int FileIndex
	{
		get
		{
			return m_iFileIndex;
		}
		set
		{
			m_iFileIndex = value;
		}
	}
	
	public int CompareTo(object a_rObject)
	{
		ProjectFile projectFile = a_rObject as ProjectFile;
		
		if(projectFile == null)
		{
			// Anything that is not a ProjectFile, including null, sorts before this entry.
			return 1;
		}	
		
		return name.CompareTo(projectFile.name);
	}
}
