using UnityEngine;

// A dimension's value written beside its caption on the blueprint
[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/BluePrintsDimensionValueLabel")]
public class BluePrintsDimensionValueLabel : MonoBehaviour
{
	public gkTextMeshColor valueLabelTextMesh;

	// Writes the value at the centre, away from the frame along the axis (on the other side when reflected),
	// turned a quarter to read along a side of the frame
	public void Initialize(float a_fValue, Vector2 a_f2Center, E2DSpaceAxis a_eSpaceAxis, bool a_bReflect,
		bool a_bQuarterTurn)
	{
		valueLabelTextMesh.SetText(DimensionUtility.MetersToString_CentimetersPrecison(a_fValue) + "m");

		Vector2 f2Outward = gk2DSpaceUtility.GetAxis(a_eSpaceAxis);
		float fAngle = a_bQuarterTurn ? -90.0f : 0.0f;

		if(a_bReflect)
		{
			a_f2Center = -a_f2Center;
			f2Outward = -f2Outward;
			fAngle += 180.0f;
		}

		Quaternion oRotation = Quaternion.Euler(0.0f, 0.0f, fAngle);
		transform.localPosition = a_f2Center;
		transform.localRotation = oRotation;

		// The text grows away from the frame: anchored on its side that faces the frame
		Vector3 f3TextOutward = Quaternion.Inverse(oRotation) * (Vector3)f2Outward;
		TextMesh rTextMesh = valueLabelTextMesh.TextMesh;
		if(Mathf.Abs(f3TextOutward.x) > Mathf.Abs(f3TextOutward.y))
		{
			rTextMesh.anchor = (f3TextOutward.x > 0.0f) ? TextAnchor.MiddleLeft : TextAnchor.MiddleRight;
		}
		else
		{
			rTextMesh.anchor = (f3TextOutward.y > 0.0f) ? TextAnchor.LowerCenter : TextAnchor.UpperCenter;
		}
	}
}
