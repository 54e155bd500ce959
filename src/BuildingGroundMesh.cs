/*
 * Scales this object's transform in X and Z to the building's footprint plus a margin. It
 * recomputes on every shape change, and on each OnUpdate when square, size or ratio differ from
 * the values used last.
 */
using UnityEngine;

/*
 * PrivozaSmallBuildings/Building/Mesh/BuildingGroundMesh
 * 
 * Zprostředkuje přizpusobeni mesh podkladu, délku a sířku podle rozměrů budovy.
 */
[ExecuteInEditMode]
[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/BuildingGroundMesh")]
public class BuildingGroundMesh : BuildingShapeAndDimensionsAttribute
{
    // ---------------------------------------------------------------------------------------------

    public bool square;

    [HideInInspector]
    [SerializeField]
    private bool m_bSquareLast = false;

    // ---------------------------------------------------------------------------------------------

    public float size = 1.0f;

    [HideInInspector]
    [SerializeField]
    private float m_fSizeLast = 0.0f;

    // ---------------------------------------------------------------------------------------------

    public float ratio = 1.0f;

    [HideInInspector]
    [SerializeField]
    private float m_fRatioLast = 0.0f;

    // ---------------------------------------------------------------------------------------------

    protected override void OnUpdate()
    {
        // The stored last values start at false and 0, so the first OnUpdate recomputes unless
        // size and ratio are 0.
        if (square != m_bSquareLast || size != m_fSizeLast || ratio != m_fRatioLast)
        {
            UpdateDimension();
        }
    }

    // ---------------------------------------------------------------------------------------------

    protected override void OnShapeOrDimensionChange()
    {
        UpdateDimension();
    }

    // ---------------------------------------------------------------------------------------------

    private void UpdateDimension()
    {
        BuildingShapeAndDimensions oShapeAndDimensions = BuildingShapeAndDimensions.Instance;
        Vector3 f3LocalScale = transform.localScale;
        
        // With square set, X follows Length like Z does, before size and ratio are applied.
        if (this.square)
            f3LocalScale.x = oShapeAndDimensions.Length;
        else
            f3LocalScale.x = oShapeAndDimensions.Width;

        // For example, width 4, length 6, size 1 and ratio 1.5, not square, give X = (4 + 1) × 1.5
        // = 7.5 and Z = 7. The ratio affects only X, and Y keeps its current value.
        f3LocalScale.x += this.size;
        f3LocalScale.x *= this.ratio;
        f3LocalScale.z = oShapeAndDimensions.Length + this.size;

        transform.localScale = f3LocalScale;

        m_bSquareLast = square;
        m_fSizeLast = size;
        m_fRatioLast = ratio;
    }
}
