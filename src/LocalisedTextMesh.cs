using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Localisation/LocalisedTextMesh")]
public class LocalisedTextMesh : MonoBehaviour
{
	public string stringId;
	public string suffixe = string.Empty;

	// Scale the text down so that its width stays within maxLength
	public bool constrain = false;
	public float maxLength = 1f;
	public bool keepRatio = true;

	// Width of a character for a character size of 1 and a font size of 1
	const float c_fCharacterWidthByFontSize = 0.05f;
	const int c_iDefaultFontSize = 16;

	// The object's scale before any constraint
	[SerializeField]
	Vector3 m_f3UnconstrainedScale;
	[SerializeField]
	bool m_bUnconstrainedScaleSaved = false;

	public static LocalisedTextMesh Add(GameObject a_rGameObject, string a_oStringID)
	{
		return Add(a_rGameObject, a_oStringID, false, 1f, true);
	}

	public static LocalisedTextMesh Add(GameObject a_rGameObject, string a_oStringID, bool a_bConstrain, float a_fMaxLength, bool a_bKeepRatio)
	{
		LocalisedTextMesh rLocalisedTextMesh = a_rGameObject.GetComponent<LocalisedTextMesh>();
		if(rLocalisedTextMesh == null)
		{
			rLocalisedTextMesh = a_rGameObject.AddComponent<LocalisedTextMesh>();
		}

		rLocalisedTextMesh.stringId = a_oStringID;
		rLocalisedTextMesh.constrain = a_bConstrain;
		rLocalisedTextMesh.maxLength = a_fMaxLength;
		rLocalisedTextMesh.keepRatio = a_bKeepRatio;
		rLocalisedTextMesh.ForceUpdate();

		return rLocalisedTextMesh;
	}

	public void ForceUpdate()
	{
		TextMesh rTextMesh = GetComponent<TextMesh>();
		rTextMesh.text = Localisation.GetString(stringId) + suffixe;

		if(constrain)
		{
			Constrain(rTextMesh);
		}
	}

	void Awake()
	{
		Language.onLanguageChange += OnLanguageChange;

		// Placed with its id: shows its text from the start
		if(string.IsNullOrEmpty(stringId) == false)
		{
			ForceUpdate();
		}
	}

	void OnDestroy()
	{
		Language.onLanguageChange -= OnLanguageChange;
	}

	void OnLanguageChange()
	{
		ForceUpdate();
	}

	void Constrain(TextMesh a_rTextMesh)
	{
		if(m_bUnconstrainedScaleSaved == false)
		{
			m_f3UnconstrainedScale = transform.localScale;
			m_bUnconstrainedScaleSaved = true;
		}

		// The engine stand-in does not measure text: estimate its width from its length
		int iFontSize = a_rTextMesh.fontSize > 0 ? a_rTextMesh.fontSize : c_iDefaultFontSize;
		float fWidth = a_rTextMesh.text.Length * a_rTextMesh.characterSize * iFontSize * c_fCharacterWidthByFontSize * m_f3UnconstrainedScale.x;

		Vector3 f3Scale = m_f3UnconstrainedScale;
		if(fWidth > maxLength)
		{
			float fRatio = maxLength / fWidth;
			f3Scale.x *= fRatio;
			if(keepRatio)
			{
				f3Scale.y *= fRatio;
			}
		}
		transform.localScale = f3Scale;
	}
}
