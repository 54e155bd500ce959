using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/DragAndDrop/DraggingConstraint/Handle/HandleDraggingConstraint")]
public abstract class HandleDraggingConstraint : MonoBehaviour {
	#region Accessors
    public AccessorySelectionSizeHandle SizeHandle
    {
        get { return Plug.sizeHandle; }
    }
    #endregion

    #region Accessors
    public gkDraggingHandle DraggingHandle
    {
        get { return Plug.draggingHandle; }
    }
    #endregion

	#region Accessors
    public Transform DraggedTransform
    {
        get { return Plug.handleTransform; }
    }
    #endregion

	#region Accessors
    public BuildingSurfaceBay Bay
    {
        get { return SelectedAccessory.draggingController.bayDraggingInfos.Bay; }
    }
    #endregion

	#region Accessors
    public BuildingSurface Surface
    {
        get { return SelectedAccessory.draggingController.surfaceDraggingInfos.Surface; }
    }
    #endregion

	#region Accessors
    public InterGirtsArea InterGirtsArea
    {
        get { return SelectedAccessory.draggingController.interGirtsAreaDraggingInfos.InterGirtsArea; }
    }
    #endregion

	#region Accessors
    public List<InterGirtsArea> InterGirtsAreaList
    {
        get { return SelectedAccessory.draggingController.interGirtsAreasDraggingInfos.InterGirtsAreaList; }
    }
    #endregion

	#region Accessors
    public List<InterGirtsArea> BaysInterGirtsAreaList
    {
        get { return SelectedAccessory.draggingController.interGirtsAreasDraggingInfos.BaysInterGirtsAreaList; }
    }
    #endregion

	#region Derived components access
    public HandleDraggingControllerPlug Plug
	{
		get { return handleDraggingController.Plug; }
	}
	#endregion

    #region Accessors
    public Accessory SelectedAccessory
    {
        get { return Plug.accessorySelection.SelectedAccessory; }
    }
    #endregion

	#region Accessors
	public AccessorySelectionParameters SelectionParameters
	{
		get { return SelectedAccessory.accessorySelectionParameters; }
	}
	#endregion

    #region Accessors
    public HandleDraggingController handleDraggingController;
    #endregion

    #region Accessors
    protected GirtDraggingInfos GirtDraggingInfos
    {
        get { return SelectedAccessory.draggingController.girtDraggingInfos; }
    }
    #endregion

    #region Utils
    protected void UpdateForbiddenZone()
    {
        SelectedAccessory.draggingController.addInterGirtsAreaForbiddenZone.UpdateForbiddenZone();
    }

    protected void UpdateGirtAttachement()
    {
        SelectedAccessory.draggingController.attachOnGirt.UpdateGirtAttachement();
    }
    #endregion

    #region Girt Doors
    protected void UpdateStudDraggingInfos()
    {
        SelectedAccessory.draggingController.studDraggingInfos.UpdateInfos();
    }
    #endregion
}
