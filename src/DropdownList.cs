/*
 * IMGUI drop-down that draws only in play mode. Whether it is open is worked out on each pass from
 * keyboard focus: the control name is a per-instance GUID, and the list counts as open while the
 * focused control's name contains it. Clicking the closed button focuses it. When open, the
 * selected item is drawn as a header above a scroll view of the other items, and any click there
 * drops focus so the list closes. Changes of state raise onOpen, picking another item raises
 * onSelectedItemChange, and ControlDisplayPriority is raised to 1000 while the list is open.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/DropdownList")]
public class DropdownList : UIControl
{
    public enum EState
    {
        Closed  = 0,
        Opened  = 1,       
    }

    public int maxDisplayedItem = 10;
    /// <summary>
    /// These sizes are fractions of Screen.height: at 1080 pixels, 0.02 gives a 21-pixel font and
    /// 0.0075 gives 8 pixels of padding or scroll bar width.
    /// </summary>
    public float fontSizeByScreenPixel = 0.02f;
    public float textLeftPaddingByScreenPixel = 0.0075f;
    public float scrollBarWidthByScreenPixel = 0.0075f;
    public TextAnchor alignement = TextAnchor.MiddleLeft;
    public Action<bool> onOpen;
    public Action onSelectedItemChange;
    public List<string> itemNames;

    private int m_iSelectedItemIndex;
    private EState m_eState = EState.Closed;
    private Vector2 m_f2ScrollingPosition;
    private int m_iClosedControlPriority;
    private string m_oControlName;
    private bool m_bInvalid = false;

    public bool Invalid
    {
        get
        {
            return m_bInvalid;
        }
        set
        {
            m_bInvalid = value;
        }
    }

    public string SelectedItemName_Localised
    {
        get
        {
            return LocalisedItemName(SelectedItemName);
        }
    }

    public string SelectedItemName
    {
        get
        {
            // Needs a non-empty itemNames, since the List indexer throws when the index is out of
            // range.
            return itemNames[m_iSelectedItemIndex];
        }
        set
        {
            // An unknown name falls back to item 0; with duplicate names the first match wins.
            m_iSelectedItemIndex = 0;
            for (int i = 0; i < itemNames.Count; i++)
            {
                if (itemNames[i] == value)
                {
                    m_iSelectedItemIndex = i;
                    break;
                }
            }
        }
    }

    public int SelectedItemIndex
    {
        get
        {
            return m_iSelectedItemIndex;
        }
    }

    public bool Opened
    {
        get
        {
            return m_eState == EState.Opened;
        }
    }

    private EState State
    {
        get
        {
            return m_eState;
        }
        set
        {
            // onOpen fires only on a real change, with true when opening and false when closing.
            if (m_eState != value)
            {
                m_eState = value;
                if (onOpen != null)
                {
                    onOpen(Opened);
                }
            }
        }
    }

    public class CompareLocalisedItemName : IComparer<string>
    {
        public int Compare(string a, string b)
        {            
            // Orders items by their localised text using string.CompareTo, which is
            // culture-sensitive.
            return DropdownList.LocalisedItemName(a).CompareTo(DropdownList.LocalisedItemName(b));
        }
    }

    public void Sort()
    {
        // Item 0 keeps its place and only the rest are sorted. m_iSelectedItemIndex is left as it
        // is, so the selection stays on the same position rather than the same name.
        itemNames.Sort(1, itemNames.Count - 1, new CompareLocalisedItemName());
    }

    public static string LocalisedItemName(string a_oItemName)
    {
        string l_oLocalisedItemName;        

        // A name with no localised entry is shown as it is.
        if (Localisation.TryGetString(a_oItemName, out l_oLocalisedItemName))
        {
            return l_oLocalisedItemName;
        }

        return a_oItemName;
    }

    protected override void OnDisplayControlGUI(Rect a_oRectangleScreen)
    {
        bool l_bEnabed = GUI.enabled;

        if (Application.isPlaying)
        {
            // Forced on for the draw and restored afterwards, so the drop-down stays clickable
            // even when the surrounding GUI is disabled.
            GUI.enabled = true;

            GUISkin l_oCurrentGUISkin = GUI.skin;

            GUI.skin = guiSkin != null ? guiSkin : l_oCurrentGUISkin;

            // GUIStyle is a reference type, so these settings change the skin's own textField
            // style and stay on it.
            GUIStyle l_rTextFieldStyle = GUI.skin.textField;
            l_rTextFieldStyle.alignment = alignement;
            l_rTextFieldStyle.wordWrap  = true;
            l_rTextFieldStyle.fontSize  = (int)(Screen.height * fontSizeByScreenPixel);
            l_rTextFieldStyle.padding.left = (int)(Screen.height * textLeftPaddingByScreenPixel);

            GUIStyle l_rCurrentStyle;

            if (m_bInvalid)
            {   
                // The invalid look comes from an "InvalidTextField" style in the skin, given the
                // same layout settings as the normal style.
                l_rCurrentStyle = GUI.skin.GetStyle("InvalidTextField");
                l_rCurrentStyle.alignment = l_rTextFieldStyle.alignment;
                l_rCurrentStyle.wordWrap = l_rTextFieldStyle.wordWrap;
                l_rCurrentStyle.fontSize = l_rTextFieldStyle.fontSize;
                l_rCurrentStyle.padding.left = l_rTextFieldStyle.padding.left;
            }
            else
            {
                l_rCurrentStyle = l_rTextFieldStyle;
            }

            DisplayDropdownList(a_oRectangleScreen, l_rCurrentStyle, l_rTextFieldStyle);

            GUI.skin = l_oCurrentGUISkin;            
        }

        GUI.enabled = l_bEnabed;
    }

    protected override void OnBeforeDisplayControlGUI()
    {
        base.OnBeforeDisplayControlGUI();

        switch (State)
        {
            case EState.Closed:
                {
                    ControlDisplayPriority = m_iClosedControlPriority;
                }
                break;
            case EState.Opened:
                {
                    // While open the priority is 1000; when closed it goes back to the value
                    // captured in Awake.
                    ControlDisplayPriority = 1000;
                }
                break;
        }
    }

    // Unity methods

    private void Awake()
    {
        // A new GUID for each instance keeps the control name unique, so the focus check does not
        // match another drop-down.
        m_oControlName = System.Guid.NewGuid().ToString();
        m_iClosedControlPriority = ControlDisplayPriority;
    }

    private void OnEnable()
    {
        m_bInvalid = false;
    }

    private void OnDisable()
    {
        UnfocusControl();
    }

    private void DisplayDropdownList(Rect a_oRectangleScreen, GUIStyle a_rButtonGUIStyle, GUIStyle a_rListGUIStyle)
    {
        string l_oFocusControlName = GUI.GetNameOfFocusedControl();
        // Uses Contains rather than equality, so any focused control whose name includes the GUID
        // also counts as open.
        if (l_oFocusControlName.Contains(m_oControlName))
	    {
            State = EState.Opened;		
	    }
        else
        {
            State = EState.Closed;
        }

        // Names the next control drawn, which is the closed button or the open header, so
        // FocusControl can target it.
        GUI.SetNextControlName(m_oControlName);

        switch (State)
        {
            case EState.Closed:
                {
                    ControlDisplayPriority = m_iClosedControlPriority;

                    if (GUI.Button(a_oRectangleScreen, SelectedItemName_Localised, a_rButtonGUIStyle))
                    {
                        // Focusing the named control makes the check above report Opened on the
                        // next pass.
                        FocusControl();
                    }
                }
                break;
            case EState.Opened:
                {
                    ControlDisplayPriority = 1000;

                    Rect l_oListRectangleScreen = a_oRectangleScreen;
                    int l_iNumberOfDisplayedItem = Mathf.Min(maxDisplayedItem, itemNames.Count);
                    // One row per shown item: rows 30 high, with 25 items and maxDisplayedItem 10,
                    // give a 300-high list.
                    l_oListRectangleScreen.height *= l_iNumberOfDisplayedItem;

                    GUIStyle l_rViewGUIStyle = GUI.skin.GetStyle("DropdownList");
                    int l_iScrollbarWidth = (int)(Screen.height * scrollBarWidthByScreenPixel);
                    GUI.skin.verticalScrollbar.fixedWidth = l_iScrollbarWidth;
                    GUI.skin.verticalScrollbarThumb.fixedWidth = l_iScrollbarWidth;

                    bool l_bClicked = false;

                    GUILayout.BeginArea(l_oListRectangleScreen);

                    // Swith on selected
                    GUIStyleState l_oTemporaryStyleState = new GUIStyleState();
                    // When the style is not invalid, the button and list styles are the same
                    // object, so this swap gives the header the active look. The invalid style is
                    // not touched by the swap.
                    l_oTemporaryStyleState.background = a_rListGUIStyle.normal.background;
                    l_oTemporaryStyleState.textColor = a_rListGUIStyle.normal.textColor;
                    a_rListGUIStyle.normal.background = a_rListGUIStyle.active.background;
                    a_rListGUIStyle.normal.textColor = a_rListGUIStyle.active.textColor;

                    if (GUILayout.Button(SelectedItemName_Localised, a_rButtonGUIStyle, GUILayout.Width(a_oRectangleScreen.width), GUILayout.Height(a_oRectangleScreen.height)))
                    {
                        l_bClicked = true;
                    }                    

                    // Swith back to the unselected
                    a_rListGUIStyle.normal.background = l_oTemporaryStyleState.background;
                    a_rListGUIStyle.normal.textColor = l_oTemporaryStyleState.textColor;                    

                    m_f2ScrollingPosition = GUILayout.BeginScrollView(m_f2ScrollingPosition, l_rViewGUIStyle);

                    int l_iItemIndex = -1;
                    foreach (string l_oItemName in itemNames)
                    {
                        ++l_iItemIndex;

                        if (l_iItemIndex == m_iSelectedItemIndex)
                        {
                            // The selected item is already shown as the header, so it is left out
                            // of the scroll view.
                            continue;
                        }

                        if (GUILayout.Button(LocalisedItemName(l_oItemName), a_rListGUIStyle, GUILayout.Width(a_oRectangleScreen.width), GUILayout.Height(a_oRectangleScreen.height)))
                        {
                            if (m_iSelectedItemIndex != l_iItemIndex)
                            {
                                m_iSelectedItemIndex = l_iItemIndex;
                                if (onSelectedItemChange != null)
                                {
                                    onSelectedItemChange();
                                }
                            }
                            l_bClicked = true;

                            break;
                        }
                    }

                    GUILayout.EndScrollView();

                    GUILayout.EndArea();

                    // A click on the header or on a row drops focus and closes the list; otherwise
                    // focus is set again so the list stays open.
                    if (l_bClicked)
                    {
                        UnfocusControl();
                    }
                    else
                    {
                        FocusControl();
                    }
                }
                break;
        }        
    }    

    private void FocusControl()
    {
        GUI.FocusControl(m_oControlName);
    }

    private void UnfocusControl()
    {
        // Focusing an empty name clears keyboard focus from whichever IMGUI control holds it, not
        // only from this one.
        GUI.FocusControl(string.Empty);
    }
}
