/*
 * Serializable base holding the name shared by project list entries.
 */
using System;
using System.Xml.Serialization;
using UnityEngine;

[System.Serializable]
public class ProjectObject
{
	public string name;
}
