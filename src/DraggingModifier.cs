using UnityEngine;

// Base of the modifiers held by an accessory's dragging controller: they change the frames around the accessory
[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingModifier/DraggingModifier")]
public abstract class DraggingModifier : MonoBehaviour
{
	public AccessoryDraggingController draggingController;

	#region Accessors
	public Accessory Accessory
	{
		get { return draggingController.Accessory; }
	}
	#endregion

	#region Forbidden zone
	// The accessory's forbidden zone in the space of the area's bay: its width and a stud of the
	// forbidden zone thickness on each side
	protected SnapAnchor ComputeForbiddenZone(InterGirtsArea a_rInterGirtsArea)
	{
		BuildingSurfaceBay rBay = a_rInterGirtsArea.Bay;
		Accessory rAccessory = Accessory;

		float fCenter = rBay.Surface.Origin.transform.InverseTransformPoint(rAccessory.transform.position).x - rBay.transform.localPosition.x;
		float fHalfWidth = rAccessory.size.Width * 0.5f + Parameters_ForbiddenZone.Instance.AccessoryForbiddenZoneThickness;

		return new SnapAnchor(fCenter - fHalfWidth, fCenter + fHalfWidth);
	}
	#endregion
}
