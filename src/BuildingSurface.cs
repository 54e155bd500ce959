using System.Collections.Generic;
using UnityEngine;

/*
 * One of the six surfaces of the building (walls and roof slopes), following its shape and
 * dimensions. Its object is placed on the surface's plane: x along the surface (left to right seen
 * from outside), y up the surface, z into the building. Its polygon outlines the surface in that
 * plane, from the origin at the bottom left corner; its bays split it along x; its accessories sit
 * under the origin. A tap on it (its polygon is its button's touch zone) in Configuration starts
 * its edition.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Surfaces/BuildingSurface")]
public class BuildingSurface : BuildingShapeAndDimensionsAttribute
{
	public ESurface surface;
	public ESurfaceType surfaceType;

	// The outline in the surface's plane, on this object (the scene gives it, with the button)
	public Polygon polygon;
	public gkButton button;

	Transform m_rOrigin;
	SurfaceAccessories m_rAccessories;
	BuildingSurfaceBays m_oBays;

	// The surface's local plane: bays and accessories are placed under it
	public Transform Origin
	{
		get
		{
			return m_rOrigin;
		}
	}

	public SurfaceAccessories Accessories
	{
		get
		{
			return m_rAccessories;
		}
	}

	public BuildingSurfaceBays Bays
	{
		get
		{
			return m_oBays;
		}
	}

	public Polygon Polygon
	{
		get
		{
			return polygon;
		}
	}

	/*
	 * BuildingShapeAndDimensionsAttribute
	 */

	protected override void OnInitialize()
	{
		surfaceType = GetSurfaceType(surface);

		m_rOrigin = new GameObject("Origin").transform;
		m_rOrigin.parent = transform;
		m_rOrigin.localPosition = Vector3.zero;
		m_rOrigin.localRotation = Quaternion.identity;
		m_rOrigin.localScale = Vector3.one;

		Transform rAccessoriesTransform = new GameObject("Accessories").transform;
		rAccessoriesTransform.parent = m_rOrigin;
		rAccessoriesTransform.localPosition = Vector3.zero;
		rAccessoriesTransform.localRotation = Quaternion.identity;
		rAccessoriesTransform.localScale = Vector3.one;
		m_rAccessories = rAccessoriesTransform.gameObject.AddComponent<SurfaceAccessories>();
		m_rAccessories.Surface = this;

		m_oBays = new BuildingSurfaceBays(this);

		button.onClick += OnButtonClick;
		ModeManager.onSurfaceModeBegin += OnSurfaceModeBegin;
		ModeManager.onSurfaceModeEnd += OnSurfaceModeEnd;
	}

	protected override void OnClear()
	{
		button.onClick -= OnButtonClick;
		ModeManager.onSurfaceModeBegin -= OnSurfaceModeBegin;
		ModeManager.onSurfaceModeEnd -= OnSurfaceModeEnd;
	}

	protected override void OnShapeOrDimensionChange()
	{
		BuildingShapeAndDimensions rShape = ShapeAndDimensions;
		Vector3[] f3Vertices = rShape.StructuralVertices;
		float fWidth = rShape.Width;
		float fHeight = rShape.Height;
		float fLength = rShape.Length;
		float fRoofHeight = rShape.RoofHeight;
		bool bSinglePitch = (rShape.RoofType == ERoofType.SinglePitch);
		// Tilt of the roof slopes from the vertical
		float fRoofTilt = 90.0f - rShape.RoofAngleRad * Mathf.Rad2Deg;

		List<Vector2> f2Outline = new List<Vector2>();
		List<float> oBaySpacings = new List<float>();
		switch (surface)
		{
			case ESurface.Front:
				Place(f3Vertices[0], 0.0f, 0.0f);
				f2Outline.Add(new Vector2(0.0f, 0.0f));
				f2Outline.Add(new Vector2(fWidth, 0.0f));
				if (bSinglePitch)
				{
					f2Outline.Add(new Vector2(fWidth, fHeight + fRoofHeight));
				}
				else
				{
					f2Outline.Add(new Vector2(fWidth, fHeight));
					f2Outline.Add(new Vector2(fWidth * 0.5f, fHeight + fRoofHeight));
				}
				f2Outline.Add(new Vector2(0.0f, fHeight));
				oBaySpacings.AddRange(rShape.GetEndWallBaySpacings(surface));
				break;

			case ESurface.Back:
				Place(f3Vertices[2], 180.0f, 0.0f);
				f2Outline.Add(new Vector2(0.0f, 0.0f));
				f2Outline.Add(new Vector2(fWidth, 0.0f));
				f2Outline.Add(new Vector2(fWidth, fHeight));
				if (bSinglePitch)
				{
					f2Outline.Add(new Vector2(0.0f, fHeight + fRoofHeight));
				}
				else
				{
					f2Outline.Add(new Vector2(fWidth * 0.5f, fHeight + fRoofHeight));
					f2Outline.Add(new Vector2(0.0f, fHeight));
				}
				oBaySpacings.AddRange(rShape.GetEndWallBaySpacings(surface));
				break;

			case ESurface.Left:
				Place(f3Vertices[1], 90.0f, 0.0f);
				AddRectangle(f2Outline, fLength, fHeight);
				AddSideWallBaySpacings(oBaySpacings, true);
				break;

			case ESurface.Right:
				Place(f3Vertices[3], -90.0f, 0.0f);
				AddRectangle(f2Outline, fLength, bSinglePitch ? fHeight + fRoofHeight : fHeight);
				AddSideWallBaySpacings(oBaySpacings, false);
				break;

			case ESurface.RoofLeft:
				// A single pitch roof is one slope, from the left eave up to the right one
				Place(f3Vertices[5], 90.0f, fRoofTilt);
				AddRectangle(f2Outline, fLength, Vector3.Distance(f3Vertices[5], bSinglePitch ? f3Vertices[6] : f3Vertices[9]));
				AddSideWallBaySpacings(oBaySpacings, true);
				break;

			case ESurface.RoofRight:
				Place(f3Vertices[7], -90.0f, fRoofTilt);
				// None on a single pitch roof
				if (bSinglePitch == false)
				{
					AddRectangle(f2Outline, fLength, Vector3.Distance(f3Vertices[7], f3Vertices[8]));
					AddSideWallBaySpacings(oBaySpacings, false);
				}
				break;
		}

		polygon.polygon2D.vertices = f2Outline;
		m_oBays.Rebuild(oBaySpacings);
	}

	/*
	 * Private
	 */

	// Puts the surface's plane at the corner, turned about the vertical then tilted back
	void Place(Vector3 a_f3Corner, float a_fYaw, float a_fTilt)
	{
		Transform rParent = transform.parent;
		Quaternion oRotation = Quaternion.AngleAxis(a_fYaw, Vector3.up) * Quaternion.AngleAxis(a_fTilt, Vector3.right);
		transform.position = (rParent != null) ? rParent.TransformPoint(a_f3Corner) : a_f3Corner;
		transform.rotation = (rParent != null) ? rParent.rotation * oRotation : oRotation;
	}

	static void AddRectangle(List<Vector2> a_f2Outline, float a_fWidth, float a_fHeight)
	{
		a_f2Outline.Add(new Vector2(0.0f, 0.0f));
		a_f2Outline.Add(new Vector2(a_fWidth, 0.0f));
		a_f2Outline.Add(new Vector2(a_fWidth, a_fHeight));
		a_f2Outline.Add(new Vector2(0.0f, a_fHeight));
	}

	// The side wall bays from front to back, or back to front for the left side (its x runs to the front)
	void AddSideWallBaySpacings(List<float> a_oBaySpacings, bool a_bFromBack)
	{
		int iBayCount = ShapeAndDimensions.SideWallBayCount;
		for (int i = 0; i < iBayCount; ++i)
		{
			a_oBaySpacings.Add(ShapeAndDimensions.GetSideWallBaySpacing(a_bFromBack ? iBayCount - 1 - i : i));
		}
	}

	static ESurfaceType GetSurfaceType(ESurface a_eSurface)
	{
		switch (a_eSurface)
		{
			case ESurface.Front:
			case ESurface.Back:
				return ESurfaceType.EndWall;
			case ESurface.Left:
			case ESurface.Right:
				return ESurfaceType.SideWall;
			default:
				return ESurfaceType.Roof;
		}
	}

	void OnButtonClick()
	{
		ModeManager.Instance.StartSurfaceEdition(this);
	}

	// The surfaces take no touch while one is edited: the touches go to the edited surface's zones
	void OnSurfaceModeBegin()
	{
		button.enabled = false;
	}

	void OnSurfaceModeEnd()
	{
		button.enabled = true;
	}
}
