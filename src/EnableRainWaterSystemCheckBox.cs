using UnityEngine;

/// <summary>
/// Component used to enable or disable the rain water system
/// </summary>
[AddComponentMenu("PrivozaSmallBuildings/UI/Control/EnableRainWaterSystem")]
public class EnableRainWaterSystemCheckBox : MonoBehaviour
{
    public CheckBox checkBox;

    // Monobehaviour.
    void Awake()
    {
        checkBox.onCheck += OnCheck;
        UpdateCheckBox();
    }

    // Monobehaviour.
    void OnDestroy()
    {
        checkBox.onCheck -= OnCheck;
    }

    // Monobehaviour.
    void OnEnable()
    {
        UpdateCheckBox();
    }

    void OnCheck(bool a_bCheck)
    {
        BuildingShapeAndDimensions.Instance.RainWaterSystem = a_bCheck;
    }

    void UpdateCheckBox()
    {
        checkBox.Check = BuildingShapeAndDimensions.Instance.RainWaterSystem;
    }
}
