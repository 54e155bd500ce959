// Stand-in for the Unity engine's immediate-mode GUI (GUI, GUILayout, styles, skins) and the
// touch screen keyboard: a button is true when the host's tap lies in it during the GUI pass.
// A plain stand-in that lets the scripts run; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor
	{
		UpperLeft, UpperCenter,
		MiddleLeft, MiddleCenter, MiddleRight,
		LowerCenter
	}

	public class RectOffset
	{
		public int left;
	}

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public GUIStyleState normal = new GUIStyleState();
		public GUIStyleState active = new GUIStyleState();
		public RectOffset padding = new RectOffset();
		public TextAnchor alignment;
		public bool wordWrap;
		public int fontSize;
		public float fixedWidth;

		public GUIStyle() { }
		public GUIStyle(string a_oName) { name = a_oName; }
	}

	// A ScriptableObject in the engine; here the host creates it
	public class GUISkin : Object
	{
		public GUIStyle textField = new GUIStyle("textfield");
		public GUIStyle verticalScrollbar = new GUIStyle("verticalscrollbar");
		public GUIStyle verticalScrollbarThumb = new GUIStyle("verticalscrollbarthumb");
		public GUIStyle[] customStyles = new GUIStyle[0];

		// A built-in or custom style by name (any case); a warning and an empty style when none
		public GUIStyle GetStyle(string styleName)
		{
			foreach (GUIStyle rStyle in new[] { textField, verticalScrollbar, verticalScrollbarThumb })
			{
				if (string.Equals(rStyle.name, styleName, System.StringComparison.OrdinalIgnoreCase))
				{
					return rStyle;
				}
			}
			foreach (GUIStyle rStyle in customStyles)
			{
				if (rStyle != null && string.Equals(rStyle.name, styleName, System.StringComparison.OrdinalIgnoreCase))
				{
					return rStyle;
				}
			}
			Debug.LogWarning("Unable to find style '" + styleName + "' in skin '" + name + "'");
			return new GUIStyle(styleName);
		}
	}

	public static class GUI
	{
		private static GUISkin ms_oDefaultSkin = new GUISkin();
		private static GUISkin ms_rSkin;
		private static string ms_oNextControlName;
		private static string ms_oFocusedControlName = string.Empty;

		// The host's tap in GUI space (origin top left, y down), during the GUI pass only
		internal static Vector2? ms_f2Tap;

		public static GUISkin skin
		{
			get { return ms_rSkin != null ? ms_rSkin : ms_oDefaultSkin; }
			set { ms_rSkin = value; }
		}

		public static Color color { get; set; } = Color.white;
		public static bool enabled { get; set; } = true;

		public static void SetNextControlName(string name) { ms_oNextControlName = name; }
		public static string GetNameOfFocusedControl() { return ms_oFocusedControlName; }
		public static void FocusControl(string name) { ms_oFocusedControlName = name ?? string.Empty; }

		// True when the tap lies in the rectangle and the GUI is enabled; the first button takes it
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return TakeTap(position, null);
		}

		public static void Box(Rect position, string text)
		{
			ms_oNextControlName = null;
		}

		internal static bool TakeTap(Rect a_oRect, Rect? a_oClip)
		{
			ms_oNextControlName = null;
			if (enabled && ms_f2Tap.HasValue && a_oRect.Contains(ms_f2Tap.Value) && (a_oClip.HasValue == false || a_oClip.Value.Contains(ms_f2Tap.Value)))
			{
				ms_f2Tap = null;
				return true;
			}
			return false;
		}

		// Before each script's OnGUI, as the engine does
		internal static void ResetState()
		{
			ms_rSkin = null;
			color = Color.white;
			enabled = true;
			ms_oNextControlName = null;
			GUILayout.ResetState();
		}

		internal static void ResetAll()
		{
			ResetState();
			ms_oDefaultSkin = new GUISkin();
			ms_oFocusedControlName = string.Empty;
			ms_f2Tap = null;
		}
	}

	public sealed class GUILayoutOption
	{
		internal readonly bool m_bWidth;
		internal readonly float m_fValue;

		internal GUILayoutOption(bool a_bWidth, float a_fValue) { m_bWidth = a_bWidth; m_fValue = a_fValue; }
	}

	// Lays controls out top-down inside the area, without spacing; a button is as wide as the area
	// and 20 pixels high unless given a width or a height
	public static class GUILayout
	{
		private const float c_fDefaultHeight = 20.0f;

		// An area or a scroll view: its rectangle (taps outside it miss), the next control's top,
		// the scroll offset
		private class Region
		{
			public Rect rect;
			public float y;
			public Vector2 scroll;
		}

		private static readonly Stack<Region> ms_oRegions = new Stack<Region>();

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(true, width); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(false, height); }

		public static void BeginArea(Rect screenRect)
		{
			ms_oRegions.Push(new Region { rect = screenRect, y = screenRect.y });
		}

		public static void EndArea() { ms_oRegions.Pop(); }

		// The view fills the rest of the area; its content moves up by the scroll position
		public static Vector2 BeginScrollView(Vector2 scrollPosition, GUIStyle style)
		{
			Region rArea = ms_oRegions.Peek();
			Rect oView = new Rect(rArea.rect.x, rArea.y, rArea.rect.width, rArea.rect.yMax - rArea.y);
			ms_oRegions.Push(new Region { rect = oView, y = oView.y - scrollPosition.y, scroll = scrollPosition });
			return scrollPosition;
		}

		public static void EndScrollView()
		{
			ms_oRegions.Pop();
			Region rArea = ms_oRegions.Peek();
			rArea.y = rArea.rect.yMax;
		}

		public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			Region rRegion = ms_oRegions.Peek();
			float fWidth = rRegion.rect.width, fHeight = c_fDefaultHeight;
			foreach (GUILayoutOption rOption in options)
			{
				if (rOption.m_bWidth)
				{
					fWidth = rOption.m_fValue;
				}
				else
				{
					fHeight = rOption.m_fValue;
				}
			}
			Rect oRect = new Rect(rRegion.rect.x - rRegion.scroll.x, rRegion.y, fWidth, fHeight);
			rRegion.y += fHeight;
			return GUI.TakeTap(oRect, rRegion.rect);
		}

		internal static void ResetState() { ms_oRegions.Clear(); }
	}

	public enum TouchScreenKeyboardType
	{
		Default
	}

	// The host types into the open keyboard and closes it with done (EngineHost)
	public class TouchScreenKeyboard
	{
		internal static TouchScreenKeyboard ms_rOpened;

		public string text { get; set; }
		public bool done { get; internal set; }
		public bool wasCanceled { get; internal set; }
		public bool active { get; set; }

		private TouchScreenKeyboard(string a_oText) { text = a_oText; active = true; }

		// A newly opened keyboard replaces the one that was open
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType = TouchScreenKeyboardType.Default, bool autocorrection = true)
		{
			if (ms_rOpened != null)
			{
				ms_rOpened.active = false;
			}
			ms_rOpened = new TouchScreenKeyboard(text ?? string.Empty);
			return ms_rOpened;
		}
	}
}
