/*
 * Declares the enumerations the program shares. Members without an explicit value number from zero
 * in order, so a field of any of these types left at its default holds the first member. Several
 * enums add a Count member after their real ones; its value equals how many members come before
 * it, so it can bound loops or size arrays.
 */
using System;

public enum E2DSpaceAxis
{
	X,
	Y
}
public enum E3DSpaceAxis
{
	X,
	Y,
	Z
}
public enum EAccessoryCreationMode
{
	Icon,
	Restoration
}
public enum EAccessoryDimensionStepType
{
	FreeValue,
	ThirdOfAPanel
}
public enum EAccessoryDimensionType
{
	Fixed,
	Range,
	List,
	Panel,
	RoofTranslucentHeight,
	IntRange
}
public enum EArcPillarSide
{
	Left,
	Right,
	/// <summary>
	/// Count is 2, so an array sized by it has one slot each for Left and Right.
	/// </summary>
	Count
}
public enum EArcPillarType
{
	Base,
	Roof,
	Bar,
	Truss,
	Count
}
public enum EArrowDimensionType
{
	Width,
	Height,
	PositionX,
	PositionY,
	Count
}
public enum EBracedBayType
{
	Cross,
	Left,
	Right
}
public enum EBuildingSettingsItemType
{
	Roof,
	Gutter,
	Wall,
	Count
}
public enum EClickableFlagType
{
	SelectedFlag,
	FlagSelector
}
public enum EDimensionType
{
	Width,
	Length,
	Height
}
public enum EDoorType
{
	SingleDoor,
	DoubleDoor
}
public enum EDraggableObjectState
{
	/// <summary>
	/// None is 0, so a new field of this type starts in the None state.
	/// </summary>
	None,
	OnIcon,
	OnSurface,
	Dragging
}
public enum EEndWallBaySpacingType
{
	List,
	CenterSpacing,
	ColumnSpacing,
	Count
}
public enum EEndWallType
{
	Front,
	Back
}
public enum EGirtAttachment
{
	Bottom,
	Top
}
public enum EGirtDisplayMode
{
	All,
	Standard,
	No
}
public enum EGUILayoutOrientation
{
	Previous,
	Horizontal,
	Vertical
}
public enum EGutterType
{
	RainWaterSingle,
	RainWaterDouble,
	SimpleSingle,
	SimpleDouble,
	ParapetCap
}
public enum EInterGirtsAreasSelectionMode
{
	All,
	Horizontal
}
public enum ELineComponentFormat
{
	None,
	Uniform,
	ByVertex
}
public enum ELineDisplayMode
{
	Display,
	Hide
}
public enum EMeshCreationAxis
{
	Up,
	Down,
	Forward,
	Back,
	Right,
	Left
}
public enum EMode
{
	None,
	PressStart,
	Starting,
	Dimensions,
	Orbital,
	Surface,
	Bays
}
public enum EModeCategory
{
	Splash,
	Project,
	Dimensions,
	Configuration,
	Localisation,
	Erection,
	Pricing,
	/// <summary>
	/// Count is 7, counting Splash through Pricing; the aliases below are explicitly assigned, so
	/// they leave it unchanged.
	/// </summary>
	Count,
	// Other names the code reads
	Undefined = Splash,
	/// <summary>
	/// Launcher equals Project at 1, so code using either name reads the same value.
	/// </summary>
	Launcher = Project,
	/// <summary>
	/// SurfaceModding equals Configuration at 3.
	/// </summary>
	SurfaceModding = Configuration
}
public enum ENavigationAction
{
	Previous,
	Next,
	Count
}
public enum EPaintType
{
	/// <summary>
	/// Undefined is 0, so an unset EPaintType field reads as Undefined.
	/// </summary>
	Undefined,
	Superpolyester25,
	Superpolyester35,
	Aluzinc
}
public enum EPanelGenre
{
	Wall,
	Roof
}
public enum EPanelType
{
	LPA,
	POLAR,
	Count
}
public enum EParapetType
{
	WithoutParapet,
	WithParapet,
	OptionalParapet
}
public enum EPlacementReferentialType
{
	Bay,
	Surface
}
public enum EPolygonPrimitive
{
	Square
}
public enum ERoofType
{
	DoublePitch,
	SinglePitch
}
public enum EScreenAnchorType
{
	Left,
	Right,
	Bottom,
	Top
}
public enum EScreenDocking
{
	BottomLeft,
	BottomRight,
	TopLeft,
	TopRight,
	Center
}
public enum EScreenScalarUnit
{
	Pixel,
	ScreenPercent,
	ScreenHeightPercent,
	ScreenWidthPercent,
	ScreenMaxDimensionPercent,
	ScreenMinDimensionPercent
}
public enum EScreenScalarUseOrientation
{
	Height,
	Width
}
public enum ESelectionHandleGroup
{
	Horizontal,
	Vertical,
	Count
}
public enum ESelectionHandleType
{
	Left,
	Right,
	Bottom,
	Top,
	Count
}
public enum ESizeCategory
{
	XS,
	S1,
	S2,
	M1,
	M2,
	L,
	XL,
	XXL,
	XXXL,
	/// <summary>
	/// Count is 9, one past XXXL at 8.
	/// </summary>
	Count
}
public enum ESnapMode
{
	BiDirectionnal,
	IfAbsInferior
}
public enum ESnapType
{
	/// <summary>
	/// None is 0, the default snap type.
	/// </summary>
	None,
	ClampByMinBounds,
	ClampByMaxBounds,
	SnapRangeMax,
	SnapRangeMin
}
public enum EStudDisplayMode
{
	All,
	No,
	Standard
}
public enum EStudType
{
	Accessory,
	Column
}
public enum ESurface
{
	Front,
	Left,
	Back,
	Right,
	RoofLeft,
	RoofRight
}
public enum ESurfaceType
{
	EndWall,
	SideWall,
	Roof,
	Count
}
public enum ETriangleType
{
	Isoceles,
	Equilateral
}
public enum EZoneDisplayMode
{
	Display_Forbidden,
	Display_NotForbidden,
	Hide
}
public enum GoogleMapColor
{
	black,
	brown,
	green,
	purple,
	yellow,
	blue,
	gray,
	orange,
	red,
	white
}
