/*
 * Reads the XML in parametersFile once, in Awake, and gives each listed container the root's child
 * section that matches its class name. Each container gets BeforeParametersLoad, then
 * LoadParameter for each element, then AfterParametersLoad; a missing section or a rejected
 * parameter only logs a warning.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/XmlParametersLoader")]
public class XmlParametersLoader : MonoBehaviour
{
	const string c_oContainerClassPrefix = "Parameters_";
	
	public TextAsset parametersFile;
	
	public List<XmlParametersContainer> containers;
	
	void Awake()
	{
		XmlDocument oDocument = new XmlDocument();
		oDocument.LoadXml(parametersFile.text);
		
		foreach(XmlParametersContainer rContainer in containers)
		{
			// The section is named after the container's class, without its prefix
			string oSectionName = rContainer.GetType().Name.Replace(c_oContainerClassPrefix, string.Empty);
			// The root's first child element with that name: Parameters_Player looks for <Player>.
			XmlNode rSection = oDocument.DocumentElement[oSectionName];
			if(rSection == null)
			{
				Debug.LogWarning("No parameters section named " + oSectionName);
				continue;
			}
			
			rContainer.BeforeParametersLoad(rSection);
			foreach(XmlNode rParameter in rSection.ChildNodes)
			{
				// Comments and text nodes are skipped and never reach LoadParameter.
				if(rParameter.NodeType == XmlNodeType.Element && rContainer.LoadParameter(rParameter) == false)
				{
					Debug.LogWarning("Unknown parameter " + rParameter.Name + " in section " + oSectionName);
				}
			}
			rContainer.AfterParametersLoad(rSection);
		}
	}
}
