/*
 * Shows one arc pillar piece, chosen by side and type, as a child object on the "Interior" layer.
 * It takes its mesh and material from the BuildingArcPillarMesh singleton. In edit mode it
 * refreshes them every frame. It switches itself on or off according to the selected size
 * category.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/ArcPillar/BuildingArcPillarElementMeshInstance")]
[ExecuteInEditMode]
public class BuildingArcPillarElementMeshInstance : MonoBehaviour
{
    // ---------------------------------------------------------------------------------------------
    // Constants

    private const string mc_oRenderLayerName = "Interior";

    // ---------------------------------------------------------------------------------------------

    public EArcPillarSide pillarSide;
    public EArcPillarType pillardType;

    // ---------------------------------------------------------------------------------------------

    public void Initialize(EArcPillarSide a_ePillarSide, EArcPillarType a_ePillarType)
    {
        this.pillarSide = a_ePillarSide;
        this.pillardType = a_ePillarType;
        
        EnsureMaterialAndMeshAreUpToDate();
    }

    // ---------------------------------------------------------------------------------------------

    public void UpdateCreation()
    {
        gameObject.SetActive(IsVisible());
    }

    // ---------------------------------------------------------------------------------------------

    private bool IsVisible()
    {
        // XXXL and every larger category hide all pieces.
        if (SizeCategory.Instance.SelectedSizeCategory >= ESizeCategory.XXXL)
        {
            return false;
        }

        // Bar and Roof show only below M2, and Truss shows only from M2 up. Any other type, such
        // as Base, stays visible below XXXL. For example, at M2 a Truss element is shown and a Bar
        // is hidden.
        if (pillardType == EArcPillarType.Bar || pillardType == EArcPillarType.Roof)
        {
            if (SizeCategory.Instance.SelectedSizeCategory >= ESizeCategory.M2)
            {
                return false;
            }
        }
        else if (pillardType == EArcPillarType.Truss)
        {
            if (SizeCategory.Instance.SelectedSizeCategory < ESizeCategory.M2)
            {
                return false;
            }
        }

        return true;
    }

    // ---------------------------------------------------------------------------------------------

    private void Update()
    {
        // Runs only in edit mode. In play mode the mesh and material are set only when Initialize
        // is called.
        if (!Application.isPlaying)
        {
            EnsureMaterialAndMeshAreUpToDate();
        }
    }

    // ---------------------------------------------------------------------------------------------

    private void EnsureMaterialAndMeshAreUpToDate()
    {
        gameObject.layer = LayerMask.NameToLayer(mc_oRenderLayerName);

        BuildingArcPillarMesh oArcPillarMesh = BuildingArcPillarMesh.Instance;
        // Without the singleton the components are left unchanged. In edit mode the next Update
        // tries again.
        if (oArcPillarMesh != null)
        {
            Mesh oMesh = oArcPillarMesh.GetMesh(pillarSide, pillardType);
            BuildingMeshUtility.EnsureMeshFilterHasTheBuildingMesh(gameObject, oMesh);

            Material oMaterial = oArcPillarMesh.GetMaterial(pillardType);
            BuildingMeshUtility.EnsureMeshRendererHasTheBuildingMaterial(gameObject, oMaterial);
        }
    }
}
