/*
 * Tells whether the accessory may be dropped where it is: it must be over its surface, usable on
 * it, inside it (a ridge pole accessory only across the surface width; the others with their
 * polygon inside the surface minus the forbidden space under the gutter), one panel from its sides
 * when its constraints keep it so, clear of its bays' columns and of the other accessories of the
 * surface. It is computed each time it is read.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/DraggingValidityInfos")]
public class DraggingValidityInfos : DraggingInfos
{
	public SurfaceDraggingInfos surfaceDragger = null;
	
	// Distance under which a side counts as one panel from the surface's side
	private const float c_fTolerance = 0.001f;
	
	private bool m_bIsDraggingValid = false;
	
	public bool IsDraggingValid
	{
		get
		{
			UpdateInfos();
			return m_bIsDraggingValid;
		}
	}
	
	public override void UpdateInfos()
	{
		m_bIsDraggingValid = surfaceDragger.IsOnSurface && IsValidOnSurface(surfaceDragger.Surface);
	}
	
	private bool IsValidOnSurface(BuildingSurface a_rSurface)
	{
		Accessory rAccessory = Accessory;
		
		if (!rAccessory.accessoryParameters.AccessoryParameters.CanBeUsed(a_rSurface))
			return false;
		
		Vector3 f3Center = GetAccessoryPositionInSurfaceSpace(a_rSurface);
		Vector2 f2HalfSize = rAccessory.size.Extent;
		float fLeft = f3Center.x - f2HalfSize.x;
		float fRight = f3Center.x + f2HalfSize.x;
		
		if (rAccessory.IsARidgePoleAccessory)
		{
			float fWidth = a_rSurface.Polygon.ComputeLocalWidth();
			if (!gkSegment1DUtility.SegmentContainsSegment_MinMax(0.0f, fWidth, fLeft, fRight))
				return false;
		}
		else
		{
			SurfaceMinusForbiddenUnderGutterSpace rSurfaceSpace = ForbiddenSpaceUnderGutter.BeginConstraintOnSurfaceMinusForbiddenUnderGutterSpace(a_rSurface, surfaceDragger);
			bool bInside = a_rSurface.Polygon.ContainsAsConvex(surfaceDragger.polygonShape.polygon, null);
			ForbiddenSpaceUnderGutter.EndConstraintOnSurfaceMinusForbiddenUnderGutterSpace(rSurfaceSpace);
			
			if (!bInside)
				return false;
		}
		
		// One panel from the surface's sides, for the accessories kept so
		DraggingConstraint_KeepOnePanelFromSide rKeepOnePanelFromSide = draggingController.keepOnePanelFromSide;
		if (rKeepOnePanelFromSide != null)
		{
			if (DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(fLeft, a_rSurface, rKeepOnePanelFromSide.padding) > fLeft + c_fTolerance
				|| DraggingConstraint_KeepOnePanelFromSide.ConstrainPosition(fRight, a_rSurface, rKeepOnePanelFromSide.padding) < fRight - c_fTolerance)
				return false;
		}
		
		// Clear of the columns of its bays, by the free space kept around an accessory
		float fThickness = Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;
		foreach (InterGirtsArea rInterGirtsArea in draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList)
		{
			float fBayOffset = rInterGirtsArea.Bay.transform.localPosition.x;
			foreach (Stud rStud in rInterGirtsArea.Studs.StudsList)
			{
				if (rStud.StudType == EStudType.Column
					&& Overlap(fLeft, fRight, fBayOffset + rStud.Anchor.Min - fThickness, fBayOffset + rStud.Anchor.Max + fThickness))
					return false;
			}
		}
		
		foreach (Accessory rOtherAccessory in a_rSurface.Accessories.GetAccessoryList())
		{
			if (rOtherAccessory == rAccessory)
				continue;
			
			Vector3 f3OtherCenter = a_rSurface.Origin.InverseTransformPoint(rOtherAccessory.transform.position);
			Vector2 f2OtherHalfSize = rOtherAccessory.size.Extent;
			if (Overlap(fLeft, fRight, f3OtherCenter.x - f2OtherHalfSize.x, f3OtherCenter.x + f2OtherHalfSize.x)
				&& Overlap(f3Center.y - f2HalfSize.y, f3Center.y + f2HalfSize.y, f3OtherCenter.y - f2OtherHalfSize.y, f3OtherCenter.y + f2OtherHalfSize.y))
				return false;
		}
		
		return true;
	}
}
