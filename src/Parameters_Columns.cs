/*
 * Keeps the column half width, read from a ColumnHalfWidth element of the parameters XML, for the
 * single instance kept by Awake.
 */
using System.Globalization;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_Columns")]
public class Parameters_Columns : XmlParametersContainer
{
	// Half the width of a column (m)
	public float columnHalfWidth = 0.1f;

	static Parameters_Columns ms_oInstance;

	public static Parameters_Columns Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	public float ColumnHalfWidth
	{
		get
		{
			return columnHalfWidth;
		}
	}

	/*
	 * XmlParametersContainer
	 */

	public override bool LoadParameter(XmlNode a_rParameterXmlNode)
	{
		if (a_rParameterXmlNode.Name == "ColumnHalfWidth")
		{
			// Invariant culture makes "0.1" parse alike on every device locale; without the
			// element the field keeps its default or last loaded value.
			columnHalfWidth = float.Parse(a_rParameterXmlNode.InnerText, CultureInfo.InvariantCulture);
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
