/*
 * Builds a centered grid of category buttons by cloning a model. The last category before Count
 * gets a double-size plus button at the bottom right. The model is destroyed afterwards. Example:
 * 7 regular categories, 4 per line, scale 1, spacing 0.1: 4 columns plus 2 give 6, 2 lines. The
 * grid is 6.5 by 2.1, so the start offset is (-3.25, 1.05).
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/SizeCategory/SizeCategoryButtons")]
public class SizeCategoryButtons : MonoBehaviour
{
    public SizeCategoryButton sizeCategoryButtonModel;
    public Vector2 spaceBetweenButton = Vector2.one * 0.1f;
    public int buttonCountByLine = 4;
    public float buttonScale = 1.0f;

    void Awake()
    {
        int iPlusButtonCount = 1;
        // The last category below Count goes to the plus button instead of the grid.
        int l_iSizeCategoryCount = (int)ESizeCategory.Count - iPlusButtonCount;

        int l_iColumnCount = Mathf.Min( l_iSizeCategoryCount, buttonCountByLine);
        // This is the ceiling division of the category count by buttonCountByLine. Example: 7
        // categories at 4 per line give 6/4+1 = 2 lines.
        int l_iLineCount = ((l_iSizeCategoryCount - 1) / buttonCountByLine) + 1;

        if( iPlusButtonCount == 1)
        {
            // The plus button spans two columns and two lines, so the grid width includes it and
            // the height is at least 2.
            l_iColumnCount += 2;
            l_iLineCount = Mathf.Max(l_iLineCount, 2);
        }

        Vector2 buttonOffset = new Vector2( - (buttonScale * l_iColumnCount + spaceBetweenButton.x * (l_iColumnCount - 1)) * 0.5f,
                                              (buttonScale * l_iLineCount + spaceBetweenButton.y * (l_iLineCount - 1)) * 0.5f);

        for( int i = 0 ; i < l_iSizeCategoryCount ; ++i)
        {
            int l_iLineIndex = i / buttonCountByLine;
            int l_iColumnIndex = i - l_iLineIndex * buttonCountByLine;

            Vector2 l_offsetInCurrentPlacementSpace =  buttonOffset + new Vector2( (buttonScale + spaceBetweenButton.x) * l_iColumnIndex, 
                                                                                   - (buttonScale + spaceBetweenButton.y) * l_iLineIndex) + buttonScale * new Vector2( 1f, -1f) * 0.5f;

            AddButton( l_offsetInCurrentPlacementSpace, buttonScale, i);
        }

        if( iPlusButtonCount == 1)
        {
            // The plus button covers two cells plus one gap. It sits at the grid's bottom-right
            // corner, pulled back by half its size. Example: a scale of 2.1 puts it at (2.2, 0).
            float l_fPlusButtonScale = buttonScale * 2f + spaceBetweenButton.x;
            Vector2 l_offsetInCurrentPlacementSpace =  buttonOffset + new Vector2( buttonScale * l_iColumnCount + spaceBetweenButton.x * (l_iColumnCount - 1),
                                                                                 - (buttonScale * l_iLineCount + spaceBetweenButton.y * (l_iLineCount - 1))) + l_fPlusButtonScale * new Vector2( - 1f, 1f) * 0.5f;
            AddButton( l_offsetInCurrentPlacementSpace, l_fPlusButtonScale, l_iSizeCategoryCount);
        }

        // The model has been cloned for every button, so it is removed to leave only the generated
        // ones.
        Destroy( sizeCategoryButtonModel.gameObject);
    }

    private void AddButton( Vector2 a_f2Offset,  float a_fScale, int a_iSizeCategory)
    {
        SizeCategoryButton l_rSizeCategoryButton = GameObject.Instantiate(sizeCategoryButtonModel);
        
        Transform newTransform = l_rSizeCategoryButton.transform;
        
        newTransform.parent = transform;
        newTransform.localPosition = a_f2Offset;
        newTransform.localRotation = Quaternion.identity;
        newTransform.localScale = new Vector3( a_fScale, a_fScale, 1.0f);


        // The index is cast straight back to the enum, which relies on categories numbered from 0
        // up to Count.
        l_rSizeCategoryButton.sizeCategory = (ESizeCategory)a_iSizeCategory;   
    }
}
