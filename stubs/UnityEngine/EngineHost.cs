// Host entry, NOT a Unity API: what the engine's player loop and the tablet do for the scripts
// (frames, screen size, taps on the GUI, the touch screen keyboard). The example and the tests
// drive the stand-in through it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class EngineHost
	{
		private const float c_fDefaultFrameTime = 1.0f / 30.0f;

		// Seconds a frame lasts: Time.deltaTime
		public static float FrameTime { get; set; } = c_fDefaultFrameTime;

		// The open keyboard (not done nor closed), or null
		public static TouchScreenKeyboard Keyboard
		{
			get
			{
				TouchScreenKeyboard rKeyboard = TouchScreenKeyboard.ms_rOpened;
				return rKeyboard != null && rKeyboard.active && rKeyboard.done == false ? rKeyboard : null;
			}
		}

		// Every live game object (created and not destroyed), in creation order
		public static IEnumerable<GameObject> GameObjects
		{
			get
			{
				foreach (GameObject rObject in Engine.ms_oObjects.ToArray())
				{
					if (rObject.m_bDestroyed == false)
					{
						yield return rObject;
					}
				}
			}
		}

		// The project's script execution order: scripts of a listed type run their Start, Update
		// and LateUpdate before (below 0) or after (above 0) the unlisted ones, in creation order otherwise
		public static Dictionary<System.Type, int> ScriptExecutionOrder { get; } = new Dictionary<System.Type, int>();

		public static void SetScreenSize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
		}

		// A tap at that screen point (pixels, origin bottom left) for the next frame's GUI pass,
		// where the first enabled GUI button containing it takes it
		public static void Tap(Vector2 screenPoint)
		{
			GUI.ms_f2Tap = new Vector2(screenPoint.x, Screen.height - screenPoint.y);
		}

		// Replaces the open keyboard's text
		public static void TypeOnKeyboard(string text)
		{
			Keyboard.text = text;
		}

		// Presses done on the open keyboard
		public static void CloseKeyboard()
		{
			TouchScreenKeyboard rKeyboard = Keyboard;
			rKeyboard.done = true;
			rKeyboard.active = false;
		}

		// One frame for the scripts that exist when it starts: Start where due, Update, LateUpdate,
		// OnGUI (the tap is pending during it and cleared after), for enabled scripts on active
		// objects; then the destroys asked during the frame; then the time advances
		public static void RunFrame()
		{
			List<MonoBehaviour> oBehaviours = new List<MonoBehaviour>();
			foreach (GameObject rObject in GameObjects)
			{
				foreach (Component rComponent in rObject.m_oComponents)
				{
					if (rComponent is MonoBehaviour rBehaviour)
					{
						oBehaviours.Add(rBehaviour);
					}
				}
			}

			oBehaviours = oBehaviours.OrderBy(b => ScriptExecutionOrder.TryGetValue(b.GetType(), out int iOrder) ? iOrder : 0).ToList();
			foreach (MonoBehaviour rBehaviour in oBehaviours)
			{
				if (rBehaviour.m_bStarted == false && Engine.IsActiveAndEnabled(rBehaviour))
				{
					rBehaviour.m_bStarted = true;
					Engine.Send(rBehaviour, "Start");
				}
			}
			Send(oBehaviours, "Update");
			Send(oBehaviours, "LateUpdate");
			try
			{
				foreach (MonoBehaviour rBehaviour in oBehaviours)
				{
					if (rBehaviour.m_bStarted && Engine.IsActiveAndEnabled(rBehaviour) && Engine.HasMessage(rBehaviour, "OnGUI"))
					{
						GUI.ResetState();
						Engine.Send(rBehaviour, "OnGUI");
					}
				}
			}
			finally
			{
				GUI.ms_f2Tap = null;
			}
			Engine.DestroyPending();
			Time.time += FrameTime;
		}

		// Destroys every object at once (OnDisable, OnDestroy) and puts the stand-in's state back:
		// focus, tap, keyboard, time, frame time, screen size, layers
		public static void Reset()
		{
			Engine.DestroyAll();
			GUI.ResetAll();
			TouchScreenKeyboard.ms_rOpened = null;
			Time.time = 0.0f;
			FrameTime = c_fDefaultFrameTime;
			SetScreenSize(Screen.c_iDefaultWidth, Screen.c_iDefaultHeight);
			LayerMask.Reset();
		}

		private static void Send(List<MonoBehaviour> a_oBehaviours, string a_oMessage)
		{
			foreach (MonoBehaviour rBehaviour in a_oBehaviours)
			{
				if (rBehaviour.m_bStarted && Engine.IsActiveAndEnabled(rBehaviour))
				{
					Engine.Send(rBehaviour, a_oMessage);
				}
			}
		}
	}
}
