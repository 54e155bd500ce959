/*
 * The panel thicknesses (mm, 0 for a panel that is not insulated) offered for each panel genre and
 * type, read from the PanelThickness section:
 *   <Panel genre="Wall" type="POLAR" thicknesses="40|60|80"/>
 * A building's thickness index counts in the list of its panel's genre and type.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_PanelThickness")]
public class Parameters_PanelThickness : XmlParametersContainer
{
	// The thicknesses of one panel genre and type
	[System.Serializable]
	public class PanelThicknesses
	{
		public EPanelGenre panelGenre;
		public EPanelType panelType;
		public List<int> thicknesses = new List<int>();
	}
	
	public List<PanelThicknesses> panelThicknesses = new List<PanelThicknesses>();
	
	static Parameters_PanelThickness ms_oInstance;
	
	public static Parameters_PanelThickness Instance
	{
		get
		{
			return ms_oInstance;
		}
	}
	
	// The thicknesses of that panel genre and type, none if the XML has none
	public int[] GetPanelThicknessValues(EPanelGenre a_ePanelGenre, EPanelType a_ePanelType)
	{
		foreach (PanelThicknesses rThicknesses in panelThicknesses)
		{
			if (rThicknesses.panelGenre == a_ePanelGenre && rThicknesses.panelType == a_ePanelType)
			{
				return rThicknesses.thicknesses.ToArray();
			}
		}
		return new int[0];
	}
	
	/*
	 * XmlParametersContainer
	 */
	
	public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
	{
		panelThicknesses.Clear();
	}
	
	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (a_rParameterXmlNode.Name == "Panel")
		{
			XmlAttributeCollection rAttributes = a_rParameterXmlNode.Attributes;
			PanelThicknesses oThicknesses = new PanelThicknesses();
			oThicknesses.panelGenre = (EPanelGenre)System.Enum.Parse(typeof(EPanelGenre), rAttributes["genre"].Value);
			oThicknesses.panelType = (EPanelType)System.Enum.Parse(typeof(EPanelType), rAttributes["type"].Value);
			foreach (string oThickness in rAttributes["thicknesses"].Value.Split('|'))
			{
				oThicknesses.thicknesses.Add(int.Parse(oThickness.Trim()));
			}
			panelThicknesses.Add(oThicknesses);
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
