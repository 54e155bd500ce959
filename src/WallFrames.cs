using System.Collections.Generic;
using UnityEngine;

/*
 * The frame of the building's surfaces: in each bay, columns at the bay limits and girts every
 * girt spacing from the bottom; the girts split the bay into inter girts areas, where the
 * accessories add their studs. Also gives each surface's forbidden zones.
 */
[AddComponentMenu("PrivozaSmallBuildings/Building/Frames/WallFrames")]
public class WallFrames : MonoBehaviour
{
	// Height between two girts (m)
	public float girtSpacing = 1.5f;

	Dictionary<BuildingSurface, SurfaceForbiddenZones> m_oForbiddenZones = new Dictionary<BuildingSurface, SurfaceForbiddenZones>();

	static WallFrames ms_oInstance;

	public static WallFrames Instance
	{
		get
		{
			return ms_oInstance;
		}
	}

	public SurfaceForbiddenZones GetSurfaceForbiddenZones(BuildingSurface a_rSurface)
	{
		SurfaceForbiddenZones rZones;
		if (m_oForbiddenZones.TryGetValue(a_rSurface, out rZones) == false)
		{
			rZones = new SurfaceForbiddenZones(a_rSurface);
			m_oForbiddenZones.Add(a_rSurface, rZones);
		}
		return rZones;
	}

	// Heights of the girts of the bay, from the bottom, below its top
	public List<float> GetGirtHeights(BuildingSurfaceBay a_rBay)
	{
		List<float> oHeights = new List<float>();
		float fBayHeight = a_rBay.Polygon.ComputeLocalHeight();
		for (float fHeight = girtSpacing; fHeight < fBayHeight; fHeight += girtSpacing)
		{
			oHeights.Add(fHeight);
		}
		return oHeights;
	}

	// The areas between the girts of the bay, from the bottom, with their columns and the studs of the accessories in them
	public List<InterGirtsArea> GetInterGirtsAreas(BuildingSurfaceBay a_rBay)
	{
		List<InterGirtsArea> oAreas = new List<InterGirtsArea>();
		List<float> oHeights = GetGirtHeights(a_rBay);
		oHeights.Insert(0, 0.0f);
		oHeights.Add(a_rBay.Polygon.ComputeLocalHeight());

		float fBayWidth = a_rBay.Polygon.ComputeLocalWidth();
		float fBayLeft = a_rBay.transform.localPosition.x;
		float fColumnHalfWidth = Parameters_Columns.Instance.ColumnHalfWidth;
		List<Accessory> oAccessories = a_rBay.Surface.Accessories.GetAccessoryList();

		for (int i = 0; i < oHeights.Count - 1; ++i)
		{
			InterGirtsArea oArea = new InterGirtsArea(a_rBay, oHeights[i], oHeights[i + 1]);
			List<Stud> oStuds = oArea.Studs.StudsList;
			oStuds.Add(new Stud(EStudType.Column, new SnapAnchor(-fColumnHalfWidth, fColumnHalfWidth), null));
			oStuds.Add(new Stud(EStudType.Column, new SnapAnchor(fBayWidth - fColumnHalfWidth, fBayWidth + fColumnHalfWidth), null));

			foreach (Accessory rAccessory in oAccessories)
			{
				Vector3 f3Position = rAccessory.transform.localPosition;
				Vector2 f2Extent = rAccessory.size.Extent;
				float fLeft = f3Position.x - f2Extent.x - fBayLeft;
				float fRight = f3Position.x + f2Extent.x - fBayLeft;
				if (fLeft < fBayWidth && fRight > 0.0f
					&& f3Position.y - f2Extent.y < oArea.Max && f3Position.y + f2Extent.y > oArea.Min)
				{
					oStuds.Add(new Stud(EStudType.Accessory, new SnapAnchor(fLeft, fRight), rAccessory));
				}
			}
			oAreas.Add(oArea);
		}
		return oAreas;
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
	}
}
