/*
 * Fills five text meshes with the selected size category's height, width, length, roof type and
 * roof slopes. It refreshes them on each category selection and on each language change, so
 * localized roof names follow the current language. It disables itself when no SizeCategory
 * instance exists at Awake. Lists are joined with " / ". Example: heights 4, 5 and 6 give "4 m / 5
 * m / 6 m", and slopes 5 and 10 give "5 / 10 %".
 */
using UnityEngine;
using gk;

[AddComponentMenu("PrivozaSmallBuildings/SizeCategory/SizeCategoryInfos")]
public class SizeCategoryInfos : MonoBehaviour
{
    public gkTextMeshColor heightTextMesh;
    public gkTextMeshColor widthTextMesh;
    public gkTextMeshColor lengthTextMesh;
    public gkTextMeshColor roofTypeTextMesh;
    public gkTextMeshColor roofSlopeTextMesh;

    private bool m_bStarted;

    #region STATIC

    /// <summary>
    /// Returns an empty string for any roof type other than single or double pitch. The
    /// double-pitch label depends on whether the current building has a parapet.
    /// </summary>
    public static string GetRoofTypeString( ERoofType a_eRoofType)
    {
        string l_strRoofType = string.Empty;
        switch(a_eRoofType)
        {
            case ERoofType.SinglePitch:
                l_strRoofType = Localisation.GetString("ConstructionTerms_SinglePitchRoof");
                break;
            case ERoofType.DoublePitch:
                if(BuildingShapeAndDimensions.Instance.Parapet)
                {
                    l_strRoofType = Localisation.GetString("ConstructionTerms_DoublePitchRoofWithParapet");                        
                }
                else
                {
                    l_strRoofType = Localisation.GetString("ConstructionTerms_DoublePitchRoof");
                }
                break;
        }
        return l_strRoofType;
    }

    #endregion

    void Awake()
    {
        if( null == SizeCategory.Instance)
        {
            enabled = false;
            return;
        }

        // Set only once the instance check passes, so OnDestroy skips unsubscribing when Awake
        // returned early.
        m_bStarted = true;
        SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorySelection;
        // Parameters stay null until SizeCategory first selects a category, so this first display
        // can return early. The later selection event then fills the texts.
        OnSizeCategorySelection();

        Language.onLanguageChange += OnLanguageChange;
    }

    void OnDestroy()
    {
        if( !m_bStarted)
        {
            return;
        }
        SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorySelection;
        Language.onLanguageChange -= OnLanguageChange;
    }

    private void OnLanguageChange()
    {
        DisplayCurrentInfos();
    }

    private void OnSizeCategorySelection()
    {
        DisplayCurrentInfos();
    }

    private void DisplayCurrentInfos()
    {
        DisplayInfos( SizeCategory.Instance.SelectedSizeCategoryParameters);
    }

    private void DisplayInfos( SizeCategoryParameters a_rSizeCategoryParameters)
    {
        // Null parameters leave all texts as they were.
        if( null == a_rSizeCategoryParameters)
        {
            return;
        }

        string strHeight = string.Empty;

        if( a_rSizeCategoryParameters.heightUseMinMax)
        {
            strHeight = a_rSizeCategoryParameters.heightMin + " - " + a_rSizeCategoryParameters.heightMax + " m";
        }
        else
        {
            // An empty heights list leaves the height text empty.
            bool bFirst = true;
            foreach( int height in a_rSizeCategoryParameters.heights)
            {
                if( bFirst)
                {
                    bFirst = false;
                }
                else
                {
                    strHeight += " / ";
                }
                strHeight += height + " m";
            }
        }
        heightTextMesh.SetText( strHeight);

        string strWidth;
        if( a_rSizeCategoryParameters.widthUseMinMax)
        {
            strWidth = a_rSizeCategoryParameters.widthMin + " - " + a_rSizeCategoryParameters.widthMax + " m";
        }
        else
        {
            strWidth = a_rSizeCategoryParameters.width + " m";
        }
        widthTextMesh.SetText( strWidth);

        // Length is always shown as a min-max range, with no single-value form.
        string strLength = a_rSizeCategoryParameters.lengthMin + " - " + a_rSizeCategoryParameters.lengthMax + " m";
        
        lengthTextMesh.SetText( strLength);

        string strRoofType;
        // For XXXL both double-pitch variants are listed on two lines, whatever roofType holds.
        if( SizeCategory.Instance.SelectedSizeCategory == ESizeCategory.XXXL)
        {
            strRoofType = Localisation.GetString("ConstructionTerms_DoublePitchRoofWithParapet") + "/\n" +
                          Localisation.GetString("ConstructionTerms_DoublePitchRoofWithoutParapet");
        }
        else
        {
            strRoofType = GetRoofTypeString(a_rSizeCategoryParameters.roofType);
        }
        roofTypeTextMesh.SetText( strRoofType);
        
        string strRoofSlope = string.Empty;
        bool bFirstRoofSlope = true;
        foreach( int l_iRoofSlope in a_rSizeCategoryParameters.roofSlopes)
        {
            if( bFirstRoofSlope)
            {
                bFirstRoofSlope = false;
            }
            else
            {
                strRoofSlope += " / ";
            }
            strRoofSlope += l_iRoofSlope;
        }
        // The percent sign is appended once after the whole list, so an empty list shows just "
        // %".
        strRoofSlope += " %";
        
        roofSlopeTextMesh.SetText( strRoofSlope);
    }
}
