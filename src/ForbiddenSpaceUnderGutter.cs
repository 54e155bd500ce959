using System.Collections.Generic;
using UnityEngine;

/*
 * The band at the top of a side wall, under its gutter, where no accessory goes. Between Begin and
 * End, the surface's outline goes without it.
 */
public static class ForbiddenSpaceUnderGutter
{
	// Cuts the band off the surface's outline if the surface is under a gutter
	public static SurfaceMinusForbiddenUnderGutterSpace BeginConstraintOnSurfaceMinusForbiddenUnderGutterSpace(BuildingSurface a_rSurface, SurfaceDraggingInfos a_rSurfaceDraggingInfos)
	{
		gkPolygon2D rPolygon2D = a_rSurface.Polygon.polygon2D;
		SurfaceMinusForbiddenUnderGutterSpace oSurfaceSpace = new SurfaceMinusForbiddenUnderGutterSpace(a_rSurface, rPolygon2D.vertices);
		if (IsUnderGutter(a_rSurface))
		{
			float fTop = a_rSurface.Polygon.ComputeLocalHeight() - Parameters_ForbiddenZone.Instance.UnderGutterHeight;
			List<Vector2> f2CutOutline = new List<Vector2>();
			foreach (Vector2 f2Vertex in rPolygon2D.vertices)
			{
				f2CutOutline.Add(new Vector2(f2Vertex.x, Mathf.Min(f2Vertex.y, fTop)));
			}
			rPolygon2D.vertices = f2CutOutline;
		}
		return oSurfaceSpace;
	}

	// Gives the surface its whole outline back
	public static void EndConstraintOnSurfaceMinusForbiddenUnderGutterSpace(SurfaceMinusForbiddenUnderGutterSpace a_rSurfaceSpace)
	{
		a_rSurfaceSpace.Surface.Polygon.polygon2D.vertices = a_rSurfaceSpace.FullOutline;
	}

	// The side walls carry the gutters, but for the high side of a single pitch roof
	static bool IsUnderGutter(BuildingSurface a_rSurface)
	{
		if (a_rSurface.surface == ESurface.Left)
		{
			return true;
		}
		return a_rSurface.surface == ESurface.Right && BuildingShapeAndDimensions.Instance.RoofType == ERoofType.DoublePitch;
	}
}
