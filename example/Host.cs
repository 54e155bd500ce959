using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

/// <summary>
/// The host's part: runs frames and turns the user's commands into touches and typing, the way
/// the engine and the tablet would. It holds no logic of the program.
/// </summary>
public class Host
{
	// Frames run at most by one command while transitions go on
	private const int c_iMaxFramesByCommand = 600;

	public Scene scene;

	public Host(Scene a_rScene)
	{
		scene = a_rScene;
		RunFramesUntilTransitionsEnd();
	}

	/// <summary>
	/// Runs one command line; returns the lines it prints.
	/// </summary>
	public List<string> Execute(string a_oLine)
	{
		List<string> oOutput = new List<string>();
		string oLine = a_oLine.Trim();
		if (oLine.Length == 0 || oLine.StartsWith("#"))
		{
			return oOutput;
		}
		string oCommand = FirstWord(oLine, out string oRest);
		switch (oCommand)
		{
		case "tap":
			Tap(oRest);
			break;
		case "type":
			{
				string oName = FirstWord(oRest, out string oText);
				TypeInField(oName, oText);
			}
			break;
		case "choose":
			{
				string oName = FirstWord(oRest, out string oItem);
				Choose(oName, oItem);
			}
			break;
		case "slide":
			{
				string oName = FirstWord(oRest, out string oPercent);
				Slide(oName, ParseFloat(oPercent));
			}
			break;
		case "drag":
			{
				string oName = FirstWord(oRest, out string oDelta);
				string[] oValues = oDelta.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				Drag(oName, new Vector3(ParseFloat(oValues[0]), ParseFloat(oValues[1]), 0.0f));
			}
			break;
		case "touch":
			{
				string[] oValues = oRest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				gkHost.TouchScreenPoint(new Vector2(ParseFloat(oValues[0]), ParseFloat(oValues[1])), scene.threeDCamera);
			}
			break;
		case "frames":
			for (int i = 0; i < int.Parse(oRest, CultureInfo.InvariantCulture); i++)
			{
				EngineHost.RunFrame();
			}
			break;
		case "screen":
			oOutput.AddRange(ScreenLines());
			break;
		default:
			throw new ArgumentException("unknown command: " + oCommand);
		}
		RunFramesUntilTransitionsEnd();
		return oOutput;
	}

	/// <summary>
	/// Touches the button of the active object named so, or whose own or child text reads so;
	/// NAME#N touches the Nth of them, as the screen lists them.
	/// </summary>
	public void Tap(string a_oName)
	{
		string oName = SplitIndex(a_oName, out int iIndex);
		List<gkButton> oButtons = Named<gkButton>(oName);
		if (oButtons.Count == 0)
		{
			oButtons = Active<gkButton>().Where(b => b.GetComponentsInChildren<TextMesh>().Any(t => t.text == oName)).ToList();
		}
		gkButton rButton = oButtons.ElementAtOrDefault(iIndex);
		if (rButton == null)
		{
			throw new ArgumentException("no button: " + a_oName);
		}
		if (gkHost.Press(rButton) == false)
		{
			throw new InvalidOperationException("the button ignores the touch: " + a_oName);
		}
	}

	/// <summary>
	/// Taps the text field, types the text on the keyboard and presses done.
	/// </summary>
	public void TypeInField(string a_oName, string a_oText)
	{
		TextField rField = Find<TextField>(a_oName);
		TapControl(rField);
		if (EngineHost.Keyboard == null)
		{
			throw new InvalidOperationException("the field took no touch: " + a_oName);
		}
		EngineHost.TypeOnKeyboard(a_oText);
		EngineHost.CloseKeyboard();
		EngineHost.RunFrame();
	}

	/// <summary>
	/// Opens the dropdown list and taps the item that reads so: the selected item heads the open
	/// list, the others follow a row each.
	/// </summary>
	public void Choose(string a_oName, string a_oItem)
	{
		DropdownList rList = Find<DropdownList>(a_oName);
		List<string> oOthers = rList.itemNames.Where((n, i) => i != rList.SelectedItemIndex).Select(DropdownList.LocalisedItemName).ToList();
		int iRow = oOthers.IndexOf(a_oItem) + 1;
		if (iRow == 0)
		{
			throw new ArgumentException("no item " + a_oItem + " in " + a_oName);
		}
		TapControl(rList);
		Rect oRect = rList.rectangleShape.GetScreenAlignedRectangle(rList.cameraComponent);
		EngineHost.Tap(new Vector2(oRect.center.x, Screen.height - (oRect.center.y + iRow * oRect.height)));
		EngineHost.RunFrame();
	}

	/// <summary>
	/// Puts the slider's thumb where that percent of its travel lies.
	/// </summary>
	public void Slide(string a_oName, float a_fPercent)
	{
		Slider rSlider = Find<Slider>(a_oName);
		Vector3 f3Position = rSlider.thumb.localPosition;
		f3Position.x = (rSlider.sliderLength - rSlider.thumbLength) * (a_fPercent - 0.5f);
		rSlider.thumb.localPosition = f3Position;
	}

	/// <summary>
	/// Drags the dragging handle of the active object named so (or its clone) by world units along
	/// its own axes: across and up the surface that it stands on.
	/// </summary>
	public void Drag(string a_oName, Vector3 a_f3Delta)
	{
		gkDraggingHandle rHandle = Named<gkDraggingHandle>(SplitIndex(a_oName, out int iIndex)).ElementAtOrDefault(iIndex);
		if (rHandle == null || gkHost.Drag(rHandle, rHandle.transform.rotation * a_f3Delta) == false)
		{
			throw new ArgumentException("no dragging handle: " + a_oName);
		}
	}

	/// <summary>
	/// What the screen shows, a line an item.
	/// </summary>
	public List<string> ScreenLines()
	{
		List<string> oLines = new List<string>();
		foreach (GameObject rObject in EngineHost.GameObjects.Where(IsShown))
		{
			string oPath = PathOf(rObject.transform);
			foreach (Component rComponent in rObject.GetComponents<Component>())
			{
				string oValue = ValueOf(rComponent);
				if (oValue != null)
				{
					oLines.Add(oPath + ": " + oValue);
				}
			}
		}
		return oLines;
	}

	/// <summary>
	/// Runs two frames, so what one script changed in its late update reaches the others, then
	/// runs frames while transitions play.
	/// </summary>
	public void RunFramesUntilTransitionsEnd()
	{
		EngineHost.RunFrame();
		EngineHost.RunFrame();
		for (int i = 0; i < c_iMaxFramesByCommand && gkHost.TransitionsPlaying; i++)
		{
			EngineHost.RunFrame();
		}
	}

	/// <summary>
	/// Taps the centre of a control's screen rectangle, during the next frame's GUI pass.
	/// </summary>
	public void TapControl(UIControl a_rControl)
	{
		Rect oRect = a_rControl.rectangleShape.GetScreenAlignedRectangle(a_rControl.cameraComponent);
		EngineHost.Tap(new Vector2(oRect.center.x, Screen.height - oRect.center.y));
		EngineHost.RunFrame();
	}

	public T Find<T>(string a_oName) where T : Component
	{
		T rComponent = Active<T>().FirstOrDefault(c => c.name == a_oName);
		if (rComponent == null)
		{
			throw new ArgumentException("no " + typeof(T).Name + ": " + a_oName);
		}
		return rComponent;
	}

	/// <summary>
	/// The components on the objects that the screen shows: active, not scaled to nothing.
	/// </summary>
	public static IEnumerable<T> Active<T>() where T : Component
	{
		return EngineHost.GameObjects.Where(IsShown).SelectMany(o => o.GetComponents<T>());
	}

	/// <summary>
	/// The components on the shown objects named so, or on their clones.
	/// </summary>
	private static List<T> Named<T>(string a_oName) where T : Component
	{
		return Active<T>().Where(c => c.name == a_oName || c.name == a_oName + "(Clone)").ToList();
	}

	/// <summary>
	/// NAME#N: the name, and the index of the Nth match (the first without #N).
	/// </summary>
	private static string SplitIndex(string a_oName, out int a_iIndex)
	{
		string[] oParts = a_oName.Split('#');
		a_iIndex = oParts.Length > 1 ? int.Parse(oParts[1]) - 1 : 0;
		return oParts[0];
	}

	public static bool IsShown(GameObject a_rObject)
	{
		Vector3 f3Scale = a_rObject.transform.lossyScale;
		return a_rObject.activeInHierarchy && f3Scale.x != 0 && f3Scale.y != 0;
	}

	public static string PathOf(Transform a_rTransform)
	{
		return a_rTransform.parent == null ? a_rTransform.name : PathOf(a_rTransform.parent) + "/" + a_rTransform.name;
	}

	private static string ValueOf(Component a_rComponent)
	{
		switch (a_rComponent)
		{
		case TextMesh rTextMesh:
			return rTextMesh.text;
		case TextField rField:
			return "[" + rField.Text + "]" + (rField.Invalid ? " invalid" : "") + (rField.controlEnableState != null && rField.controlEnableState.EnableState == false ? " disabled" : "");
		case DropdownList rList:
			return "choice " + rList.SelectedItemName_Localised + (rList.Opened ? " (open)" : "");
		case CheckBox rCheckBox:
			return rCheckBox.Check ? "checked" : null;
		case Slider rSlider:
			return "percent " + Format(rSlider.SliderPercent);
		case gkButton rButton:
			return rButton.enabled ? null : "disabled";
		case gkVertexColor rVertexColor:
			return "colour " + rVertexColor.VertexColor;
		case Uni2DSprite rSprite:
			return "frame " + rSprite.spriteAnimation.FrameName;
		case AccessorySelectionSizeHandle rHandle:
			return "size handle " + rHandle.handleType + " at " + (Vector2)rHandle.transform.localPosition;
		case Accessory rAccessory:
			return "accessory " + rAccessory.accessoryParameters.accessoryID + " size " + rAccessory.size.Size + " at " + (Vector2)rAccessory.transform.localPosition;
		case GoogleMap rMap:
			return "map centre (" + rMap.centerLocation.address + "; " + Format(rMap.centerLocation.latitude) + ", " + Format(rMap.centerLocation.longitude) + ") zoom " + rMap.zoom + " request " + rMap.LastRequest;
		case ScreenAnchor rAnchor:
			return "anchored at " + rAnchor.transform.position;
		case Camera rCamera:
			return "viewport " + Format(rCamera.rect.x) + " " + Format(rCamera.rect.y) + " " + Format(rCamera.rect.width) + " " + Format(rCamera.rect.height);
		case WallFramesRenderer rFrames:
			int iFrameVertices = rFrames.GetComponent<MeshFilter>().sharedMesh.vertexCount;
			return iFrameVertices == 0 ? null : "frame lines " + iFrameVertices / 2;
		case MeshFilter rFilter:
			Renderer rRenderer = rFilter.GetComponent<Renderer>();
			if (rFilter.sharedMesh == null || rFilter.sharedMesh.vertexCount == 0 || rRenderer == null)
			{
				return null;
			}
			return "bounds " + rRenderer.bounds + (rRenderer.sharedMaterial == null ? "" : " colour " + rRenderer.sharedMaterial.color);
		}
		return null;
	}

	public static string Format(double a_dValue)
	{
		return a_dValue.ToString("0.###", CultureInfo.InvariantCulture);
	}

	private static float ParseFloat(string a_oText)
	{
		return float.Parse(a_oText.Trim(), CultureInfo.InvariantCulture);
	}

	private static string FirstWord(string a_oLine, out string a_oRest)
	{
		int iSpace = a_oLine.IndexOf(' ');
		a_oRest = iSpace < 0 ? string.Empty : a_oLine.Substring(iSpace + 1);
		return iSpace < 0 ? a_oLine : a_oLine.Substring(0, iSpace);
	}
}
