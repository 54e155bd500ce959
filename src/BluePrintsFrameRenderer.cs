/*
 * Draws a 2D blueprint of the building as one line mesh: an outer rectangle fitted to the display
 * zone, bracket-shaped dimension captions with value labels, and one caption per bay for the side
 * walls and for the front and back end walls. A shape or dimension change only sets a flag, and
 * Update then rebuilds everything once. Each rebuild clears the vertex and color lists, destroys
 * the label and side-bay objects spawned last time, regenerates them, and uploads the vertices as
 * line segments. A static instance is kept, and a second copy destroys itself in Awake. UpdateMesh
 * relies on the mesh that CreateMesh makes from OnInitialize.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/BluePrintsFrameRenderer")]
public class BluePrintsFrameRenderer : BuildingShapeAndDimensionsAttribute
{
    
    #region ATTRIBUTES

    // --------------------------------------------------------------------

    public float captionZoneSize = 1.0f;
    /// <summary>
    /// Subtracted from every caption height in AddSizeCaption, and also shifts the caption zone
    /// outward along the caption axis.
    /// </summary>
    public float captionZoneOffset = 0.1f;
    /// <summary>
    /// Gap between a caption line and its value label; it is also added to the estimated label text
    /// height.
    /// </summary>
    public float valueLabelOffset = 0.1f;
    /// <summary>
    /// Multiplies the template's local scale for each cloned label, and enters the text-height
    /// estimate in AddFrameLines.
    /// </summary>
    public float valueLabelScale = 0.5f;
    public Color frameLineColor = Color.black;

    /// <summary>
    /// The size of its rectangle bounds the whole drawing, captions included.
    /// </summary>
    public gkRectangleShape displayZoneBounds;
        
    public MeshFilter linesMeshFilter;
    public MeshRenderer linesMeshRenderer;

    /// <summary>
    /// Template label, hidden in CreateMesh and cloned once per caption; its parent becomes the
    /// parent of every clone, side-bay blueprints included.
    /// </summary>
    public BluePrintsDimensionValueLabel dimensionValueLabelModel;

    public SideBayBluePrint sideBayBluePrintModel;
    
    // --------------------------------------------------------------------

    private Mesh m_oLinesMesh;

    /// <summary>
    /// Set by change notifications so that several changes in one frame cause a single rebuild in
    /// Update.
    /// </summary>
    private bool m_bNeedRebuild;

    private static BluePrintsFrameRenderer ms_oInstance;

    /// <summary>
    /// Consecutive pairs form one segment each; m_oLinesColors is filled alongside it with one
    /// color per vertex.
    /// </summary>
    private List<Vector3> m_oLinesVertices = new List<Vector3>();
    private List<Color> m_oLinesColors = new List<Color>();

    private List<BluePrintsDimensionValueLabel> m_oDimensionValueLabels =
        new List<BluePrintsDimensionValueLabel>();

    private List<SideBayBluePrint> m_oSideBayBluePrints =
        new List<SideBayBluePrint>();

    #endregion

    #region METHODS

    //------------------------------------------------------------
    // PUBLIC METHODS
    //------------------------------------------------------------

    public void UpdateMesh()
    {
        // Update the lines

        m_oLinesVertices.Clear();
        m_oLinesColors.Clear();
        // Spawned labels and bay objects are destroyed here because AddFrameLines creates a fresh
        // set each time.
        ClearValueLabels();
        ClearSideBayBluePrints();
        AddFrameLines();

        // Update the mesh

        int iVertexCount = m_oLinesVertices.Count;
        // Identity indices make each consecutive pair of vertices one segment under line topology;
        // for example, 8 vertices give 4 segments.
        int[] iIndices = new int[iVertexCount];
        for(int iVertex = 0; iVertex < iVertexCount; iVertex++)
        {
            iIndices[iVertex] = iVertex;
        }

        // The mesh is cleared first so that old index data never refers past the end of a shorter
        // new vertex array.
        m_oLinesMesh.Clear();
        m_oLinesMesh.vertices = m_oLinesVertices.ToArray();
        m_oLinesMesh.colors = m_oLinesColors.ToArray();
        m_oLinesMesh.SetIndices(iIndices, MeshTopology.Lines, 0);
        // Zero-filled UVs and normals are sized to match the vertex count.
        m_oLinesMesh.uv = new Vector2[iVertexCount];
        m_oLinesMesh.normals = new Vector3[iVertexCount];
    }

    //------------------------------------------------------------
    // ACCESSORS
    //------------------------------------------------------------

    public static BluePrintsFrameRenderer Instance
    {
        // Null until the first instance runs Awake.
        get { return ms_oInstance; }
    }

    //------------------------------------------------------------
    // PROTECTED METHODS
    //------------------------------------------------------------

    protected override void OnInitialize()
    {
        CreateMesh();
    }

    protected override void OnShapeOrDimensionChange()
    {
        // The rebuild is deferred to Update rather than run here.
        m_bNeedRebuild = true;
    }

    protected override void OnClear()
    {
        // The lines mesh is made at run time; a duplicate destroyed in Awake has none
        if (m_oLinesMesh != null)
            Destroy(m_oLinesMesh);
    }

    /// <summary>
    /// Only the surviving instance reaches base.Awake; a duplicate returns right after scheduling
    /// its own destruction.
    /// </summary>
    protected override void Awake()
    {
        if(ms_oInstance == null)
        {
            ms_oInstance = this;
        }
        else
        {
            Debug.LogWarning("A singleton can only be instantiated once!");
            Destroy(gameObject);
            return;
        }

        base.Awake();
    }

    //------------------------------------------------------------
    // PRIVATE METHODS
    //------------------------------------------------------------

    private void Start()
    {
        UpdateMesh();
    }
    
    protected override void Update()
    {
        base.Update();

        if(m_bNeedRebuild)
        {
            // The flag is cleared before rebuilding, so a change raised during UpdateMesh
            // schedules another rebuild next frame.
            m_bNeedRebuild = false;
            UpdateMesh();
        }
    }

    /// <summary>
    /// Hides both templates so only their clones show, then creates the mesh, or empties it on a
    /// repeat call, and hands it to the filter.
    /// </summary>
    private void CreateMesh()
    {
        // Initialize

        dimensionValueLabelModel.gameObject.SetActive(false);
        sideBayBluePrintModel.gameObject.SetActive(false);

        // Create mesh

        if(m_oLinesMesh == null)
        {
            m_oLinesMesh = new Mesh();
        }
        else
        {
            m_oLinesMesh.Clear();
        }
        
        // Flags the mesh for frequent updates, since it is rebuilt after every shape change.
        m_oLinesMesh.MarkDynamic();

        linesMeshFilter.sharedMesh = m_oLinesMesh;
    }

    /// <summary>
    /// Clones the label template under the same parent with a reset local position and rotation and
    /// a scale of valueLabelScale; Initialize then places it. The last argument is true only for
    /// X-axis captions.
    /// </summary>
    private void CreateValueLabel(float a_fValue, Vector2 a_f2Center, E2DSpaceAxis a_eSpaceAxis, 
        bool a_bReflect = false)
    {
        BluePrintsDimensionValueLabel oDimensionValueLabel =
            Object.Instantiate(dimensionValueLabelModel);
        oDimensionValueLabel.gameObject.SetActive(true);
        oDimensionValueLabel.transform.parent = dimensionValueLabelModel.transform.parent;
        oDimensionValueLabel.transform.localPosition = Vector3.zero;
        oDimensionValueLabel.transform.localRotation = Quaternion.identity;
        oDimensionValueLabel.transform.localScale =
            dimensionValueLabelModel.transform.localScale * valueLabelScale;

        oDimensionValueLabel.Initialize(
            a_fValue, a_f2Center, a_eSpaceAxis, a_bReflect, a_eSpaceAxis == E2DSpaceAxis.X);

        // Tracked so that ClearValueLabels destroys it on the next rebuild.
        m_oDimensionValueLabels.Add(oDimensionValueLabel);
    }

    private void ClearValueLabels()
    {
        foreach(BluePrintsDimensionValueLabel oDimensionValueLabel in m_oDimensionValueLabels)
        {
            Destroy(oDimensionValueLabel.gameObject);
        }

        m_oDimensionValueLabels.Clear();
    }

    /// <summary>
    /// Clones the bay template at unit scale under the label template's parent; Initialize then
    /// sets its position and scale to the bay's frame rectangle.
    /// </summary>
    private void CreateSideBayBluePrint(Vector2 a_f2Center, Vector2 a_f2Size, int a_iBayIndex)
    {
        SideBayBluePrint oSideBayBluePrint =
            Object.Instantiate(sideBayBluePrintModel);
        oSideBayBluePrint.gameObject.SetActive(true);
        oSideBayBluePrint.transform.parent = dimensionValueLabelModel.transform.parent;
        oSideBayBluePrint.transform.localPosition = Vector3.zero;
        oSideBayBluePrint.transform.localRotation = Quaternion.identity;
        oSideBayBluePrint.transform.localScale = Vector3.one;

        oSideBayBluePrint.Initialize(a_f2Center, a_f2Size, a_iBayIndex);

        m_oSideBayBluePrints.Add(oSideBayBluePrint);
    }

    private void ClearSideBayBluePrints()
    {
        foreach(SideBayBluePrint oSideBayBluePrint in m_oSideBayBluePrints)
        {
            Destroy(oSideBayBluePrint.gameObject);
        }

        m_oSideBayBluePrints.Clear();
    }

    /// <summary>
    /// Caption height is the estimated label text height plus captionZoneSize. The zone loses that
    /// height twice in x and once in y; for example, a 10×6 zone with a caption height of 1.5
    /// leaves 7×4.5 for the frame.
    /// </summary>
    private void AddFrameLines()
    {
        float fValueTextHeight =
            valueLabelScale * dimensionValueLabelModel.valueLabelTextMesh.TextMesh.characterSize *
            dimensionValueLabelModel.transform.localScale.y + valueLabelOffset;
        float fCaptionHeight = fValueTextHeight + captionZoneSize;

        Vector2 f2ZoneSize = displayZoneBounds.rectangle.Size;

        Vector2 f2AvailableZoneSize = f2ZoneSize;
        f2AvailableZoneSize.x -= 2.0f * fCaptionHeight;
        f2AvailableZoneSize.y -= fCaptionHeight;

        // Main frame

        float fWorldToFrameSizeScale;
        Vector2 f2FrameSize =
            ComputeBuildingFrameSize(f2AvailableZoneSize, out fWorldToFrameSizeScale);
        AddMainFrameLines(f2FrameSize);
        AddSideBaysFrameLines(f2FrameSize, fWorldToFrameSizeScale);

        AddEndBaysFrameLines(f2FrameSize, fWorldToFrameSizeScale);

        // The drawing is moved down by half a caption height so the single band of captions above
        // the frame stays centred in the zone.
        transform.localPosition = -Vector3.up * fCaptionHeight * 0.5f;
    }

    /// <summary>
    /// Fits the building's Length×Width into the available size while keeping its aspect ratio. The
    /// cross-multiplied test picks the limiting axis without dividing.
    /// </summary>
    private Vector2 ComputeBuildingFrameSize(Vector2 a_f2MainFrameSize,
        out float a_fWorldToFrameSizeScale)
    {
        Vector2 f2FrameSize;
        Vector2 f2BuildingSize = new Vector2(BuildingShapeAndDimensions.Instance.Length,
            BuildingShapeAndDimensions.Instance.Width);

        // Example: a 20×10 building in a 7×4.5 zone gives 20·4.5 = 90 ≥ 10·7 = 70, so width
        // limits: the frame is 7×3.5 and the scale is 0.35.
        if(f2BuildingSize.x * a_f2MainFrameSize.y >= f2BuildingSize.y * a_f2MainFrameSize.x)
        {
            f2FrameSize.x = a_f2MainFrameSize.x;
            f2FrameSize.y = a_f2MainFrameSize.x * f2BuildingSize.y / f2BuildingSize.x;
        }
        else
        {
            f2FrameSize.x = a_f2MainFrameSize.y * f2BuildingSize.x / f2BuildingSize.y;
            f2FrameSize.y = a_f2MainFrameSize.y;
        }

        // Frame units per world unit; the bay methods use it to convert bay lengths.
        a_fWorldToFrameSizeScale = f2FrameSize.x / f2BuildingSize.x;

        return f2FrameSize;
    }

    /// <summary>
    /// Draws the outer rectangle centred on the origin, then two captions, each using the full
    /// captionZoneSize.
    /// </summary>
    private void AddMainFrameLines(Vector2 a_f2BuildingFrameSize)
    {
        AddRectangleLine(a_f2BuildingFrameSize);

        AddSizeCaption(BuildingShapeAndDimensions.Instance.Width, a_f2BuildingFrameSize, captionZoneSize,
            E2DSpaceAxis.X, Vector2.zero);


        AddSizeCaption(BuildingShapeAndDimensions.Instance.Length, a_f2BuildingFrameSize, captionZoneSize,
            E2DSpaceAxis.Y, Vector2.zero);
    }

    /// <summary>
    /// Walks the side-wall bays in order, adding up their spacings so that each bay knows its world
    /// start along the length.
    /// </summary>
    private void AddSideBaysFrameLines(Vector2 a_f2BuildingFrameSize, 
        float a_fWorldToFrameSizeScale)
    {
        BuildingShapeAndDimensions oBuildingShapeAndDimensions = BuildingShapeAndDimensions.Instance;

        int iBayCount = oBuildingShapeAndDimensions.SideWallBayCount;
        float fBayWorldLeft = 0.0f;

        for(int iBay = 0; iBay < iBayCount; iBay++)
        {
            float fBayLength = oBuildingShapeAndDimensions.GetSideWallBaySpacing(iBay);

            AddSideBayFrameLines(fBayWorldLeft, fBayLength, a_f2BuildingFrameSize, 
                a_fWorldToFrameSizeScale, iBay);

            fBayWorldLeft += fBayLength;
        }
    }

    /// <summary>
    /// Captions the front end wall first, then the back end wall.
    /// </summary>
    private void AddEndBaysFrameLines(Vector2 a_f2BuildingFrameSize, 
        float a_fWorldToFrameSizeScale)
    {
        AddEndBaysFrameLines(
            a_f2BuildingFrameSize, a_fWorldToFrameSizeScale, ESurface.Front);

        AddEndBaysFrameLines(
            a_f2BuildingFrameSize, a_fWorldToFrameSizeScale, ESurface.Back);
    }

    /// <summary>
    /// Draws a three-segment bracket: from the zone's edge point outward to the caption line,
    /// across the zone's complementary extent, and back. The height, reduced by captionZoneOffset
    /// and clamped at zero, sets how far the caption line sits beyond the zone centre point.
    /// </summary>
    private void AddSizeCaption(float a_fValueToCaption, Vector2 a_f2ZoneToCaptionSize, 
        float fCaptionHeight, E2DSpaceAxis a_eSpaceAxis, Vector2 a_f2ZoneToCaptionOffset, 
        bool a_bReflect = false)
    {
        fCaptionHeight -= captionZoneOffset;

        if(fCaptionHeight < 0.0f)
        {
            fCaptionHeight = 0.0f;
        }

        Vector2 f2AxisVector = gk2DSpaceUtility.GetAxis(a_eSpaceAxis);
        Vector2 f2CaptionZoneOffset = f2AxisVector * captionZoneOffset;

        Vector2 f2ZoneCenter =
            gk2DSpaceUtility.GetAxis(a_f2ZoneToCaptionSize, a_eSpaceAxis) * 0.5f +
            f2CaptionZoneOffset;

        Vector2 f2CaptionCenter = f2ZoneCenter + f2AxisVector * fCaptionHeight;

        Vector2 f2OtherAxisHalfZoneSize =
            gk2DSpaceUtility.GetComplementaryAxis(a_f2ZoneToCaptionSize, a_eSpaceAxis) * 0.5f;

        Vector2 f2PointOfMargin =
            f2ZoneCenter - f2OtherAxisHalfZoneSize + a_f2ZoneToCaptionOffset;
        Vector2 f2PointOfMarginToCaption =
            f2CaptionCenter - f2OtherAxisHalfZoneSize + a_f2ZoneToCaptionOffset;

        Vector2 f2PointToCaptionLeft = 
            f2CaptionCenter + f2OtherAxisHalfZoneSize + a_f2ZoneToCaptionOffset;
        Vector2 f2PointOfMarginLeft =
            f2ZoneCenter + f2OtherAxisHalfZoneSize + a_f2ZoneToCaptionOffset;

        // Reflection negates all four points through the origin, so the bracket, offset included,
        // lands on the opposite side of the frame.
        if(a_bReflect)
        {
            f2PointOfMargin = -f2PointOfMargin;
            f2PointOfMarginToCaption = -f2PointOfMarginToCaption;

            f2PointToCaptionLeft = -f2PointToCaptionLeft;
            f2PointOfMarginLeft = -f2PointOfMarginLeft;
        }

        AddFrameLine(f2PointOfMargin, f2PointOfMarginToCaption);
        AddFrameLine(f2PointOfMarginToCaption, f2PointToCaptionLeft);
        AddFrameLine(f2PointToCaptionLeft, f2PointOfMarginLeft);

        // The label sits valueLabelOffset beyond the caption line; its centre is not negated, and
        // the reflect flag is passed on instead.
        CreateValueLabel(a_fValueToCaption, 
            f2CaptionCenter + f2AxisVector * valueLabelOffset + a_f2ZoneToCaptionOffset, 
            a_eSpaceAxis, a_bReflect);
    }

    /// <summary>
    /// Appends two vertices and two identical colors, which keeps the vertex and color lists the
    /// same length.
    /// </summary>
    private void AddLine(Vector3 a_f3VertexA, Vector3 a_f3VertexB, Color a_oColor)
    {
        m_oLinesVertices.Add(a_f3VertexA);
        m_oLinesVertices.Add(a_f3VertexB);

        m_oLinesColors.Add(a_oColor);
        m_oLinesColors.Add(a_oColor);
    }

    private void AddFrameLine(Vector3 a_f3VertexA, Vector3 a_f3VertexB)
    {
        AddLine(a_f3VertexA, a_f3VertexB, frameLineColor);
    }

    private void AddRectangleLine(Vector2 a_f2Size)
    {
        AddRectangleLine(a_f2Size, Vector2.zero);
    }

    /// <summary>
    /// Four segments go around a rectangle of the given size, centred on the offset.
    /// </summary>
    private void AddRectangleLine(Vector2 a_f2Size, Vector2 a_f2Offset)
    {
        Vector2 f2HalfSize = a_f2Size * 0.5f;

        Vector2 f2BottomLeft = new Vector2(-f2HalfSize.x, -f2HalfSize.y) + a_f2Offset;
        Vector2 f2TopLeft = new Vector2(-f2HalfSize.x, f2HalfSize.y) + a_f2Offset;
        Vector2 f2TopRight = new Vector2(f2HalfSize.x, f2HalfSize.y) + a_f2Offset;
        Vector2 f2BottomRight = new Vector2(f2HalfSize.x, -f2HalfSize.y) + a_f2Offset;

        AddFrameLine(f2BottomLeft, f2TopLeft);
        AddFrameLine(f2TopLeft, f2TopRight);
        AddFrameLine(f2TopRight, f2BottomRight);
        AddFrameLine(f2BottomRight, f2BottomLeft);
    }

    /// <summary>
    /// A bay spans its length times the scale in width and the full frame height. Its centre is
    /// measured from the frame centre, for example (5 + 2.5)·0.35 − 7/2 = −0.875 for a bay starting
    /// at 5 with length 5.
    /// </summary>
    private void AddSideBayFrameLines(float a_fBayLeft, float a_fBayLength, 
        Vector2 a_f2BuildingFrameSize, float a_fWorldToFrameSizeScale, int a_iBayIndex)
    {
        Vector2 f2BayFrameSize;
        f2BayFrameSize.x = a_fBayLength * a_fWorldToFrameSizeScale;
        f2BayFrameSize.y = a_f2BuildingFrameSize.y;

        Vector2 f2BayFrameOffset;
        f2BayFrameOffset.x = 
            (a_fBayLeft + a_fBayLength * 0.5f) * a_fWorldToFrameSizeScale -
            a_f2BuildingFrameSize.x * 0.5f;
        f2BayFrameOffset.y = 0.0f;

        // Bay captions use half of captionZoneSize plus captionZoneOffset. With the defaults, (1 +
        // 0.1)/2 − 0.1 = 0.45 against 0.9 for the main captions, so bay brackets sit inside the
        // main ones.
        AddSizeCaption(a_fBayLength, f2BayFrameSize, (captionZoneSize + captionZoneOffset) * 0.5f,
            E2DSpaceAxis.Y, f2BayFrameOffset);

        CreateSideBayBluePrint(f2BayFrameOffset, f2BayFrameSize, a_iBayIndex);
    }

    private void AddEndBaysFrameLines(Vector2 a_f2BuildingFrameSize, 
        float a_fWorldToFrameSizeScale, ESurface a_eSurface)
    {
        // One spacing per bay along the given end wall.
        List<float> oBayLengths = BuildingShapeAndDimensions.Instance.GetEndWallBaySpacings(a_eSurface);

        int iBayCount = oBayLengths.Count;
        float fBayWorldLeft = 0.0f;

        for(int iBay = 0; iBay < iBayCount; iBay++)
        {
            float fBayLength = oBayLengths[iBay];

            AddEndBayFrameLines(fBayWorldLeft, fBayLength, a_f2BuildingFrameSize, 
                a_fWorldToFrameSizeScale, a_eSurface);

            fBayWorldLeft += fBayLength;
        }
    }

    /// <summary>
    /// The mirror of the side-bay case along y: the full frame width and the bay's scaled length as
    /// height, centred relative to the frame's middle.
    /// </summary>
    private void AddEndBayFrameLines(float a_fBayLeft, float a_fBayLength, 
        Vector2 a_f2BuildingFrameSize, float a_fWorldToFrameSizeScale, ESurface a_eSurface)
    {
        Vector2 f2BayFrameSize;
        f2BayFrameSize.x = a_f2BuildingFrameSize.x;
        f2BayFrameSize.y = a_fBayLength * a_fWorldToFrameSizeScale;

        Vector2 f2BayFrameOffset;
        f2BayFrameOffset.x = 0.0f;
        f2BayFrameOffset.y =
            (a_fBayLeft + a_fBayLength * 0.5f) * a_fWorldToFrameSizeScale -
            a_f2BuildingFrameSize.y * 0.5f;

        // Only front-wall captions are reflected, which places them on the side opposite the
        // back-wall captions.
        AddSizeCaption(a_fBayLength, f2BayFrameSize, (captionZoneSize + captionZoneOffset) * 0.5f,
            E2DSpaceAxis.X, f2BayFrameOffset, a_eSurface == ESurface.Front);
    }

    #endregion

}
