/*
 * Gives a line builder the four edges of a rectangle shape as eight vertices, one pair per edge,
 * with one uniform color. Each vertex gets a UV whose v value measures the edge's world length in
 * units of dashWorldSize.
 */
using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("PrivozaSmallBuildings/UI/BluePrints/LineBuilder_SideBayBorder")]
public class LineBuilder_SideBayBorder : gkLineBuilder
{
    public gkRectangleShape rectangleShape;
    public Color lineColor = Color.cyan;
    public float dashWorldSize = 0.1f;

    /// <summary>
    /// Both arrays are reused on every call, so no new allocation is made once a rectangle shape is
    /// set.
    /// </summary>
    Vector2[] m_oUvs = new Vector2[8];
    Vector3[] m_oVertices = new Vector3[8];

    protected override Vector3[] GetLineVertices()
    {
        if(rectangleShape == null)
        {
            return new Vector3[0];
        }

        List<Vector3> f3RectangleVertices = rectangleShape.GetLocalVertices();

        for(int iVertex = 0; iVertex < 4; iVertex++)
        {
            m_oVertices[iVertex * 2] = f3RectangleVertices[iVertex];
            // The modulo wraps the last edge back to the first corner, which closes the outline.
            m_oVertices[iVertex * 2 + 1] = f3RectangleVertices[(iVertex + 1) % 4];
        }

        return m_oVertices;
    }

    protected override Color GetLineVerticesColor()
    {
        return lineColor;
    }

    protected override Vector2[] GetLineVerticesUvs()
    {
        if(rectangleShape == null)
        {
            return new Vector2[0];
        }

        gkRectangle oRectangle = rectangleShape.rectangle;
        Vector3 f3RectangleWorldScale = rectangleShape.transform.lossyScale;

        Vector2 f2None = Vector2.zero;
        // The world length comes from the rectangle size times the transform's lossy scale; for
        // example, a width of 2 with a dash size of 0.1 runs v from 0 to 20.
        Vector2 f2X = Vector2.up * (oRectangle.width * f3RectangleWorldScale.x) / dashWorldSize;
        Vector2 f2Y = Vector2.up * (oRectangle.height * f3RectangleWorldScale.y) / dashWorldSize;

        // Left
        m_oUvs[0] = f2None;
        m_oUvs[1] = f2Y;

        // Top
        m_oUvs[2] = f2None;
        m_oUvs[3] = f2X;

        // Right
        m_oUvs[4] = f2Y;
        m_oUvs[5] = f2None;

        // Bottom
        m_oUvs[6] = f2X;
        m_oUvs[7] = f2None;

        return m_oUvs;
    }

    protected override void UpdateLineVertexFormat()
    {
        // Color is uniform and UVs are given per vertex, matching the two overrides above.
        m_eLineVertexFormat.colorFormat = ELineComponentFormat.Uniform;
        m_eLineVertexFormat.uvFormat = ELineComponentFormat.ByVertex;
    }
}
