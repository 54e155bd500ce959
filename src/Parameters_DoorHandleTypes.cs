/*
 * The handle types of each door type, read from the DoorHandleTypes section, in order:
 *   <DoorHandleType doorType="SingleDoor" name="DoorHandleType_Lever"/>
 * A door's handle type index counts among the handle types of its door type.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_DoorHandleTypes")]
public class Parameters_DoorHandleTypes : XmlParametersContainer
{
	// One handle type of a door type
	[System.Serializable]
	public class DoorHandleType
	{
		public EDoorType doorType;
		// Localisation id of its name
		public string name;
	}
	
	public List<DoorHandleType> doorHandleTypes = new List<DoorHandleType>();
	
	static Parameters_DoorHandleTypes ms_oInstance;
	
	public static Parameters_DoorHandleTypes Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	// The localised names of the door type's handle types, in index order
	public List<RadioButtonName> GetDoorHandleTypeRadioButtonNames(EDoorType a_eDoorType)
	{
		List<RadioButtonName> oNames = new List<RadioButtonName>();
		foreach (DoorHandleType rHandleType in doorHandleTypes)
		{
			if (rHandleType.doorType == a_eDoorType)
			{
				oNames.Add(new RadioButtonName(rHandleType.name, true));
			}
		}
		return oNames;
	}
	
	/*
	 * XmlParametersContainer
	 */
	
	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		doorHandleTypes.Clear();
	}
	
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (a_rParameterXmlNode.Name == "DoorHandleType")
		{
			DoorHandleType oHandleType = new DoorHandleType();
			oHandleType.doorType = (EDoorType)System.Enum.Parse(typeof(EDoorType), a_rParameterXmlNode.Attributes["doorType"].Value);
			oHandleType.name = a_rParameterXmlNode.Attributes["name"].Value;
			doorHandleTypes.Add(oHandleType);
			return true;
		}
		return false;
	}
	
	void Awake()
	{
		if (ms_oInstance == null)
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
