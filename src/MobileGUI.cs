/*
 * Text field drawn as a button for touch screens. Pressing the button opens the system keyboard,
 * and while that keyboard belongs to this field its text is returned in place of a_oText. When
 * this field is not the active one, a_oText comes back unchanged, so the caller keeps the returned
 * string. Two static fields hold one keyboard and the ID of the field that owns it, so only one
 * field edits at a time.
 */
using UnityEngine;

public class MobileGUI : MonoBehaviour
{
    private static string ms_oCurrentTextFieldID = string.Empty;
    private static TouchScreenKeyboard ms_rCurrentTouchScreenKeyboard;

    // Return the text that the user edit
    public static string TextField(string a_oTextFieldID, Rect a_oRectangle, string a_oText, int a_iMaxLength, GUIStyle a_rGUIStyle, TouchScreenKeyboardType a_eKeyboardType, bool a_bAutocorrect, out bool a_bValidated, out bool a_bFocused)
    {
        a_bValidated = false;
        a_bFocused = false;

        GUI.SetNextControlName(a_oTextFieldID);

        if (GUI.GetNameOfFocusedControl() == a_oTextFieldID)
        {
            a_bFocused = true;
        }

        if (GUI.Button(a_oRectangle, a_oText, a_rGUIStyle))
        {
            ms_rCurrentTouchScreenKeyboard = TouchScreenKeyboard.Open(a_oText, a_eKeyboardType, a_bAutocorrect);            
            ms_oCurrentTextFieldID = a_oTextFieldID;

            GUI.FocusControl(a_oTextFieldID);            
        }

        if (ms_rCurrentTouchScreenKeyboard != null && ms_oCurrentTextFieldID == a_oTextFieldID)
        {
            string l_oText = ms_rCurrentTouchScreenKeyboard.text;
            // A max length of 0 or less means no limit; with a limit of 8, a 12-character text
            // keeps only its first 8 characters.
            if (a_iMaxLength > 0 && l_oText.Length > a_iMaxLength)
            {
                a_oText = l_oText.Substring(0, a_iMaxLength);                
            }
            else
            {
                a_oText = l_oText;
            }

            // Done, cancelled or closed all count as validated and free the shared keyboard slot;
            // a cancel still returns the keyboard's current text.
            if (ms_rCurrentTouchScreenKeyboard.done || ms_rCurrentTouchScreenKeyboard.wasCanceled || !ms_rCurrentTouchScreenKeyboard.active)
            {                
                a_bValidated = true;
                ms_rCurrentTouchScreenKeyboard = null;
                ms_oCurrentTextFieldID = string.Empty;
            }
        }

        string l_oResult = a_oText;

        // 2 times on purpose
        if (GUI.GetNameOfFocusedControl() == a_oTextFieldID)
        {
            a_bFocused = true;
        }

        return l_oResult;
    }
}
