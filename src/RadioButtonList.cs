/*
 * Builds a grid of radio items from a template and keeps one of them selected. Initialize removes
 * the old items and clones one per RadioButtonName, placing each at a grid position from
 * GetItemPosition. It can then shift them all to center the grid, and finally selects the initial
 * item. Selection comes back through the items: an item's check box reports to
 * OnRadioButtonSelected, which stores the index, unchecks the others and raises onItemSelect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Label settings for one item; the last three are passed to LocalisedTextMesh.Add when localised
/// is set.
/// </summary>
public class RadioButtonName
{
    public string name;
    public bool localised;
    public bool constrainText;
    public float maxTextLength = 1.0f;
    public bool keepRatio = true;

    public RadioButtonName(string a_oName, bool a_bLocalised, bool a_bConstrainText = false, float a_fMaxTextLength = 1.0f, bool a_bKeepRatio = true)
    {
        name = a_oName;
        localised = a_bLocalised;
        constrainText = a_bConstrainText;
        maxTextLength = a_fMaxTextLength;
        keepRatio = a_bKeepRatio;
    }
}

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/RadioButtonList")]
public class RadioButtonList : MonoBehaviour
{
    public enum EFillMode
    {
        ColumnFirst,
        LineFirst,
    }

    public Action<int> onItemSelect;

    public RadioButtonListItem radioButtonListItemPrefab;
    public EFillMode fillMode = EFillMode.ColumnFirst;
    public bool centeredX = false;
    public bool centeredY = false;
    public Vector2 spaceBetweenItem = new Vector2(10.0f, 0.5f);
    public int numberOfItemsByColumn = 3;
    public int numberOfItemsByLine = 3;    

    /// <summary>
    /// -1 means nothing is selected yet; it is set back to -1 on each Initialize.
    /// </summary>
    private int m_iSelectedItemIndex = -1;
    private List<RadioButtonListItem> m_oRadioButtonListItems = new List<RadioButtonListItem>();

    public int SelectedItemIndex
    {
        get
        {
            return m_iSelectedItemIndex;
        }
        set
        {
            if (m_oRadioButtonListItems.Count <= 0)
	        {
                return;
	        }

            // The setter does not store the index itself. It clamps the value (9 with 4 items
            // selects item 3) and checks that item; m_iSelectedItemIndex changes only when
            // OnRadioButtonSelected is reached from the item's onCheck handler.
            int l_iIndex = Mathf.Clamp(value, 0, m_oRadioButtonListItems.Count - 1);
            m_oRadioButtonListItems[l_iIndex].Select();
        }
    }

    public void Initialize(List<RadioButtonName> a_oItemNames, int a_iInitialCheckedItem, ControlEnableState a_rCheckBoxEnableStateParent = null)
    {   
        foreach (var l_rRadioButtonListItem in m_oRadioButtonListItems)
        {
            Destroy(l_rRadioButtonListItem.gameObject);
        }
        m_oRadioButtonListItems.Clear();        

        m_iSelectedItemIndex = -1;

        // The template is active only while cloning, so each clone starts active; it is hidden
        // again afterwards.
        radioButtonListItemPrefab.gameObject.SetActive(true);
        int l_iItemIndex = 0;        
        foreach (RadioButtonName l_oItemName in a_oItemNames)
        {
            CreateRadioButtonListItem(l_iItemIndex, l_oItemName, a_rCheckBoxEnableStateParent);
            ++l_iItemIndex;
        }
        radioButtonListItemPrefab.gameObject.SetActive(false);

        if (centeredX)
        {
            int l_iNumberOfItemsFilled;
            switch (fillMode)
	        {
                default:
                    // Counts the columns used: 7 items with 3 per column give ceil(7/3) = 3, and
                    // line-first uses at most numberOfItemsByLine columns.
                    l_iNumberOfItemsFilled = Mathf.CeilToInt((float)m_oRadioButtonListItems.Count / (float)numberOfItemsByColumn);
                    break;
                case EFillMode.LineFirst:
                    l_iNumberOfItemsFilled = Mathf.Min(m_oRadioButtonListItems.Count, numberOfItemsByLine);                   
                    break;
	        }

            float l_fMaxPositionX = spaceBetweenItem.x * (l_iNumberOfItemsFilled - 1);

            // Shifts left by half the grid width: 3 columns 10 apart span 20, so every item moves
            // by -10 on x.
            Vector2 l_f2Center = -Vector2.right * l_fMaxPositionX * 0.5f;

            foreach (var l_rRadioButtonListItem in m_oRadioButtonListItems)
            {
                l_rRadioButtonListItem.transform.localPosition += (Vector3)l_f2Center;
            }
        }

        if (centeredY)
        {
            int l_iNumberOfItemsFilled;
            switch (fillMode)
            {
                case EFillMode.LineFirst:
                    // Counts the rows used, mirroring the x case with lines and columns swapped.
                    l_iNumberOfItemsFilled = Mathf.CeilToInt((float)m_oRadioButtonListItems.Count / (float)numberOfItemsByLine);
                    break;
                default:
                    l_iNumberOfItemsFilled = Mathf.Min(m_oRadioButtonListItems.Count, numberOfItemsByColumn);
                    break;
            }

            float l_fMaxPositionY = spaceBetweenItem.y * (l_iNumberOfItemsFilled - 1);

            // Rows run downward, so centering shifts up: 3 rows 0.5 apart span 1.0, and the items
            // move +0.5 on y.
            Vector2 l_f2Center = Vector2.up * l_fMaxPositionY * 0.5f;

            foreach (var l_rRadioButtonListItem in m_oRadioButtonListItems)
            {
                l_rRadioButtonListItem.transform.localPosition += (Vector3)l_f2Center;
            }
        }

        SelectedItemIndex = a_iInitialCheckedItem;
    }

    public void OnRadioButtonSelected(int a_iItemIndex)
    {
        // Selecting the current index again is ignored, so onItemSelect fires only on a change.
        if (m_iSelectedItemIndex != a_iItemIndex) 
        {
            m_iSelectedItemIndex = a_iItemIndex;

            foreach (var l_rRadioButtonListItem in m_oRadioButtonListItems)
            {
                l_rRadioButtonListItem.OnRadioButtonSelected(a_iItemIndex);
            }

            if (onItemSelect != null)
            {
                onItemSelect(m_iSelectedItemIndex);
            }
        }
    }

    // Private
       

    private RadioButtonListItem CreateRadioButtonListItem(int a_iItemIndex, RadioButtonName a_oItemName, ControlEnableState a_rCheckBoxEnableStateParent)
    {
        RadioButtonListItem l_oRadioButtonListItem = Instantiate(radioButtonListItemPrefab);

        Vector2 l_f2Position = GetItemPosition(a_iItemIndex);

        Transform l_oTransform = l_oRadioButtonListItem.transform;
        // Local position, rotation and scale are set after parenting, so the clone's earlier world
        // transform does not carry over.
        l_oTransform.parent = this.transform;
        l_oTransform.localPosition = l_f2Position;
        l_oTransform.localRotation = Quaternion.identity;
        l_oTransform.localScale = Vector3.one;

        m_oRadioButtonListItems.Add(l_oRadioButtonListItem);

        l_oRadioButtonListItem.Initialize(this, a_iItemIndex, a_oItemName, a_rCheckBoxEnableStateParent);

        return l_oRadioButtonListItem;
    }

    private Vector2 GetItemPosition(int a_iItemIndex)
    {
        int l_iColumnIndex;
        int l_iLineIndex;

        switch (fillMode)
        {
            default:
                {
                    l_iColumnIndex = a_iItemIndex / numberOfItemsByColumn;
                    l_iLineIndex = a_iItemIndex - l_iColumnIndex * numberOfItemsByColumn;   
                }
                break;
            case EFillMode.LineFirst:
                {
                    l_iLineIndex = a_iItemIndex / numberOfItemsByLine;
                    l_iColumnIndex = a_iItemIndex - l_iLineIndex * numberOfItemsByLine;
                }
                break;
        }

        Vector2 l_f2Position;
        l_f2Position.x = l_iColumnIndex * spaceBetweenItem.x;
        // Lines run downward, so that item lands at (10, -0.5) with the default spacing.
        l_f2Position.y = -l_iLineIndex * spaceBetweenItem.y;

        return l_f2Position;
    }
}
