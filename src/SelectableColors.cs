using System.Collections.Generic;
using UnityEngine;

// Colours that the user picks from their parameters: the chosen value index per colour,
// applied by the subclass to what it renders
[AddComponentMenu("PrivozaSmallBuildings/Building/Colors/SelectableColors")]
public abstract class SelectableColors : MonoBehaviour
{
	// The chosen value index of each colour
	List<int> m_oColorValueIndices = new List<int>();
	
	// A copy of the chosen indices; setting them applies them
	public List<int> ColorValueIndices
	{
		get
		{
			return new List<int>(m_oColorValueIndices);
		}
		set
		{
			m_oColorValueIndices.Clear();
			m_oColorValueIndices.AddRange(value);
			ApplyColors();
		}
	}
	
	// The parameters of each colour; with a_bNullIfNoChoice, a colour with no choice gives null
	// (the list keeps one entry a colour)
	public List<ColorsParameters> GetColorParametersList(bool a_bNullIfNoChoice = false)
	{
		List<ColorsParameters> oColorParametersList = new List<ColorsParameters>();
		foreach (ColorsParameters rColorsParameters in GetColorsParameters())
		{
			if (a_bNullIfNoChoice && rColorsParameters.HasColorChoice == false)
			{
				oColorParametersList.Add(null);
			}
			else
			{
				oColorParametersList.Add(rColorsParameters);
			}
		}
		return oColorParametersList;
	}
	
	public int GetColorValueIndex(int a_iColorIndex)
	{
		return m_oColorValueIndices[a_iColorIndex];
	}
	
	// Records the choice and applies it
	public void SetColor(int a_iColorIndex, int a_iColorValueIndex)
	{
		m_oColorValueIndices[a_iColorIndex] = a_iColorValueIndex;
		ApplyColor(a_iColorIndex, GetColorsParameters()[a_iColorIndex].ColorsList[a_iColorValueIndex].color);
	}
	
	// The parameters of each colour, in colour index order
	protected abstract List<ColorsParameters> GetColorsParameters();
	
	// Gives the colour to what renders it
	protected abstract void ApplyColor(int a_iColorIndex, Color a_oColor);
	
	// Fits the chosen indices to the parameters (one a colour, each within its list) and applies them all
	protected void ApplyColors()
	{
		List<ColorsParameters> rColorsParametersList = GetColorsParameters();
		int iColorCount = rColorsParametersList.Count;
		
		if (m_oColorValueIndices.Count > iColorCount)
		{
			m_oColorValueIndices.RemoveRange(iColorCount, m_oColorValueIndices.Count - iColorCount);
		}
		while (m_oColorValueIndices.Count < iColorCount)
		{
			m_oColorValueIndices.Add(0);
		}
		
		for (int iColorIndex = 0; iColorIndex < iColorCount; ++iColorIndex)
		{
			List<ColorItem> rColorsList = rColorsParametersList[iColorIndex].ColorsList;
			int iColorValueIndex = Mathf.Clamp(m_oColorValueIndices[iColorIndex], 0, rColorsList.Count - 1);
			m_oColorValueIndices[iColorIndex] = iColorValueIndex;
			ApplyColor(iColorIndex, rColorsList[iColorValueIndex].color);
		}
	}
}
