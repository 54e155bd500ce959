// Stand-in for the Unity engine's player loop: the live objects, the messages sent to scripts by
// name, activation and destruction. A plain stand-in that lets the scripts run; nothing is drawn.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		// Live game objects in creation order (destroyed ones are dropped at the end of the frame)
		internal static readonly List<GameObject> ms_oObjects = new List<GameObject>();
		private static readonly List<Object> ms_oToDestroy = new List<Object>();
		private static readonly Dictionary<(System.Type, string), MethodInfo> ms_oMessages = new Dictionary<(System.Type, string), MethodInfo>();

		internal static void Register(GameObject a_rObject)
		{
			ms_oObjects.Add(a_rObject);
		}

		internal static void Attach(GameObject a_rObject, Component a_rComponent)
		{
			a_rComponent.m_rGameObject = a_rObject;
			a_rObject.m_oComponents.Add(a_rComponent);
		}

		// The message method declared on the runtime type or nearest base type, whatever its access
		private static MethodInfo FindMessage(System.Type a_rType, string a_oMessage)
		{
			if (ms_oMessages.TryGetValue((a_rType, a_oMessage), out MethodInfo rMethod) == false)
			{
				for (System.Type t = a_rType; rMethod == null && t != typeof(MonoBehaviour); t = t.BaseType)
				{
					rMethod = t.GetMethod(a_oMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, System.Type.EmptyTypes, null);
				}
				ms_oMessages[(a_rType, a_oMessage)] = rMethod;
			}
			return rMethod;
		}

		internal static bool HasMessage(MonoBehaviour a_rBehaviour, string a_oMessage)
		{
			return FindMessage(a_rBehaviour.GetType(), a_oMessage) != null;
		}

		// Calls the message, if the script has it
		internal static void Send(MonoBehaviour a_rBehaviour, string a_oMessage)
		{
			MethodInfo rMethod = FindMessage(a_rBehaviour.GetType(), a_oMessage);
			if (rMethod != null)
			{
				Run(() => rMethod.Invoke(a_rBehaviour, null));
			}
		}

		// Runs a script's message or callback: its exception goes to the log, as the engine writes
		// it, and the other scripts and the next frames go on
		internal static void Run(System.Action a_rScript)
		{
			try
			{
				a_rScript();
			}
			catch (System.Exception oException)
			{
				Debug.LogError(oException is TargetInvocationException ? oException.InnerException : oException);
			}
		}

		internal static bool IsActiveAndEnabled(MonoBehaviour a_rBehaviour)
		{
			return a_rBehaviour.m_bDestroyed == false && a_rBehaviour.enabled && a_rBehaviour.gameObject.activeInHierarchy;
		}

		// Brings the script's messages up to date with its state: Awake on its first activation,
		// then OnEnable or OnDisable when its enabled-and-active state changed
		internal static void Refresh(MonoBehaviour a_rBehaviour)
		{
			if (a_rBehaviour.m_bDestroyed)
			{
				return;
			}
			if (a_rBehaviour.m_bAwoken == false && a_rBehaviour.gameObject.activeInHierarchy)
			{
				a_rBehaviour.m_bAwoken = true;
				Send(a_rBehaviour, "Awake");
			}
			bool bActive = IsActiveAndEnabled(a_rBehaviour);
			if (bActive != a_rBehaviour.m_bOnEnableCalled && (bActive == false || a_rBehaviour.m_bAwoken))
			{
				a_rBehaviour.m_bOnEnableCalled = bActive;
				Send(a_rBehaviour, bActive ? "OnEnable" : "OnDisable");
			}
		}

		// The object's scripts, then its children's
		internal static void Refresh(GameObject a_rObject)
		{
			foreach (Component rComponent in a_rObject.m_oComponents.ToArray())
			{
				if (rComponent is MonoBehaviour rBehaviour)
				{
					Refresh(rBehaviour);
				}
			}
			foreach (Transform rChild in a_rObject.transform.m_oChildren.ToArray())
			{
				Refresh(rChild.gameObject);
			}
		}

		internal static void DestroyLater(Object a_rObject)
		{
			if (ReferenceEquals(a_rObject, null) == false && ms_oToDestroy.Exists(o => ReferenceEquals(o, a_rObject)) == false)
			{
				ms_oToDestroy.Add(a_rObject);
			}
		}

		// The destroys asked during the frame, and those they ask in turn
		internal static void DestroyPending()
		{
			while (ms_oToDestroy.Count > 0)
			{
				Object rObject = ms_oToDestroy[0];
				ms_oToDestroy.RemoveAt(0);
				DestroyNow(rObject);
			}
			ms_oObjects.RemoveAll(rObject => rObject.m_bDestroyed);
		}

		internal static void DestroyNow(Object a_rObject)
		{
			if (ReferenceEquals(a_rObject, null) || a_rObject.m_bDestroyed)
			{
				return;
			}
			if (a_rObject is GameObject rObject)
			{
				DestroyObject(rObject);
			}
			else if (a_rObject is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted. Destroy the game object instead.");
			}
			else if (a_rObject is Component rComponent)
			{
				if (rComponent is MonoBehaviour rBehaviour)
				{
					Leave(rBehaviour);
				}
				rComponent.m_bDestroyed = true;
				rComponent.gameObject.m_oComponents.RemoveAll(c => ReferenceEquals(c, rComponent));
			}
			else
			{
				a_rObject.m_bDestroyed = true;
			}
		}

		// OnDisable for all of the hierarchy, then OnDestroy, then it is gone
		private static void DestroyObject(GameObject a_rObject)
		{
			List<GameObject> oHierarchy = new List<GameObject>();
			CollectHierarchy(a_rObject, oHierarchy);
			foreach (GameObject rObject in oHierarchy)
			{
				foreach (Component rComponent in rObject.m_oComponents.ToArray())
				{
					if (rComponent is MonoBehaviour rBehaviour && rBehaviour.m_bOnEnableCalled && rBehaviour.m_bDestroyed == false)
					{
						rBehaviour.m_bOnEnableCalled = false;
						Send(rBehaviour, "OnDisable");
					}
				}
			}
			foreach (GameObject rObject in oHierarchy)
			{
				foreach (Component rComponent in rObject.m_oComponents.ToArray())
				{
					if (rComponent is MonoBehaviour rBehaviour && rBehaviour.m_bDestroyed == false)
					{
						Leave(rBehaviour);
					}
					rComponent.m_bDestroyed = true;
				}
				rObject.m_bDestroyed = true;
			}
			Transform rParent = a_rObject.transform.parent;
			if (ReferenceEquals(rParent, null) == false)
			{
				rParent.m_oChildren.RemoveAll(t => ReferenceEquals(t, a_rObject.transform));
			}
		}

		private static void CollectHierarchy(GameObject a_rObject, List<GameObject> a_oHierarchy)
		{
			a_oHierarchy.Add(a_rObject);
			foreach (Transform rChild in a_rObject.transform.m_oChildren)
			{
				CollectHierarchy(rChild.gameObject, a_oHierarchy);
			}
		}

		// OnDisable if it was enabled and active, OnDestroy if it woke
		private static void Leave(MonoBehaviour a_rBehaviour)
		{
			if (a_rBehaviour.m_bOnEnableCalled)
			{
				a_rBehaviour.m_bOnEnableCalled = false;
				Send(a_rBehaviour, "OnDisable");
			}
			if (a_rBehaviour.m_bAwoken)
			{
				a_rBehaviour.m_bAwoken = false;
				Send(a_rBehaviour, "OnDestroy");
			}
		}

		// Every live object destroyed at once, the destroy queue emptied
		internal static void DestroyAll()
		{
			foreach (GameObject rObject in ms_oObjects.ToArray())
			{
				if (ReferenceEquals(rObject.transform.parent, null))
				{
					DestroyNow(rObject);
				}
			}
			ms_oToDestroy.Clear();
			ms_oObjects.Clear();
		}
	}
}
