/*
 * Keeps the surface the accessory is dragged on and whether its centre is over that surface's
 * polygon. While the accessory is dragged, the surface is the edited one; restoration gives the
 * surface through ReinitializeInfos. The controller does not update these infos: while the drag
 * handle drags, or while the accessory is selected (its handles and controls change it), they
 * update themselves in LateUpdate (after the mover has moved the accessory) and then have the
 * controller update the other infos, modifiers and constraints.
 */
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Buildings/Accessories/DraggingControler/DraggingInfos/SurfaceDraggingInfos")]
public class SurfaceDraggingInfos : DraggingInfos
{
	/// <summary>
	/// The accessory's polygon, given by the controller when it is plugged.
	/// </summary>
	public PolygonShape polygonShape = null;
	
	private BuildingSurface m_rSurface = null;
	private bool m_bIsOnSurface = false;
	
	public BuildingSurface Surface
	{
		get { return m_rSurface; }
	}
	
	public bool IsOnSurface
	{
		get { return m_bIsOnSurface; }
	}
	
	/// <summary>
	/// Puts the infos on the given surface (null for none) and tests the accessory against it.
	/// </summary>
	public void ReinitializeInfos(BuildingSurface a_rSurface)
	{
		m_rSurface = a_rSurface;
		m_bIsOnSurface = ComputeIsOnSurface();
	}
	
	public override void UpdateInfos()
	{
		ReinitializeInfos(ModeManager.Instance.EditedSurface);
	}
	
	private void LateUpdate()
	{
		if (draggingController.draggingMover.draggingHandle.IsDragging || AccessorySelectionManager.Instance.IsSelected(Accessory))
		{
			UpdateInfos();
			draggingController.UpdateAllDraggingInfosAndModifiers();
		}
	}
	
	/// <summary>
	/// The surface polygon is convex: the centre is inside when rays to its left and to its right
	/// both cross the perimeter.
	/// </summary>
	private bool ComputeIsOnSurface()
	{
		if (m_rSurface == null)
			return false;
		
		Vector3 f3Position = m_rSurface.transform.InverseTransformPoint(Accessory.transform.position);
		f3Position.z = 0.0f;
		gkPolygon2D rPolygon2D = m_rSurface.Polygon.polygon2D;
		Vector2 f2HitPoint;
		return rPolygon2D.RaycastPerimeter(new Ray(f3Position, Vector3.right), out f2HitPoint)
			&& rPolygon2D.RaycastPerimeter(new Ray(f3Position, Vector3.left), out f2HitPoint);
	}
}
