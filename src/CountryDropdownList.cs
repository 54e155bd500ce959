/*
 * Fills a dropdown with an empty first slot followed by the country names; on each language change
 * it sets that slot to the localized selection prompt and re-sorts the list.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/Control/CountryDropdownList")]
public class CountryDropdownList : MonoBehaviour
{
    public DropdownList dropdownList;

    void Awake()
    {
        // Initialize with no value
        dropdownList.itemNames.Add(string.Empty);

        dropdownList.itemNames.AddRange(Parameters_Countries.Instance.CountryNames);

        Language.onLanguageChange += OnLanguageChange;
        // Called once at start so the prompt appears right away.
        OnLanguageChange();
    }

    void OnDestroy()
    {
        Language.onLanguageChange -= OnLanguageChange;
    }

    private void OnLanguageChange()
    {
        dropdownList.itemNames[0] = Localisation.GetString("Localisation_BuildingSiteLocation_Country_Select");
        dropdownList.Sort();
    }
}
