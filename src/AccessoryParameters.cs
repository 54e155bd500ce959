/*
 * The parameters of one kind of accessory, read from an <Accessory> element of the parameters XML:
 * its id, the rules of its width and height, and the surface types and panel types it can be used
 * on (all when not given), e.g.
 *   <Accessory id="SingleDoor" surfaceTypes="EndWall|SideWall">
 *     <Width type="Fixed" value="1"/>
 *     <Height type="List" values="2|2.2"/>
 *   </Accessory>
 */
using System.Collections.Generic;
using System.Xml;

[System.Serializable]
public class AccessoryParameters
{
	public string id;
	
	public AccessoryDimension width = new AccessoryDimension();
	public AccessoryDimension height = new AccessoryDimension();
	
	public List<ESurfaceType> surfaceTypes = new List<ESurfaceType>();
	public List<EPanelType> panelTypes = new List<EPanelType>();
	
	// Whether the accessory can stand on that surface: its type, and the panel type of the
	// surface's genre (roof or wall), are among the accessory's
	public bool CanBeUsed(BuildingSurface a_rSurface)
	{
		if (surfaceTypes.Contains(a_rSurface.surfaceType) == false)
			return false;
		
		EPanelGenre ePanelGenre = (a_rSurface.surfaceType == ESurfaceType.Roof) ? EPanelGenre.Roof : EPanelGenre.Wall;
		return panelTypes.Contains(BuildingShapeAndDimensions.Instance.GetPanelType(ePanelGenre));
	}
	
	public static AccessoryParameters CreateFromXml(XmlNode a_rAccessoryXmlNode)
	{
		AccessoryParameters oParameters = new AccessoryParameters();
		XmlAttributeCollection rAttributes = a_rAccessoryXmlNode.Attributes;
		oParameters.id = rAttributes["id"].Value;
		
		ReadEnumList(rAttributes["surfaceTypes"], oParameters.surfaceTypes, (int)ESurfaceType.Count);
		ReadEnumList(rAttributes["panelTypes"], oParameters.panelTypes, (int)EPanelType.Count);
		
		foreach (XmlNode rChildNode in a_rAccessoryXmlNode.ChildNodes)
		{
			if (rChildNode.Name == "Width")
			{
				oParameters.width = AccessoryDimension.CreateFromXml(rChildNode);
			}
			else if (rChildNode.Name == "Height")
			{
				oParameters.height = AccessoryDimension.CreateFromXml(rChildNode);
			}
		}
		
		return oParameters;
	}
	
	// "A|B" gives A and B; no attribute gives every value below the count
	static void ReadEnumList<T>(XmlAttribute a_rAttribute, List<T> a_rList, int a_iCount) where T : struct
	{
		if (a_rAttribute == null)
		{
			for (int i = 0; i < a_iCount; ++i)
			{
				a_rList.Add((T)System.Enum.ToObject(typeof(T), i));
			}
			return;
		}
		
		foreach (string oName in a_rAttribute.Value.Split('|'))
		{
			a_rList.Add((T)System.Enum.Parse(typeof(T), oName.Trim()));
		}
	}
}
