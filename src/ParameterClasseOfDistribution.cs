/*
 * Holds the bay spacing parameters for one building size category, built from XML. Side-wall
 * parameters are plain min, max and default numbers, exposed on demand as range
 * AccessoryDimensions with a 0.1 step. End-wall parameters are either an explicit list read from
 * the XML text or a rule name. For a rule, Compute derives the spacings from the building width: a
 * calculator fills a scratch array describing one half of the end wall, and
 * ReplaceBaySpacingsWithCalculatedValue mirrors it into BaySpacings. CategoryBayParameters gathers
 * one side-wall set and any number of end-wall sets for the size category named by its XML
 * element.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using UnityEngine;

/*
 * Avoir besoin de faire plusieurs calcule, j'ai opter pour l'utilisation de Dimension de l'accessoire
 */

[System.Serializable]
public class SideWallBaySpacings
{
    public float defaultInnerBaySpacing;

    public float baySpacingMin;
    public float baySpacingMax;

    public float extremityBaySpacingMin;
    public float extremityBaySpacingMax;

    AccessoryDimension m_oSideWallBaySpacingDimension = null;
    AccessoryDimension m_oSideWallExtremityBaySpacingDimension = null;

    /*
     * Getter
     */
    public AccessoryDimension SideWallBaySpacingDimension
    {
        get
        {
            // Built from baySpacingMin and baySpacingMax on first access and then cached, so later
            // changes to those fields are not reflected in the returned dimension.
            if (m_oSideWallBaySpacingDimension == null)
            {
                m_oSideWallBaySpacingDimension = new AccessoryDimension();
                m_oSideWallBaySpacingDimension.dimensionType = EAccessoryDimensionType.Range;
                m_oSideWallBaySpacingDimension.rangeMin = baySpacingMin;
                m_oSideWallBaySpacingDimension.RangeMax = baySpacingMax;
                m_oSideWallBaySpacingDimension.step = 0.1f;
            }

            return m_oSideWallBaySpacingDimension;
        }
    }
    public AccessoryDimension SideWallExtremityBaySpacingDimension
    {
        get
        {
            // Same lazy caching as SideWallBaySpacingDimension, using the extremity limits.
            if (m_oSideWallExtremityBaySpacingDimension == null)
            {
                m_oSideWallExtremityBaySpacingDimension = new AccessoryDimension();
                m_oSideWallExtremityBaySpacingDimension.dimensionType = EAccessoryDimensionType.Range;
                m_oSideWallExtremityBaySpacingDimension.rangeMin = extremityBaySpacingMin;
                m_oSideWallExtremityBaySpacingDimension.RangeMax = extremityBaySpacingMax;
                m_oSideWallExtremityBaySpacingDimension.step = 0.1f;
            }

            return m_oSideWallExtremityBaySpacingDimension;
        }
    }

    public static SideWallBaySpacings CreateFromXml(XmlNode a_rSpacingsXmlNode)
    {
        SideWallBaySpacings parameters = new SideWallBaySpacings();
        // Children are matched by element name; unknown names are ignored and missing ones leave
        // their field at 0. Invariant culture means "4.5" parses the same on any device locale,
        // while malformed text makes float.Parse throw.
        foreach (XmlNode oChildNode in a_rSpacingsXmlNode.ChildNodes)
        {
            if (oChildNode.Name == "Default")
            {
                parameters.defaultInnerBaySpacing = float.Parse(oChildNode.InnerText, CultureInfo.InvariantCulture);
            }
            else if (oChildNode.Name == "Min")
            {
                parameters.baySpacingMin = float.Parse(oChildNode.InnerText, CultureInfo.InvariantCulture);
            }
            else if (oChildNode.Name == "Max")
            {
                parameters.baySpacingMax = float.Parse(oChildNode.InnerText, CultureInfo.InvariantCulture);
            }
            else if (oChildNode.Name == "ExtremityMin")
            {
                parameters.extremityBaySpacingMin = float.Parse(oChildNode.InnerText, CultureInfo.InvariantCulture);
            }
            else if (oChildNode.Name == "ExtremityMax")
            {
                parameters.extremityBaySpacingMax = float.Parse(oChildNode.InnerText, CultureInfo.InvariantCulture);
            }
        }

        return parameters;
    }
}

[System.Serializable]
public class EndWallBaySpacings
{
    public EEndWallBaySpacingType spacingType;

    [SerializeField, HideInInspector]
    private List<float> baySpacings = new List<float>();

    #region new added
    int m_NumBays;
    /// <summary>
    /// Scratch output of the calculators: m_bayspaces holds the bays of one half of the end wall,
    /// and m_NumBays says how many leading entries are valid.
    /// </summary>
    double[] m_bayspaces = new double[40];
    #endregion

    public List<float> BaySpacings
    {
        get { return baySpacings; }
    }

    #region Functions
    public static EndWallBaySpacings CreateFromXml(XmlNode a_rSpacingsXmlNode)
    {
        EndWallBaySpacings parameters = new EndWallBaySpacings();

        string sInnerText = a_rSpacingsXmlNode.InnerText;

        // List is the default type. It changes only when the whole inner text equals the name of
        // an enum value below Count, such as "CenterSpacing".
        parameters.spacingType = EEndWallBaySpacingType.List;
        for (int i = 0; i < (int)EEndWallBaySpacingType.Count; ++i)
        {
            EEndWallBaySpacingType eSpacingType = (EEndWallBaySpacingType)i;
            if (sInnerText == eSpacingType.ToString())
            {
                parameters.spacingType = eSpacingType;
                break;
            }
        }
        switch (parameters.spacingType)
        {
            case EEndWallBaySpacingType.List:
                // For example, "3|4.5|3" gives 3, 4.5 and 3. A piece that fails to parse,
                // including an empty piece from a trailing '|', is logged and skipped, so the rest
                // of the list is still kept.
                string[] splitValues = sInnerText.Split('|');
                foreach (string sValue in splitValues)
                {
                    float fValue;
                    if (float.TryParse(sValue, NumberStyles.Float, CultureInfo.InvariantCulture, out fValue))
                    {
                        parameters.baySpacings.Add(fValue);
                    }
                    else
                    {
                        Debug.LogWarning("Can't parse spacing values : " + sInnerText);
                    }
                }
                break;
        }
        return parameters;
    }

    public void Compute()
    {
        // List spacings are left untouched. Both computed types read the current building width
        // and overwrite BaySpacings, so Compute must be called again after the width changes.
        switch (spacingType)
        {
            case EEndWallBaySpacingType.CenterSpacing:
                float span = BuildingShapeAndDimensions.Instance.Width;
                CalcNoCenterPA_PN(span);
                ReplaceBaySpacingsWithCalculatedValue(true, true);
                break;
            case EEndWallBaySpacingType.ColumnSpacing:
                span = BuildingShapeAndDimensions.Instance.Width;
                CalcCenterPA_PN(span);
                ReplaceBaySpacingsWithCalculatedValue(true, false);
                break;
        }
    }

    #endregion

    // replace baySpacing(type list) values with calculated values
    private void ReplaceBaySpacingsWithCalculatedValue(bool a_bMirror, bool a_bMergeMiddle)
    {
        // Worked example: half bays [3, 4.5, 2.5] with mirror and merge give 3, 4.5, 5, 4.5, 3.
        // The last half bay is doubled into a single middle bay and skipped when mirroring.
        // Without merge the result is 3, 4.5, 2.5, 2.5, 4.5, 3.
        baySpacings.Clear();
        for (int i = 0; i < m_NumBays; i++)
        {
            if (i == m_NumBays - 1 && a_bMergeMiddle)
            {
                baySpacings.Add((float)m_bayspaces[i] * 2);
            }
            else
            {
                baySpacings.Add((float)m_bayspaces[i]);
            }
        }
        if (a_bMirror)
        {
            for (int i = m_NumBays - 1; i >= 0; i--)
            {
                if (i == m_NumBays - 1 && a_bMergeMiddle)
                {
                    continue;
                }
                else
                {
                    baySpacings.Add((float)m_bayspaces[i]);
                }
            }
        }
    }


    #region Compute

    private bool CalcCenterPA_PN(double span)
    {      
        // PIN_P holds the span breakpoints that choose a row of beginArray. The bay at step k of
        // that row is lengths[beginArray[range] + k].
        double[] PIN_P = { 10, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 45, 48, 0.0 };
        double[] lengths = { 0, 3.0, 4.5, 4.5, 6.0, 3.0, 4.5, 4.5, 4.5, 4.5, 6.0, 6.0, 6.0, 4.5, 4.5, 4.5, 4.5, 4.5, 6.0, 4.5, 6.0, 6.0, 6.0, 6.0, 6.0 };

        int[] beginArray = { 0, 1, 2, 3, 4, 5, 7, 9, 11, 13, 16, 19, 22 };
        int range;
        double x;
        double sum;
        int i;
        int j = 0;
        int loopGoing = 1;
        int sup = 0;
        int pitchColNum = 0;
        sum = 0;
        x = 0;

        // Short spans get a single half bay. After mirroring without merge, a span of 10 becomes
        // two bays of 5.
        if (LessEqual(span, 12))
        {
            m_bayspaces[0] = span / 2;
            m_NumBays = 1;
            
            return true;
        }
        else
        {
            range = 0;
        }

        /* each loop goes round the PIN_P for-loop and then -12 option until the range is found
        OR until the cofactor is high enough (21 * number of times round (eg 42 after 2 loops)) */

        while (range == 0)
        {
            for (i = 0; i < 14; i++)
            {
                // Finds range with PIN_P[range] < span <= PIN_P[range + 1]. A span above 48 is
                // reduced by 12 and searched again. x counts every subtraction, including the one
                // made on the successful pass, so x is 1 when the first pass matches.
                if (span > PIN_P[i] && LessEqual(span, PIN_P[i + 1]))
                {
                    range = i;
                    break;
                }
            }

            span -= 12;
            x++;
        }
        // Restores the original span after the search.
        span += x * 12;

        while (loopGoing != 0)
        {
            if (j <= 2)
            {
                // Only the first three half bays come from the table; later ones are added as 6 by
                // the sup == 3 branch.
                m_bayspaces[j] = lengths[beginArray[range] + pitchColNum];
            }
            for (i = 0; i <= j; i++)
            {
                sum += m_bayspaces[i];
            }
            // The sum is rebuilt from scratch on each pass. Example, span 20: range is 3, the
            // first bay is lengths[3] = 4.5, and the remainder (20 - 9) / 2 = 5.5 is at most
            // 6.001, so the half bays are 4.5 and 5.5, mirrored to 4.5, 5.5, 5.5, 4.5.
            if (LessEqual(((span - (2 * sum)) / 2), 6.001))
            {
                m_bayspaces[j + 1] = (span - (2 * sum)) / 2;
                loopGoing = 0;
                sum = 0;
                m_NumBays = j + 2;
            }
            else
            {
                sup++;
                sum = 0;
                // On the third miss, one extra 6 bay is appended for each 12 subtracted beyond the
                // first during the range search.
                if (x > 1 && sup == 3)
                {
                    for (i = 1; i <= (x - 1); i++)
                    {
                        j++;
                        m_bayspaces[j] = 6;
                        m_NumBays = j + 1;
                    }
                }
                if (sup != 3)
                {
                    j++;
                    pitchColNum++;
                }
            }
        }



        return true;
    }

    private bool CalcNoCenterPA_PN(double span)
    {
        int range = 0;
        double i = 0;
        int m;
        int j = 0;
        int pitchColNum = 0;
        double sum = 0;
        int loopGoing = 1;
        int sup = 0;
        double[] PIN_P = { 10, 12, 15, 18, 21, 24, 27, 30, 33, 36, 39, 42, 0.0 };
        double[] lengths = { 3.0, 4.5, 6.0, 3.0, 4.5, 4.5, 4.5, 4.5, 6.0, 6.0, 6.0, 4.5, 4.5, 4.5, 4.5, 4.5, 6.0, 4.5, 6.0, 6.0, 6.0, 6.0, 6.0 };
        int[] beginArray = { 0, 1, 2, 3, 5, 7, 9, 11, 14, 17, 20, 20, 20 };
        double halfSpan = span / 2;
        // Spans under 12 go to the non-standard calculator with a fixed 1.5 spacing.
        if (halfSpan < 6)
        {
            return CalcNoCenterNoStd(span, 1.5);
        }

        if (LessEqual(span,10.0))
        {
            m_bayspaces[0] = 3;
            m_bayspaces[1] = halfSpan - 3;
            m_NumBays = 2;
            return true;
        }

        // The same 12-step range search as CalcCenterPA_PN, but without breaking inside the for
        // loop; the PIN_P intervals do not overlap, so at most one index matches.
        while (range == 0)
        {
            if (LessEqual(span, 12))
            {
                span -= 12;
                range = 0;
                i++;
                break;
            }
            for (m = 0; m < 12; m++)
            {
                if (span > PIN_P[m] && LessEqual(span, PIN_P[m + 1]))
                {
                    range = m;
                }
            }
            span -= 12;
            i++;
        }
        span += i * 12;

        while (loopGoing != 0)
        {
            if (j <= 2)
            {
                m_bayspaces[j] = lengths[beginArray[range] + pitchColNum];
            }
            for (m = 0; m <= j; m++)
            {
                sum += m_bayspaces[m];
            }
            // The remainder is tested against 3.001, and the final half bay is halfSpan minus the
            // sum. Example, span 20: range 3 gives a first bay of 3, whose remainder of 7 is too
            // large; the next bay is 4.5, whose remainder of 2.5 fits. The last half bay is 10 -
            // 7.5 = 2.5, and mirroring with merge gives 3, 4.5, 5, 4.5, 3.
            if (LessEqual((span - 2 * sum) / 2, 3.001))
            {
                m_bayspaces[j + 1] = halfSpan - sum;
                loopGoing = 0;
                sum = 0;
                m_NumBays = j + 2;
            }
            else
            {
                sup++;
                sum = 0;
                if (i > 1 && sup == 3)
                {
                    for (m = 1; m <= i - 1; m++)
                    {
                        j++;
                        m_bayspaces[j] = 6;
                        m_NumBays = j + 1;
                    }
                }
                if (sup != 3)
                {
                    j++;
                    pitchColNum++;
                }
            }
        }

        return true;
    } //calcNoCenterPA_PN


    private bool CalcNoCenterNoStd(double span, double purlin_spacing)
    {
        double rFactor;
        double lFactor;
        double lrHalfSpan;
        double purlin_spacingm;
        int n = 0;
        int j = 0;
        int a = 1;
        int loopGoing = 0;
        int m;
        bool cont = false;

        // Equal compares exactly, so purlin_spacing must match these literals exactly to pick a
        // branch. Values above 1.5 are then overridden by the next block whatever branch ran.
        if (Equal(purlin_spacing, 1.35) || Equal(purlin_spacing, 1.2) || Equal(purlin_spacing, 0.6) || Equal(purlin_spacing, 1.05))
        {
            purlin_spacingm = 3 * purlin_spacing;
            lFactor = 4 * purlin_spacing;
        }
        else if (Equal(purlin_spacing, 1.5) || Equal(purlin_spacing, 0.75))
        {
            purlin_spacingm = 3 * purlin_spacing;
            lFactor = 2 * purlin_spacing;
        }
        else
        {
            purlin_spacingm = 5 * purlin_spacing;
            lFactor = 6 * purlin_spacing;
        }
        if (purlin_spacing > 1.5)
        {
            purlin_spacingm = 2 * purlin_spacing;
            lFactor = 2 * purlin_spacing;
        }
        if (Equal(purlin_spacing, 0.6) || Equal(purlin_spacing, 0.75))
        {
            purlin_spacingm *= 2;
            lFactor *= 2;
        }

        // A remainder between rFactor and lrHalfSpan (1.35 to 3.75) is accepted as the final half
        // bay.
        rFactor = 1.35;// FRAME
        lrHalfSpan = 3.25 + 0.5;

        double range = span / 2;
        // m caps the bay count. Once the count exceeds m, the first attempt is dropped and one
        // retry is made with a first bay and lFactor chosen per spacing. If the retry also exceeds
        // m, the whole half span becomes a single bay.
        m = (int)(span / purlin_spacingm) + 1;
        m_bayspaces[0] = purlin_spacingm;
        m_NumBays = 1;
        double sum = purlin_spacingm;

        while (cont == false)
        {
            if (GreaterEqual(range - sum, rFactor) && LessEqual(range - sum, lrHalfSpan))
            {
                m_bayspaces[m_NumBays] = range - sum;
                m_NumBays++;

                cont = true;
                break;
            }
            if ((range - sum) < rFactor)
            {
                m_bayspaces[a] = purlin_spacingm;
                sum = 0;
                for (j = 0; j <= a; j++)
                {
                    sum += m_bayspaces[j];
                }
                a++;
                m_NumBays = a;
                n = a - 1;
            }
            if ((range - sum) > lrHalfSpan)
            {
                n++;
                m_bayspaces[n] = lFactor;
                sum += m_bayspaces[n];
                m_NumBays++;
            }
            if (m_NumBays > m)
            {
                if (loopGoing == 1)
                {
                    // Example with span 11 and spacing 1.5: the half span is 5.5 and m is 3. The
                    // first attempt keeps adding 4.5 bays until there are four, then retries with
                    // a first bay of 3; the remainder 2.5 fits, giving half bays 3 and 2.5, merged
                    // to 3, 5, 3.
                    m_bayspaces[0] = range;
                    m_NumBays = 1;
                    return true;
                }
                loopGoing = 1;
                n = 0;
                a = 1;
                if (Equal(purlin_spacing, 1.35))
                {
                    m_bayspaces[n] = 2.7;
                    lFactor = 4.05;
                }
                if (Equal(purlin_spacing, 0.6))
                {
                    m_bayspaces[n] = 3;
                    lFactor = 3.6;
                }
                if (Equal(purlin_spacing, 1.05))
                {
                    m_bayspaces[n] = 4.2;
                    lFactor = 4.2;
                }
                if (Equal(purlin_spacing, 0.9))
                {
                    m_bayspaces[n] = 2.7;
                    lFactor = 4.5;
                }
                if (Equal(purlin_spacing, 1.2))
                {
                    m_bayspaces[n] = 2.4;
                    lFactor = 3.6;
                }
                if (Equal(purlin_spacing, 1.5) || Equal(purlin_spacing, 0.75))
                {
                    m_bayspaces[n] = 3;
                    lFactor = 4.5;
                }
                purlin_spacingm = m_bayspaces[n];
                m_NumBays = 1;
                sum = m_bayspaces[n];
                m = (int)(span / purlin_spacingm) + 1;
            }
        }

        return true;
    }//calcNoCenterNoStd
    #endregion

    #region sm and preprocessor

    private bool Equal(double a, double b)
    {
        // Plain comparisons with no tolerance; the calculators build any margin into their
        // thresholds, such as 6.001 and 3.001.
        return a == b;
    }

    private bool LessEqual(double a, double b)
    {
        return a <= b;
    }

    private bool GreaterEqual(double a, double b)
    {
        return a >= b;
    }

    #endregion
}

[System.Serializable]
public class CategoryBayParameters
{
    public ESizeCategory sizeCategory;

    public SideWallBaySpacings sideWallBaySpacings;
    public List<EndWallBaySpacings> endWallBaySpacingsList = new List<EndWallBaySpacings>();

    public static CategoryBayParameters CreateFromXml(XmlNode a_rCategoryXmlNode)
    {
        CategoryBayParameters oParameters = new CategoryBayParameters();
        // The element's own name must be an ESizeCategory member name; otherwise Enum.Parse
        // throws.
        oParameters.sizeCategory = (ESizeCategory)System.Enum.Parse(typeof(ESizeCategory), a_rCategoryXmlNode.Name);

        foreach (XmlNode oChildNode in a_rCategoryXmlNode.ChildNodes)
        {
            if (oChildNode.Name == "SideWallBaySpacings")
            {
                oParameters.sideWallBaySpacings = SideWallBaySpacings.CreateFromXml(oChildNode);
            }
            else if (oChildNode.Name == "EndWallBaySpacings")
            {
                // Every child element of EndWallBaySpacings becomes one entry, in document order.
                foreach (XmlNode oEndChildNode in oChildNode.ChildNodes)
                {
                    oParameters.endWallBaySpacingsList.Add(EndWallBaySpacings.CreateFromXml(oEndChildNode));
                }
            }
        }

        return oParameters;
    }
}
