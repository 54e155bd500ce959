/*
 * Singleton component that builds the left and right arc pillar meshes (base, roof, bar and truss)
 * from source meshes. It reshapes them to the building's width, height, roof angle and panel
 * thickness. OnInitialize creates two creators per type, indexed by side, and shapes them straight
 * away. UpdateShapeAndDimensions computes the outer corner points and passes them, side by side,
 * to UpdateSidePillar, which positions the vertex groups in every creator. Update runs the rebuild
 * again whenever the inspector dimensions differ from the copy stored by the last rebuild. Element
 * instances read the results through GetMesh and GetMaterial.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/Building/Mesh/ArcPillar/BuildingArcPillarMesh")]
[ExecuteInEditMode]
public class BuildingArcPillarMesh : BuildingShapeAndDimensionsAttribute
{
    // ---------------------------------------------------------------------------------------------
    // Constants

    private const int mc_iArcPillarSideCount = 2;

    /// <summary>
    /// A serialized set of size values. EqualTo and CopyTo let the mesh compare the current values
    /// with those used at the last rebuild.
    /// </summary>
    [System.Serializable]
    public class Dimensions
    {
        public float pillarWidth = 1.0f;    //sirka

        public float pillarDepth = 1.0f;    //hloubka -> skladani
        public float pillarClosure = 1.0f;  //zabehnuti

        public float barWidth = 1.0f;	//sirka
        public float barDepth = 1.0f;	//hloubka
        public float barClosure = 1.0f; //zabehnuti

        public float barBottomDistanceFromCorner = 0.5f; //vzdalenost od spodniho rohu liste
        public float barTopDistanceFromCorner = 0.5f; //vzdalenost od horni rohu liste

        public float trussWidth = 2.0f; 	//sirka vazniku
    
        public bool EqualTo(Dimensions a_rDimesions)
        {
            // Uses exact float equality, so any change, however small, counts as different and
            // causes a rebuild.
            return pillarWidth == a_rDimesions.pillarWidth
                && pillarDepth == a_rDimesions.pillarDepth
                && pillarClosure == a_rDimesions.pillarClosure
                && barWidth == a_rDimesions.barWidth
                && barDepth == a_rDimesions.barDepth
                && barClosure == a_rDimesions.barClosure
                && barBottomDistanceFromCorner == a_rDimesions.barBottomDistanceFromCorner
                && barTopDistanceFromCorner == a_rDimesions.barTopDistanceFromCorner
                && trussWidth == a_rDimesions.trussWidth;
        }

        /// <summary>
        /// Copies field by field into an existing object, so the reference the caller holds keeps
        /// pointing at the stored copy.
        /// </summary>
        public void CopyTo(Dimensions a_rDimesions)
        {
            a_rDimesions.pillarWidth = this.pillarWidth;
            a_rDimesions.pillarDepth = this.pillarDepth;
            a_rDimesions.pillarClosure = this.pillarClosure;
            a_rDimesions.barWidth = this.barWidth;
            a_rDimesions.barDepth = this.barDepth;
            a_rDimesions.barClosure = this.barClosure;
            a_rDimesions.barBottomDistanceFromCorner = this.barBottomDistanceFromCorner;
            a_rDimesions.barTopDistanceFromCorner = this.barTopDistanceFromCorner;
            a_rDimesions.trussWidth = this.trussWidth;
        }
    }

    // ---------------------------------------------------------------------------------------------

    public Mesh pillar;
    /// <summary>
    /// Base and Roof creators are both initialized from the pillar mesh. Bar and truss each use
    /// their own mesh.
    /// </summary>
    public Mesh bar;
    public Mesh truss;

    /// <summary>
    /// trussMaterial is returned only for Truss. Every other type uses pillarMaterial.
    /// </summary>
    public Material pillarMaterial;
    public Material trussMaterial;

    /// <summary>
    /// Live values, compared on every Update with m_oLastMeshDimensions.
    /// </summary>
    public Dimensions dimensions;

    // ---------------------------------------------------------------------------------------------

    [SerializeField]
    [HideInInspector]
    private Dimensions m_oLastMeshDimensions = null;

    // ---------------------------------------------------------------------------------------------

    [HideInInspector]
    [SerializeField]
    private ArcPillarBaseMeshCreator[] m_oArcPillarBaseMeshCreators = null;

    /// <summary>
    /// Each creator array holds one creator per side, indexed by (int)EArcPillarSide. An array
    /// stays null until CreateGroupedVertexMeshes runs with both the pillar and bar meshes set.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private ArcPillarRoofMeshCreator[] m_oArcPillarRoofMeshCreators = null;

    [SerializeField]
    [HideInInspector]
    private ArcPillarBarMeshCreator[] m_oArcPillarBarMeshCreators = null;

    [HideInInspector]
    [SerializeField]
    private ArcPillarTrussMeshCreator[] m_oArcPillarTrussMeshCreators = null;

    /// <summary>
    /// Set when creators are created, and true only if both the pillar and bar meshes existed.
    /// Every later rebuild checks it first.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    private bool m_bValid = false;

    // ---------------------------------------------------------------------------------------------
    // Static methods

    // singleton
    private static BuildingArcPillarMesh ms_oInstance = null;

    /// <summary>
    /// Set by the first Awake, or by any Update that finds the slot empty. It can be null before
    /// either has run.
    /// </summary>
    public static BuildingArcPillarMesh Instance
    {
        get
        {
            return ms_oInstance;
        }
    }

    // ---------------------------------------------------------------------------------------------

    /**
     * Get mesh of the given arc pillar type for the given arc pillar side.
     * @param a_ePillarSide the pillar side
     * @param a_ePillarType the pillar type
     * @return the mesh, may be null
     */
    public Mesh GetMesh(EArcPillarSide a_ePillarSide, EArcPillarType a_ePillarType)
    {
        // identify correct pillar mesh creator array
        GroupedVertexMeshCreator[] oCreators = null;
        
        // A type outside these four cases leaves oCreators null, so the method returns null.
        switch (a_ePillarType)
        {
            case EArcPillarType.Base:
                oCreators = m_oArcPillarBaseMeshCreators;
                break;

            case EArcPillarType.Roof:
                oCreators = m_oArcPillarRoofMeshCreators;
                break;

            case EArcPillarType.Bar:
                oCreators = m_oArcPillarBarMeshCreators;
                break;

            case EArcPillarType.Truss:
                oCreators = m_oArcPillarTrussMeshCreators;
                break;
        }

        // get mesh from pillar mesh creator
        int iArcPillarSideIndex = (int)a_ePillarSide;

        // If the creators have not been built, or the side index is past the array end, the method
        // returns null. The arrays hold two entries, so indices 0 and 1 resolve.
        if (oCreators != null && iArcPillarSideIndex < oCreators.Length)
        {
            return oCreators[iArcPillarSideIndex].Mesh;
        }

        // not found
        return null;
    }

    // ---------------------------------------------------------------------------------------------

    /**
     * Get material of the given arc pillar type.
     * @param a_ePillarType the pillar type
     * @return the material, may be null
     */
    public Material GetMaterial(EArcPillarType a_ePillarType)
    {
        // Unknown types fall through to default and get the pillar material.
        switch (a_ePillarType)
        {
            case EArcPillarType.Truss:
                return trussMaterial;

            case EArcPillarType.Base:
            case EArcPillarType.Roof:
            case EArcPillarType.Bar:
            default:
                return pillarMaterial;
        }
    }
    // ---------------------------------------------------------------------------------------------
    // Instance methods

    protected override void OnInitialize()
    {
        Debug.Log("OnInitialize");
        CreateGroupedVertexMeshes();
    }

    // ---------------------------------------------------------------------------------------------

    protected override void OnShapeOrDimensionChange()
    {
        UpdateGroupedVertexMeshShapeAndDimension();
    }

    // ---------------------------------------------------------------------------------------------

    protected override void Awake()
    {
        // When an instance is already registered, this object is destroyed in play mode. In edit
        // mode it returns without registering. In both cases base.Awake is skipped.
        if (BuildingArcPillarMesh.ms_oInstance != null)	//pokud je existuje nastavena instance 
        {
            if (Application.isPlaying)	//aktualni instance se spusti az se smaze ta puv.
            {
                Debug.LogWarning("A singleton can only be instantiated once!");
                Object.Destroy(gameObject);

            }
            return;
        }
        BuildingArcPillarMesh.ms_oInstance = this;	//nastaveni instance 

        // Only the registered instance runs the base Awake.
        base.Awake();
    }

    // ---------------------------------------------------------------------------------------------

    protected override void Update()
    {
        // Claims the slot whenever it is empty. Because Unity's == null is also true for a
        // destroyed object, an object skipped in Awake takes over once the earlier instance is
        // gone.
        if (BuildingArcPillarMesh.ms_oInstance == null)
        {

            BuildingArcPillarMesh.ms_oInstance = this;	//nastaveni instance 
        }

        // A fresh Dimensions holds the defaults. If the live values equal those defaults, this
        // path does not rebuild on the first frame.
        if (m_oLastMeshDimensions == null)
            m_oLastMeshDimensions = new Dimensions();

        // UpdateSidePillar stores the dimensions when it finishes, so after a rebuild this test
        // stays false until an inspector value changes.
        if (!m_oLastMeshDimensions.EqualTo(dimensions))
        {
            UpdateGroupedVertexMeshShapeAndDimension();
        }

        base.Update();
    }

    // ---------------------------------------------------------------------------------------------

    private void CreateGroupedVertexMeshes()
    {
        Debug.Log("Create grouped vertex meshes");

        // Creators are built only when both the pillar and bar meshes exist. Otherwise the arrays
        // keep whatever they held before, and rebuilds are skipped.
        m_bValid = (pillar != null && bar != null);

        if (m_bValid)
        {
            InitializeCreators<ArcPillarBaseMeshCreator>(ref this.m_oArcPillarBaseMeshCreators, pillar);
            InitializeCreators<ArcPillarRoofMeshCreator>(ref this.m_oArcPillarRoofMeshCreators, pillar);
            InitializeCreators<ArcPillarTrussMeshCreator>(ref this.m_oArcPillarTrussMeshCreators, truss);
            InitializeCreators<ArcPillarBarMeshCreator>(ref this.m_oArcPillarBarMeshCreators, bar);

            // Shapes the new creators at once with the current building values.
            UpdateGroupedVertexMeshShapeAndDimension();
        }
    }

    // ---------------------------------------------------------------------------------------------

    private void UpdateGroupedVertexMeshShapeAndDimension()
    {
        // Without a pillar or bar mesh no creator was made
        if (!m_bValid)
            return;

        // Reads the current building values from the base class's ShapeAndDimensions and feeds
        // them to the geometric computation.
        UpdateShapeAndDimensions(ShapeAndDimensions.Width, ShapeAndDimensions.Length,
                                 ShapeAndDimensions.Height, ShapeAndDimensions.RoofHeight,
                                 ShapeAndDimensions.RoofAngleRad,
                                 ShapeAndDimensions.RoofSlopePercent,
                                 ShapeAndDimensions.RoofType,
                                 ShapeAndDimensions.PanelThickness);
    }

    // ---------------------------------------------------------------------------------------------

    private void UpdateShapeAndDimensions(float a_fWidth, float a_fLength,
                                          float a_fHeight, float a_fRoofHeight,
                                          float a_fRoofAngleRad, float a_fRoofSlopePercent, ERoofType a_eRoofType,
                                          float a_fPanelThickness)
    {
        float fPillarWidth = this.dimensions.pillarWidth;
        float fTrussWidth = this.dimensions.trussWidth;

        float fBuildingRoofHeight = a_fRoofHeight;
        float fBuildingRoofAngleRad = a_fRoofAngleRad;

        // The vertical height of a panel of thickness t lying on the slope is t/cos(angle). For
        // example, t 0.2 at 30° gives about 0.231.
        float fBuildingPanelVerticalLength = a_fPanelThickness / Mathf.Cos(fBuildingRoofAngleRad);

        // The factor 1/cos − tan, which equals tan(45° − angle/2). At 30° it is about 0.577.
        // Multiplied by the panel thickness, it lowers the pillar top.
        float fPillarFloorHeightCompensation = (1.0f / Mathf.Cos(fBuildingRoofAngleRad) - Mathf.Tan(fBuildingRoofAngleRad));

        // Half the width minus one panel. For example, width 6 and thickness 0.2 give 2.8, so the
        // left and right outer points sit at x = ∓2.8.
        float fBuildingConstructionWidth = a_fWidth * 0.5f - a_fPanelThickness;
        // The ridge height of the construction. For example, height 3 and roof height 1.5 at 30°
        // give 3 + 1.5 − 0.231 ≈ 4.269.
        float fBuildingConstructionHeight = a_fHeight + fBuildingRoofHeight - fBuildingPanelVerticalLength;

        // COMPENSATE HEIGHT DIFFERENCE BETWEEN PILLAR FORM AND PANEL FROM

        float fPillarConstructionHeight = a_fHeight - (fPillarFloorHeightCompensation * a_fPanelThickness);

        // ORIGINAL VALUES

        Vector3 f3PillarBottomExternLeft = new Vector3(-fBuildingConstructionWidth, 0.0f, 0.0f);
        // Both bottom points lie on the ground, at y 0.
        Vector3 f3PillarBottomExternRight = new Vector3(fBuildingConstructionWidth, 0.0f, 0.0f);

        // The top points sit at the compensated height. For example, 3 − 0.577 × 0.2 ≈ 2.885.
        Vector3 f3PillarTopExternLeft = new Vector3(-fBuildingConstructionWidth, fPillarConstructionHeight, 0.0f);
        Vector3 f3PillarTopExternRight = new Vector3(fBuildingConstructionWidth, fPillarConstructionHeight, 0.0f);

        // The ridge point lies on the centre line, x 0, and both sides share it.
        Vector3 f3PillarRoofExtern = new Vector3(0.0f, fBuildingConstructionHeight, 0.0f);

        // Both sides start with the roof angle. Only a single pitch flips the right side.
        float fPillarRoofLeftAngleRad = fBuildingRoofAngleRad;
        float fPillarRoofRightAngleRad = fBuildingRoofAngleRad;

        // For a single pitch, the shared point drops to the middle of the slope: 3 + 0.75 − 0.231
        // ≈ 3.519. The right angle is negated, and the right top rises to full height, 4.5 −
        // (1/cos(−30°) − tan(−30°)) × 0.2 ≈ 4.154. The left top stays at 2.885, so the tops form
        // one slope.
        if (a_eRoofType == ERoofType.SinglePitch)
        {
            f3PillarRoofExtern.y = a_fHeight + (fBuildingRoofHeight * 0.5f) - fBuildingPanelVerticalLength;
            fPillarRoofRightAngleRad = -fPillarRoofRightAngleRad;

            f3PillarTopExternRight.y = a_fHeight + fBuildingRoofHeight - ((1.0f / Mathf.Cos(fPillarRoofRightAngleRad)) - Mathf.Tan(fPillarRoofRightAngleRad)) * a_fPanelThickness;
        }

        // Both sides receive the same ridge point. Mirroring for the right side happens inside
        // UpdateSidePillar.
        UpdateSidePillar(EArcPillarSide.Left,
                          f3PillarBottomExternLeft, f3PillarTopExternLeft, f3PillarRoofExtern,
                          fPillarWidth, fPillarRoofLeftAngleRad,
                          fTrussWidth);

        UpdateSidePillar(EArcPillarSide.Right,
                          f3PillarBottomExternRight, f3PillarTopExternRight, f3PillarRoofExtern,
                          fPillarWidth, fPillarRoofRightAngleRad,
                          fTrussWidth);
    }

    // ---------------------------------------------------------------------------------------------

    private void UpdateSidePillar(EArcPillarSide a_ePillarSide,
                                  Vector3 a_f3BottomExtern, Vector3 a_f3TopExtern, Vector3 a_f3RoofExtern,
                                  float a_fPillarWidth, float a_fRoofAngleRad, float a_fTrussWidth)
    {
        // M2 and above uses the truss layout. The same threshold decides which element types
        // BuildingArcPillarElementMeshInstance shows.
        bool bTraussSizeCategory = SizeCategory.Instance.SelectedSizeCategory >= ESizeCategory.M2;
        //data

        float fPanelConstructionLength = 1.0f / Mathf.Cos(a_fRoofAngleRad) - Mathf.Tan(a_fRoofAngleRad);

        // The drop from the outer to the inner roof point across one pillar width. For example,
        // width 0.5 at 30° gives about 0.577.
        float fPillarTopExternHeightDecrease = (a_fPillarWidth / Mathf.Cos(a_fRoofAngleRad));
        // For example, 0.5 × 0.577 ≈ 0.289.
        float fPillarTopInternHeightDecrease = (a_fPillarWidth) * fPanelConstructionLength;

        // Because the factor equals tan(45° − angle/2), this gives 45° − angle/2. For example, 30°
        // gives 30° and a flat roof gives 45°.
        float fPillarSlopeDecreaseAngleRad = Mathf.Atan(fPanelConstructionLength);
        float fPillarSlopeDecreaseAngleDeg = fPillarSlopeDecreaseAngleRad * Mathf.Rad2Deg;

        // The joint is at −90° on the left. It is flipped to +90° for the right.
        float fPillarRoofJointAngleDeg = -90.0f;

        float fPillarTopInternHeightOffset = 0.0f;
        // For example, tan 30° × 0.5 ≈ 0.289. The offset is zero, so nothing is subtracted.
        float fPillarTopInternTrussHeightIncrease = Mathf.Tan(a_fRoofAngleRad) * a_fPillarWidth - fPillarTopInternHeightOffset;

        // The truss layout tilts the base top by the negated roof angle. The other layout uses the
        // slope-decrease angle.
        float fPillarMeshSlopeDecreaseAngleDeg;
        if (bTraussSizeCategory)
            fPillarMeshSlopeDecreaseAngleDeg = -a_fRoofAngleRad * Mathf.Rad2Deg;
        else
            fPillarMeshSlopeDecreaseAngleDeg = fPillarSlopeDecreaseAngleDeg;

        // On the right the roles swap. The given points are moved one width inward and raised or
        // lowered into the "extern" variables, and the offsets are negated. The "intern"
        // computation below then lands back on the given outer points. For example, a top at x 2.8
        // becomes 2.3, and the intern top returns to 2.8.
        if (a_ePillarSide == EArcPillarSide.Right)
        {
            a_f3RoofExtern += -fPillarTopExternHeightDecrease * Vector3.up;
            a_f3TopExtern += -a_fPillarWidth * Vector3.right;
            if(bTraussSizeCategory)
                a_f3TopExtern += fPillarTopInternTrussHeightIncrease * Vector3.up;
            else
                a_f3TopExtern -= fPillarTopInternHeightDecrease * Vector3.up;
            a_f3BottomExtern += -a_fPillarWidth * Vector3.right;     
            fPillarTopInternTrussHeightIncrease *= -1.0f;
			fPillarTopInternHeightDecrease *= -1.0f;	
            fPillarTopExternHeightDecrease *= -1.0f;
            
            // Every angle is mirrored for the right side.
            fPillarSlopeDecreaseAngleDeg = -fPillarSlopeDecreaseAngleDeg;

            fPillarMeshSlopeDecreaseAngleDeg *= -1.0f;

            fPillarRoofJointAngleDeg = -fPillarRoofJointAngleDeg;
        }

        // On the left, the intern points lie one pillar width toward +x. For example, −2.8 + 0.5 =
        // −2.3.
        Vector3 f3InternBottomPosition = a_f3BottomExtern + a_fPillarWidth * Vector3.right;
        Vector3 f3InternTopPosition = a_f3TopExtern + a_fPillarWidth * Vector3.right;

        // On the left the intern top rises by about 0.289 with a truss and drops by 0.289 without
        // one, at 30° and width 0.5.
        if(bTraussSizeCategory)
            f3InternTopPosition += fPillarTopInternTrussHeightIncrease * Vector3.up;
        else
        f3InternTopPosition -= fPillarTopInternHeightDecrease * Vector3.up;
        // On the left the intern roof point lies 0.577 below the ridge. On the right, the negated
        // offset brings it back to the given ridge point.
        Vector3 f3InternRoofPosition = a_f3RoofExtern - fPillarTopExternHeightDecrease * Vector3.up;

        //body

        m_oArcPillarBaseMeshCreators[(int)a_ePillarSide].UpdateBase(dimensions, a_f3BottomExtern, f3InternBottomPosition, 
            a_f3TopExtern, f3InternTopPosition, fPillarMeshSlopeDecreaseAngleDeg);

        //strecha
        m_oArcPillarRoofMeshCreators[(int)a_ePillarSide].UpdateRoof(dimensions,
                                                                    a_f3TopExtern, f3InternTopPosition,
                                                                   a_f3RoofExtern, f3InternRoofPosition, 
                                                                   fPillarSlopeDecreaseAngleDeg, fPillarRoofJointAngleDeg);

        //truss

        float fTrussHorizontalJointHeightDecrease = (a_fTrussWidth) * fPanelConstructionLength;

        // On both sides the truss is anchored at the computed inner points: the ridge at x 0
        // lowered, and the top at x ±2.3. After the swap above, these live in the extern variables
        // on the right and in the intern ones on the left.
        Vector3 f3VerticalTrussBottomExtern;

        if (a_ePillarSide == EArcPillarSide.Right)
            f3VerticalTrussBottomExtern = a_f3RoofExtern;
        else
            f3VerticalTrussBottomExtern = f3InternRoofPosition;

        Vector3 f3VerticalTrussTopExtern;
        
        if (a_ePillarSide == EArcPillarSide.Right)
            f3VerticalTrussTopExtern = a_f3TopExtern;
        else
            f3VerticalTrussTopExtern = f3InternTopPosition;



        // Each high anchor gets a partner lowered by truss width × factor. For example, 2.0 ×
        // 0.577 ≈ 1.155.
        Vector3 f3InternHighHorizontalTrussExtern = f3VerticalTrussBottomExtern;
        Vector3 f3InternLowHorizontalTrussExtern = f3InternHighHorizontalTrussExtern - fTrussHorizontalJointHeightDecrease * Vector3.up;
        Vector3 f3ExternHighHorizontalTrussExtern = f3VerticalTrussTopExtern;
        Vector3 f3ExternLowHorizontalTrussExtern = f3ExternHighHorizontalTrussExtern - fTrussHorizontalJointHeightDecrease * Vector3.up;

        // The truss's top pair receives the high and low points at the pillar top, and its roof
        // pair the high and low points at the ridge.
        m_oArcPillarTrussMeshCreators[(int)a_ePillarSide].UpdateTruss(dimensions,
                                              f3ExternHighHorizontalTrussExtern,
                                              f3ExternLowHorizontalTrussExtern,
                                              f3InternHighHorizontalTrussExtern,
                                              f3InternLowHorizontalTrussExtern,
                                              fPillarSlopeDecreaseAngleDeg,fPillarRoofJointAngleDeg);

        //lista


        Vector3 f3BarTopBasePoint;
        float fBarTopAngle;
       
        // Both branches use the same angle and differ only in the base point, which on each side
        // is the inner top point.
        if (a_ePillarSide == EArcPillarSide.Right)
        {
            f3BarTopBasePoint = a_f3TopExtern;
            fBarTopAngle = a_fRoofAngleRad;
        }
        else
        {
            f3BarTopBasePoint = f3InternTopPosition;
            fBarTopAngle = a_fRoofAngleRad;
        }

        // After the bar is placed, the current dimensions are stored as the last used values. This
        // happens once per side, so twice per rebuild, and it stops Update from rebuilding until
        // the values change.
        m_oArcPillarBarMeshCreators[(int)a_ePillarSide].UpdateBar(dimensions,
                                                                f3BarTopBasePoint, fBarTopAngle,
                                                                a_ePillarSide);

        //update last mesh dimensions
        this.dimensions.CopyTo(m_oLastMeshDimensions);
    }

    // ---------------------------------------------------------------------------------------------

    private void InitializeCreators<TMeshCreatorType>(ref TMeshCreatorType[] a_rMeshCreators,
                                                              Mesh a_rMesh)
                                                              where TMeshCreatorType: GroupedVertexMeshCreator, new()
    {
        Debug.Log("Initialize " + a_rMesh + " of type " + typeof(TMeshCreatorType));
        // One creator per side. Each call builds a new array and drops the previous creators.
        int iArraySize = BuildingArcPillarMesh.mc_iArcPillarSideCount;
        a_rMeshCreators = new TMeshCreatorType[iArraySize];

        for (int iArrayIndex = 0; iArrayIndex < iArraySize; iArrayIndex++)
        {
            // The new() constraint lets any creator type be built here and then initialized from
            // the given mesh.
            TMeshCreatorType oMeshCreator = new TMeshCreatorType();
            oMeshCreator.Initialize(a_rMesh);
            a_rMeshCreators[iArrayIndex] = oMeshCreator;
        }
    }
}
