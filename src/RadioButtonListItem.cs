/*
 * One entry of a radio list: a check box plus a label. The owning RadioButtonList calls Initialize
 * with the entry's index. The check box's onCheck handler forwards checks to the list, which then
 * calls OnRadioButtonSelected on every item to uncheck the others.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/RadioButtonListItem")]
public class RadioButtonListItem : MonoBehaviour
{
    public CheckBox checkBox;    
    public gkTextMeshColor itemNameTextMesh;    

    private int m_iItemIndex;
    private RadioButtonList m_rRadioButtonList;

    public void Select()
    {
        checkBox.Check = true;
    }

    public void OnRadioButtonSelected(int a_iSelectedItemIndex)
    {
        if (m_iItemIndex != a_iSelectedItemIndex)
        {
            checkBox.Check = false;
        }       
    }

    public void Initialize(RadioButtonList a_rRadioButtonList, int a_iItemIndex, RadioButtonName a_rName, ControlEnableState a_rCheckBoxEnableStateParent = null)
    {
        m_rRadioButtonList = a_rRadioButtonList;
        m_iItemIndex = a_iItemIndex;

        if (a_rName.localised)
        {
            LocalisedTextMesh.Add(itemNameTextMesh.gameObject, a_rName.name, a_rName.constrainText, a_rName.maxTextLength, a_rName.keepRatio);
        }
        else
        {
            itemNameTextMesh.SetText(a_rName.name);
        }        

        // Starts unchecked. While the list is being rebuilt its SelectedItemIndex is -1, so
        // OnCheck does not force this item back on.
        checkBox.Check = false;

        // Children must be notified about any changes in the parent.
        ControlEnableState l_rCheckBoxControlEnableState = checkBox.GetComponent<ControlEnableState>();
        if (l_rCheckBoxControlEnableState != null)
        {
            // Links the check box's enable state to the given parent; null leaves it without one.
            l_rCheckBoxControlEnableState.parentEnableState = a_rCheckBoxEnableStateParent;
        }
    }
    
    // Unity methods

    private void Awake()
    {               
        checkBox.onCheck += OnCheck;
    }

    private void OnDestroy()
    {
        checkBox.onCheck -= OnCheck;
    }

    private void OnCheck(bool a_bCheck)
    {
        // Ignores checks that come before Initialize has linked the list.
        if (m_rRadioButtonList == null)
        {
            return;
        }

        // Check the selected RadioButton
        if (a_bCheck)
        {
            m_rRadioButtonList.OnRadioButtonSelected(m_iItemIndex);             
        }
        // Keep always the selected RadioButton checked
        else
        {
            // Undoes an uncheck of the selected item, so the selection can never be cleared from
            // the item itself.
            if (m_iItemIndex == m_rRadioButtonList.SelectedItemIndex)
            {
                checkBox.Check = true; 
            }
        }
    }
}
