using System.Collections.Generic;
using UnityEngine;

/*
 * Draws the wall frame guides of the edited surface as lines in this object's mesh: the lines
 * asked for during a frame are shown until the next frame starts.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Frames/WallFramesRenderer")]
public class WallFramesRenderer : MonoBehaviour
{
	List<Vector3> m_f3LineVertices = new List<Vector3>();
	Mesh m_oMesh;

	static WallFramesRenderer ms_oInstance;

	public static WallFramesRenderer Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	// The columns and girts of the surface's bays, and the accessories' studs and girts, as the filter says
	public void Display(BuildingSurface a_rSurface, WallFrameDisplayFilter a_rFilter)
	{
		BuildingSurfaceBays rBays = a_rSurface.Bays;
		for (int i = 0; i < rBays.NumberOfBays; ++i)
		{
			BuildingSurfaceBay rBay = rBays.GetBay(i);
			float fBayLeft = rBay.transform.localPosition.x;
			float fBayWidth = rBay.Polygon.ComputeLocalWidth();

			if (a_rFilter.studDisplayMode != EStudDisplayMode.No)
			{
				AddVertical(a_rSurface, fBayLeft);
				AddVertical(a_rSurface, fBayLeft + fBayWidth);
			}
			if (a_rFilter.girtDisplayMode != EGirtDisplayMode.No)
			{
				foreach (float fHeight in WallFrames.Instance.GetGirtHeights(rBay))
				{
					AddLine(a_rSurface, new Vector2(fBayLeft, fHeight), new Vector2(fBayLeft + fBayWidth, fHeight), rBay.Polygon.polygon2D, fBayLeft);
				}
			}
		}

		foreach (Accessory rAccessory in a_rSurface.Accessories.GetAccessoryList())
		{
			Vector3 f3Position = rAccessory.transform.localPosition;
			Vector2 f2Extent = rAccessory.size.Extent;
			Vector2 f2Min = (Vector2)f3Position - f2Extent;
			Vector2 f2Max = (Vector2)f3Position + f2Extent;
			if (a_rFilter.studDisplayMode == EStudDisplayMode.All)
			{
				AddSegment(a_rSurface, new Vector2(f2Min.x, 0.0f), new Vector2(f2Min.x, f2Max.y));
				AddSegment(a_rSurface, new Vector2(f2Max.x, 0.0f), new Vector2(f2Max.x, f2Max.y));
			}
			if (a_rFilter.girtDisplayMode == EGirtDisplayMode.All)
			{
				AddSegment(a_rSurface, new Vector2(f2Min.x, f2Min.y), new Vector2(f2Max.x, f2Min.y));
				AddSegment(a_rSurface, new Vector2(f2Min.x, f2Max.y), new Vector2(f2Max.x, f2Max.y));
			}
		}
		BuildMesh();
	}

	// A line across the surface at that height
	public void DisplayHorizontal(BuildingSurface a_rSurface, float a_fHeight)
	{
		AddLine(a_rSurface, new Vector2(0.0f, a_fHeight), new Vector2(a_rSurface.Polygon.ComputeLocalWidth(), a_fHeight), a_rSurface.Polygon.polygon2D, 0.0f);
		BuildMesh();
	}

	// A line up the surface at that abscissa
	public void DisplayVertical(BuildingSurface a_rSurface, float a_fX)
	{
		AddVertical(a_rSurface, a_fX);
		BuildMesh();
	}

	/*
	 * Private
	 */

	void AddVertical(BuildingSurface a_rSurface, float a_fX)
	{
		AddLine(a_rSurface, new Vector2(a_fX, 0.0f), new Vector2(a_fX, a_rSurface.Polygon.ComputeLocalHeight()), a_rSurface.Polygon.polygon2D, 0.0f);
	}

	// The part of the segment inside the outline (the outline's x starting at a_fOutlineX on the surface)
	void AddLine(BuildingSurface a_rSurface, Vector2 a_f2Start, Vector2 a_f2End, gkPolygon2D a_rOutline, float a_fOutlineX)
	{
		Vector2 f2Offset = new Vector2(a_fOutlineX, 0.0f);
		Vector2 f2Direction = (a_f2End - a_f2Start).normalized;
		Vector2 f2Hit;
		Vector2 f2Start = a_f2Start;
		Vector2 f2End = a_f2End;
		// Each end is pulled back to the outline where it sticks out of it
		if (a_rOutline.RaycastPerimeter(new Ray(a_f2Start - f2Offset - f2Direction * 0.001f, f2Direction), out f2Hit))
		{
			f2Start = f2Hit + f2Offset;
		}
		if (a_rOutline.RaycastPerimeter(new Ray(a_f2End - f2Offset + f2Direction * 0.001f, -f2Direction), out f2Hit))
		{
			f2End = f2Hit + f2Offset;
		}
		if (Vector2.Dot(f2End - f2Start, f2Direction) > 0.0f)
		{
			AddSegment(a_rSurface, f2Start, f2End);
		}
	}

	void AddSegment(BuildingSurface a_rSurface, Vector2 a_f2Start, Vector2 a_f2End)
	{
		m_f3LineVertices.Add(transform.InverseTransformPoint(a_rSurface.Origin.TransformPoint(a_f2Start)));
		m_f3LineVertices.Add(transform.InverseTransformPoint(a_rSurface.Origin.TransformPoint(a_f2End)));
	}

	void BuildMesh()
	{
		int[] iIndices = new int[m_f3LineVertices.Count];
		for (int i = 0; i < iIndices.Length; ++i)
		{
			iIndices[i] = i;
		}
		m_oMesh.Clear();
		m_oMesh.vertices = m_f3LineVertices.ToArray();
		m_oMesh.SetIndices(iIndices, MeshTopology.Lines, 0);
	}

	void Awake()
	{
		if (ms_oInstance == null)
		{
			ms_oInstance = this;
		}
		else
		{
			Debug.LogWarning("A singleton can only be instantiated once!");
			Destroy(gameObject);
			return;
		}

		m_oMesh = new Mesh();
		MeshFilter rMeshFilter = GetComponent<MeshFilter>();
		if (rMeshFilter == null)
		{
			rMeshFilter = gameObject.AddComponent<MeshFilter>();
		}
		rMeshFilter.sharedMesh = m_oMesh;
	}

	// A new frame starts without lines
	void Update()
	{
		m_f3LineVertices.Clear();
		BuildMesh();
	}
}
