/*
 * Keeps eight child pillar element objects under this object, one for each type and side. It adds
 * missing ones, removes extras, and then names and initializes each one. Update only checks that
 * the list exists and has the right length. Visibility is refreshed through UpdateCreation, either
 * when it is called directly or when SizeCategory raises its selection event.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/ArcPillar/BuildingArcPillarMeshInstance")]
[ExecuteInEditMode]
public class BuildingArcPillarMeshInstance : MonoBehaviour
{
    // ---------------------------------------------------------------------------------------------
    // Constants

    private const int mc_iArcPillarTypeCount = 4;
    /// <summary>
    /// 4 types × 2 sides give the 8 elements that ElementCount returns.
    /// </summary>
    private const int mc_iArcPillarSideCount = 2;

    // ---------------------------------------------------------------------------------------------
    // Fields

    [SerializeField]
    [HideInInspector]
    private List<BuildingArcPillarElementMeshInstance> m_oArcPillarElementMeshInstances = null;

    // ---------------------------------------------------------------------------------------------
    // Properties

    private int ElementCount
    {
        get
        {
            return mc_iArcPillarTypeCount * mc_iArcPillarSideCount;
        }
    }

    // ---------------------------------------------------------------------------------------------

    public void ForceRecreate()
    {
        // Runs creation again. Existing elements are kept and set up again, not replaced.
        this.Initialize();
    }

    // ---------------------------------------------------------------------------------------------

    public void Initialize()
    {
        CreatePillarElements();
    }

    // ---------------------------------------------------------------------------------------------

    public void UpdateCreation()
    {
        // Makes sure the list has eight entries before indexing into it.
        CreateIfNeeded();
        int iPillarTypeCount = mc_iArcPillarTypeCount;
        int iPillarSideCount = mc_iArcPillarSideCount;

        for (int iPillarTypeIndex = 0; iPillarTypeIndex < iPillarTypeCount; iPillarTypeIndex++)
        {
            for (int iPillarSideIndex = 0; iPillarSideIndex < iPillarSideCount; iPillarSideIndex++)
            {
                // Elements are stored by side first: index = side × 4 + type. For example, side 1
                // and type 2 give 6.
                int iElementIndex = iPillarSideIndex * iPillarTypeCount + iPillarTypeIndex;
                BuildingArcPillarElementMeshInstance oArcPillarElement = m_oArcPillarElementMeshInstances[iElementIndex];
                oArcPillarElement.UpdateCreation();              
            }
        }
    }

    private void Awake()
    {
        // Subscribed here and removed in OnDestroy. SizeCategory.Instance must exist when this
        // runs.
        SizeCategory.Instance.onSizeCategorySelection += OnSizeCategorieSelection;
    }

    private void OnDestroy()
    {
        // The size category object may already be gone during teardown, so the unsubscribe is
        // skipped in that case.
        if (SizeCategory.Instance != null)
        {
            SizeCategory.Instance.onSizeCategorySelection -= OnSizeCategorieSelection;
        }
    }

    private void Update()
    {
        // Repairs only the list's existence and length. Visibility is not refreshed here.
        CreateIfNeeded();
    }


    private void OnSizeCategorieSelection()
    {
        UpdateCreation();
    }
    

    // ---------------------------------------------------------------------------------------------

    private void CreateIfNeeded()
    {
        // A list of the right length that holds null entries passes this test. Null slots are
        // replaced only when CreatePillarElements runs.
        if (m_oArcPillarElementMeshInstances == null ||
            m_oArcPillarElementMeshInstances.Count != ElementCount)
        {
            CreatePillarElements();
        }
    }

    // ---------------------------------------------------------------------------------------------

    private void CreatePillarElements()
    {
        if (m_oArcPillarElementMeshInstances == null)
        {
            m_oArcPillarElementMeshInstances = new List<BuildingArcPillarElementMeshInstance>();
        }

        int iPillarTypeCount = mc_iArcPillarTypeCount;  // arc pillar types count       
        int iPillarSideCount = mc_iArcPillarSideCount;

        int iComputedArcPillarElementCount = ElementCount;

        //remove too much elements
        int iActualArcPillarElementCount = m_oArcPillarElementMeshInstances.Count;

        // Trims from the end back to index 8.
        if (iActualArcPillarElementCount > iComputedArcPillarElementCount)
        {
            for (int iElementIndex = iActualArcPillarElementCount - 1; iElementIndex >= iComputedArcPillarElementCount;
                    iElementIndex--)
            {
                DestroyPillarElement(m_oArcPillarElementMeshInstances[iElementIndex]);
                m_oArcPillarElementMeshInstances.RemoveAt(iElementIndex);
            }
        }
        //Create new if needed
        else
        {
            if (iActualArcPillarElementCount < iComputedArcPillarElementCount)
            {
                for (int iElementIndex = iActualArcPillarElementCount;
                        iElementIndex < iComputedArcPillarElementCount; iElementIndex++)
                {
                    // Appends new elements until there are eight.
                    m_oArcPillarElementMeshInstances.Add(CreatePillarElement());
                }
            }
        }

        //verify

        for (int iPillarTypeIndex = 0; iPillarTypeIndex < iPillarTypeCount; iPillarTypeIndex++)
        {
            for (int iPillarSideIndex = 0; iPillarSideIndex < iPillarSideCount; iPillarSideIndex++)
            {
                int iElementIndex = iPillarSideIndex * iPillarTypeCount + iPillarTypeIndex;
                BuildingArcPillarElementMeshInstance oArcPillarElement = m_oArcPillarElementMeshInstances[iElementIndex];
                // A null slot, including a destroyed element since Unity's == null is true for it,
                // is refilled in place.
                if (oArcPillarElement == null)
                {
                    oArcPillarElement = CreatePillarElement();
                    m_oArcPillarElementMeshInstances[iElementIndex] = oArcPillarElement;
                }
                        
                // Every element is initialized again on each run, which also refreshes its mesh,
                // material and layer.
                SetupPillarElement((EArcPillarSide)iPillarSideIndex, (EArcPillarType)iPillarTypeIndex,
                                   oArcPillarElement);
            }
        }
    }

    // ---------------------------------------------------------------------------------------------

    private BuildingArcPillarElementMeshInstance CreatePillarElement()
    {
        BuildingArcPillarElementMeshInstance oArcPillarElement = 
            gkComponentUtility.Build<BuildingArcPillarElementMeshInstance>(this.gameObject);

        GameObject oArcPillarElementObject = oArcPillarElement.gameObject;
        // The element gets a MeshFilter and a MeshRenderer for the mesh and material that
        // Initialize then sets.
        oArcPillarElementObject.AddComponent<MeshFilter>();
        oArcPillarElementObject.AddComponent<MeshRenderer>();

        return oArcPillarElement;
    }

    // ---------------------------------------------------------------------------------------------

    private void DestroyPillarElement(BuildingArcPillarElementMeshInstance a_rPillarElement)
    {
        if (a_rPillarElement == null)
        {
            return;
        }

        // Uses the deferred Destroy in play mode and DestroyImmediate in edit mode, where Destroy
        // cannot be used.
        if (Application.isPlaying)
        {
            Destroy(a_rPillarElement);
        }
        else
        {
            DestroyImmediate(a_rPillarElement);
        }
    }

    // ---------------------------------------------------------------------------------------------

    private void SetupPillarElement(EArcPillarSide a_ePillarSide, EArcPillarType a_ePillarType,
                                    BuildingArcPillarElementMeshInstance a_rPillarElement)
    {
        //set pillar element name
        a_rPillarElement.name = "ArcPillar_" + a_ePillarSide + "_" + a_ePillarType;

        // The element name is built from the enum names, for example "ArcPillar_Left_Base".
        a_rPillarElement.Initialize(a_ePillarSide, a_ePillarType);
    }

    
}
