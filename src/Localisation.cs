/*
 * Loads id-to-text pairs from an XML asset into a static table that GetString and TryGetString
 * read.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

[AddComponentMenu("PrivozaSmallBuildings/Localisation/Localisation")]
public class Localisation : MonoBehaviour
{
	// <Strings><String id="...">text</String>...</Strings>
	public TextAsset stringsFile;

	/// <summary>
	/// The table is static, so every component shares one table; each Awake clears and reloads it.
	/// </summary>
	static Dictionary<string, string> ms_oStrings = new Dictionary<string, string>();

	// The text of the id, or the id itself when unknown
	public static string GetString(string a_oStringID)
	{
		string oText;
		if(ms_oStrings.TryGetValue(a_oStringID, out oText))
		{
			return oText;
		}
		return a_oStringID;
	}

	public static bool TryGetString(string a_oStringID, out string a_oText)
	{
		return ms_oStrings.TryGetValue(a_oStringID, out a_oText);
	}

	void Awake()
	{
		LoadStrings();

		// Listeners are told only after the table is filled, so they read the new texts.
		if(Language.onLanguageChange != null)
		{
			Language.onLanguageChange();
		}
	}

	void LoadStrings()
	{
		ms_oStrings.Clear();

		XmlDocument oDocument = new XmlDocument();
		oDocument.LoadXml(stringsFile.text);
		foreach(XmlElement oString in oDocument.DocumentElement.SelectNodes("String"))
		{
			// A repeated id keeps the text of its last element.
			ms_oStrings[oString.GetAttribute("id")] = oString.InnerText;
		}
	}
}
