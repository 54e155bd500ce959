using System.Xml;
using UnityEngine;

// Base of the parameters singletons: filled by the parameters loader from its section of the XML
[AddComponentMenu("PrivozaSmallBuildings/Parameters/XmlParametersContainer")]
public abstract class XmlParametersContainer : MonoBehaviour
{
	// Called with the container's section before its parameters
	public virtual void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
	}
	
	// Called for each element of the section; returns false if the element is not a parameter of this container
	public abstract bool LoadParameter(XmlNode a_rParameterXmlNode);
	
	// Called with the container's section after its parameters
	public virtual void AfterParametersLoad(XmlNode a_rContainerXmlNode)
	{
	}
}
