/*
 * Scene singleton holding the accessory parameter list and an id lookup built from it. During an
 * XML load, BeforeParametersLoad clears the list, LoadParameter appends one entry per Accessory
 * element and reports other elements as not handled, and AfterParametersLoad rebuilds the lookup.
 * Awake also builds the lookup from the serialized list, so GetAccessoryParameters works before
 * any XML load.
 */
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Parameters/Parameters_Accessories")]
public class Parameters_Accessories : XmlParametersContainer
{
    public List<AccessoryParameters> accessoriesParameters;

    private static Parameters_Accessories ms_oInstance = null;

    private Dictionary<string, AccessoryParameters> m_oAccessoryParametersByID = new Dictionary<string, AccessoryParameters>();

    public static Parameters_Accessories Instance
    {
        get { return ms_oInstance; }
    }

    /*
     * XmlParametersContainer
     */

    public override void BeforeParametersLoad(XmlNode a_rContainerXmlNode)
    {
        accessoriesParameters.Clear();
    }

    public override void AfterParametersLoad(XmlNode a_rContainerXmlNode)
    {
        FillDictionary();
    }

    public override bool LoadParameter(XmlNode a_rParameterXmlNode)
    {
        if (a_rParameterXmlNode.Name == "Accessory")
        {
            AccessoryParameters oParameters = AccessoryParameters.CreateFromXml(a_rParameterXmlNode);
            accessoriesParameters.Add(oParameters);
        }
        else
        {
            return false;
        }
        return true;
    }

    /*
     * Public
     */

    public AccessoryParameters GetAccessoryParameters(string a_oAccessoryId)
    {
        AccessoryParameters oParameters;
        // An unknown id returns null; a null id makes TryGetValue throw.
        if (m_oAccessoryParametersByID.TryGetValue(a_oAccessoryId, out oParameters))
            return oParameters;
        return null;
    }

    /*
     * "private"
     */

    private void Awake()
    {
        if (ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            // A second instance destroys its own game object and returns before touching the
            // dictionary, so the first instance stays in place.
            Debug.LogWarning("A singleton can only be instantiated once!");
            Destroy(gameObject);
            return;
        }

        FillDictionary();
    }

    private void FillDictionary()
    {
        m_oAccessoryParametersByID.Clear();
        foreach(AccessoryParameters oParameters in accessoriesParameters)
        {
            // Dictionary.Add throws on a duplicate id, so every accessory id in the list must be
            // unique.
            m_oAccessoryParametersByID.Add(oParameters.id, oParameters);
        }
    }

}
