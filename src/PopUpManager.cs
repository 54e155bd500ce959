/*
 * Gives the rest of the program static access to one PopUp through the first PopUpManager to wake.
 * The Call methods forward to the matching Show method, and GetPopUpMessage looks up localised
 * text.
 */
using UnityEngine;
using System;

[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/PopUpManager")]
public class PopUpManager : MonoBehaviour 
{
    public PopUp popUp;

    /// <summary>
    /// Stays null until an Awake runs, so the static calls need a woken instance first or they
    /// throw a NullReferenceException.
    /// </summary>
    private static PopUpManager ms_oInstance=null;

    public static void CallActivityPopUp(string a_oPopUpMessage, bool a_bHideAllTextFields = false)
    {
        ms_oInstance.popUp.ShowActivity(a_oPopUpMessage, a_bHideAllTextFields);
    }

    public static void CallPopUp(string a_oPopUpMessage, System.Action a_rOnValidateButton, string a_oValidateButtonCaption, bool a_bHideAllTextFields=false)
    {
        ms_oInstance.popUp.ShowInfos(a_oPopUpMessage, a_rOnValidateButton, a_oValidateButtonCaption, a_bHideAllTextFields);
    }

    public static void CallPopUp(string a_oPopUpMessage, System.Action a_rOnValidateButton, System.Action a_rOnCancelButton, string a_oValidateButtonCaption, string a_oCancelButtonCaption, bool a_bHideAllTextFields = false)
    {
        ms_oInstance.popUp.ShowChoice(a_oPopUpMessage, a_rOnValidateButton, a_rOnCancelButton, a_oValidateButtonCaption, a_oCancelButtonCaption, a_bHideAllTextFields);
    }

    public static string GetPopUpMessage(string a_oPopUpMessageID)
    {
        // The ID is prefixed, e.g. "Confirm" is looked up as "PopUp_Confirm".
        return Localisation.GetString("PopUp_" + a_oPopUpMessageID);
    }

    void Awake()
    {
        if(ms_oInstance==null)
		{
			ms_oInstance = this;
		}
		else
		{
            // Destroy this object if not the unique instance.
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}
    }
}
