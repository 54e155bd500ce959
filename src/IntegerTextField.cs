/*
 * Text field for int values. One hook keeps the first signed run of digits. The other parses it,
 * clamps it into [min, max] and reformats it with parseFormat, caching the result for
 * IntegerValue.
 */
using UnityEngine;
using System.Text.RegularExpressions;

[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/IntegerTextField")]
public class IntegerTextField : TextField
{
    public int min = int.MinValue;
    public int max = int.MaxValue;
    public string parseFormat = string.Empty;

    private int m_iIntegerValue;

    public int IntegerValue
    {
        get
        {
            return m_iIntegerValue;
        }
    }

    protected override string FormatInputText(string a_oTextInput)
    {
        string l_oText;

        // Update text that user sees (only ints: the first one, or the minus that starts it).
        Regex l_oRegex = new Regex(@"-?[0-9]+|^-");
        // Example: "ab-12cd34" gives "-12", a lone "-" at the start is kept, and "abc" gives "".
        l_oText = l_oRegex.Match(a_oTextInput).Value;
        return l_oText;
    }

    protected override string FormatValidatedText(string a_oTextInput)
    {
        a_oTextInput = a_oTextInput.Replace(",", ".");

        string l_oText;

        // Update text that user sees (only ints).        
        int l_iValue;
        // After the comma swap, "1,5" becomes "1.5", which int.TryParse rejects; values outside
        // the int range are rejected too. Both cases end with value 0 and empty text.
        if (int.TryParse(a_oTextInput, out l_iValue))
        {
            m_iIntegerValue = l_iValue;
            ConstraintIntegerValue();
            l_oText = m_iIntegerValue.ToString(parseFormat);
        }
        else
        {
            m_iIntegerValue = 0;
            l_oText = string.Empty;
        }

        return l_oText;
    }

    // Private

    private void ConstraintIntegerValue()
    {
        if (m_iIntegerValue < min)
        {
            m_iIntegerValue = min;
        }
        else if (m_iIntegerValue > max)
        {
            m_iIntegerValue = max;
        }
    }
}
