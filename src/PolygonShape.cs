/*
 * The outline of an accessory on its surface: a rectangle of the accessory's size centred on its
 * origin, written in the polygon at each size change, so that touches and the surface's
 * containment tests see the accessory as it is.
 */
using System.Collections.Generic;
using UnityEngine;

[AddComponentMenu("PrivozaSmallBuildings/Building/Accessories/PolygonShape")]
public class PolygonShape : MonoBehaviour
{
	public AccessorySize		accessorySize = null;
	public Polygon				polygon = null;
	
	// Subscribed as soon as created, so that a size set in the frame of the creation reaches the
	// polygon
	void Awake()
	{
		accessorySize.onSizeChange += OnSizeChange;
		OnSizeChange();
	}
	
	void OnDestroy()
	{
		if (accessorySize != null)
			accessorySize.onSizeChange -= OnSizeChange;
	}
	
	// Bottom left, top left, top right, bottom right
	void OnSizeChange()
	{
		Vector2 f2Extent = accessorySize.Extent;
		
		List<Vector2> f2Vertices = polygon.polygon2D.vertices;
		f2Vertices.Clear();
		f2Vertices.Add(new Vector2(-f2Extent.x, -f2Extent.y));
		f2Vertices.Add(new Vector2(-f2Extent.x, f2Extent.y));
		f2Vertices.Add(new Vector2(f2Extent.x, f2Extent.y));
		f2Vertices.Add(new Vector2(f2Extent.x, -f2Extent.y));
	}
}
