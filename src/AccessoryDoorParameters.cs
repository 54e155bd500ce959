/*
 * The door settings of a door accessory: its door type, which chooses the handle types offered
 * (Parameters_DoorHandleTypes), and the chosen handle type, whose change the door renderer follows.
 */
using System;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/AccessoryDoorParameters")]
public class AccessoryDoorParameters : MonoBehaviour
{
	public Action onHandleTypeIndexChange = null;
	
	public EDoorType doorType = EDoorType.SingleDoor;
	
	[SerializeField]
	private int handleTypeIndex = 0;
	
	// Index in the handle types of the door type; each set is raised, so that the renderer takes
	// the mesh of a restored index even when it is the first one
	public int HandleTypeIndex
	{
		get { return handleTypeIndex; }
		set
		{
			handleTypeIndex = value;
			if (onHandleTypeIndexChange != null)
				onHandleTypeIndexChange();
		}
	}
}
