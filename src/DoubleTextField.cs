/*
 * Text field for double values. One hook keeps only the first number-like run of the raw input.
 * The other parses the text, clamps it into [min, max] and rewrites it with parseFormat, caching
 * the value for DoubleValue.
 */
using UnityEngine;
using System.Globalization;
using System.Text.RegularExpressions;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/DoubleTextField")]
public class DoubleTextField : TextField
{
    public double min = double.NegativeInfinity;
    public double max = double.PositiveInfinity;
    public string parseFormat = string.Empty;

    private double m_dDoubleValue;

    public double DoubleValue
    {
        get
        {
            return m_dDoubleValue;
        }
    }

    protected override string FormatInputText(string a_oTextInput)
    {
        string l_oText;

        // Every part of the pattern is optional, so the first match can be empty: "12.5x" gives
        // "12.5", but "x1" gives "" because an empty match is found at index 0.
        Regex l_oRegex = new Regex(@"[-+]?[0-9]*[.,]?[0-9]*");
        l_oText = l_oRegex.Match(a_oTextInput).Value;
        return l_oText;
    }

    protected override string FormatValidatedText(string a_oTextInput)
    {        
        // A comma is accepted as the decimal separator: "3,5" becomes "3.5" and parses as 3.5
        // under the invariant culture.
        a_oTextInput = a_oTextInput.Replace(",", ".");

        string l_oText;

        double l_dValue;
        if (double.TryParse(a_oTextInput, NumberStyles.Float, CultureInfo.InvariantCulture, out l_dValue))
        {
            m_dDoubleValue = l_dValue;
            ConstraintDoubleValue();
            l_oText = m_dDoubleValue.ToString(parseFormat);
        }
        else
        {
            // On failure the value is 0.0 and is not clamped, even when min is above zero.
            m_dDoubleValue = 0.0;
            l_oText = string.Empty;
        }

        return l_oText;
    }

    // Private

    private void ConstraintDoubleValue()
    {
        if (m_dDoubleValue < min)
        {
            m_dDoubleValue = min;
        }
        else if (m_dDoubleValue > max)
        {
            m_dDoubleValue = max;
        }
    }
}
