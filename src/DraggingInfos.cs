/*
 * Base of the infos that an accessory's dragging controller keeps about what the accessory is over.
 * UpdateInfos recomputes them from the accessory's current placement. The surface infos come
 * first, then the controller updates the others in a fixed order (bay, bays, inter-girts area,
 * inter-girts areas, girt, stud, surface studs), so each one reads only the infos updated before it.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/DraggingInfos")]
public abstract class DraggingInfos : MonoBehaviour
{
	/// <summary>
	/// The controller these infos belong to: it gives the accessory and the other infos.
	/// </summary>
	public AccessoryDraggingController draggingController = null;
	
	public abstract void UpdateInfos();
	
	protected Accessory Accessory
	{
		get { return draggingController.Accessory; }
	}
	
	/// <summary>
	/// The accessory's centre in the space of the surface's origin, where bays and accessories lie.
	/// </summary>
	protected Vector3 GetAccessoryPositionInSurfaceSpace(BuildingSurface a_rSurface)
	{
		return a_rSurface.Origin.InverseTransformPoint(Accessory.transform.position);
	}
	
	/// <summary>
	/// Whether the open segments [a_fMin, a_fMax] and [a_fOtherMin, a_fOtherMax] overlap (touching is not overlapping).
	/// </summary>
	protected static bool Overlap(float a_fMin, float a_fMax, float a_fOtherMin, float a_fOtherMax)
	{
		return a_fMin < a_fOtherMax && a_fOtherMin < a_fMax;
	}
}
