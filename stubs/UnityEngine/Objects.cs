// Stand-in for the Unity engine's objects, game objects and components, with their life cycle
// (Awake, OnEnable, Start, OnDisable, OnDestroy), Instantiate and Destroy: a plain stand-in that
// lets the scripts run; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_oName = string.Empty;

		// Set when the object is actually destroyed; then it compares equal to null
		internal bool m_bDestroyed;

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}

		internal virtual string GetName() { return m_oName; }
		internal virtual void SetName(string a_oName) { m_oName = a_oName; }

		// Copy of an asset (mesh, material...) for Instantiate
		internal virtual Object CloneAsset() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

		// Takes effect at the end of the frame
		public static void Destroy(Object obj) { Engine.DestroyLater(obj); }
		public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

		private static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_bDestroyed; }

		public static bool operator ==(Object x, Object y)
		{
			bool bXNull = IsNull(x), bYNull = IsNull(y);
			return bXNull || bYNull ? bXNull && bYNull : ReferenceEquals(x, y);
		}

		public static bool operator !=(Object x, Object y) { return !(x == y); }
		public static implicit operator bool(Object exists) { return !IsNull(exists); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && IsNull(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_oComponents = new List<Component>();
		internal bool m_bActiveSelf = true;
		private int m_iLayer;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Attach(this, new Transform());
			Engine.Register(this);
		}

		public Transform transform { get { return (Transform)m_oComponents[0]; } }
		public bool activeSelf { get { return m_bActiveSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				Transform rParent = transform.parent;
				return m_bActiveSelf && (ReferenceEquals(rParent, null) || rParent.gameObject.activeInHierarchy);
			}
		}

		// The project's layer names are not available: see LayerMask.NameToLayer
		public int layer
		{
			get { return m_iLayer; }
			set
			{
				if (value < 0 || value > 31)
				{
					Debug.LogError("A game object can only be in one layer. The layer needs to be in the range [0...31]");
					return;
				}
				m_iLayer = value;
			}
		}

		// Raises OnEnable/OnDisable (and a first Awake) through the hierarchy
		public void SetActive(bool value)
		{
			if (m_bActiveSelf != value)
			{
				m_bActiveSelf = value;
				Engine.Refresh(this);
			}
		}

		// Awake then OnEnable at once when active in the hierarchy
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(System.Type componentType)
		{
			Component oComponent = (Component)System.Activator.CreateInstance(componentType, true);
			Cloner.FillNullSerializedFields(oComponent);
			Engine.Attach(this, oComponent);
			if (oComponent is MonoBehaviour rBehaviour)
			{
				Engine.Refresh(rBehaviour);
			}
			return oComponent;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(System.Type type)
		{
			foreach (Component rComponent in m_oComponents)
			{
				if (type.IsInstanceOfType(rComponent))
				{
					return rComponent;
				}
			}
			return null;
		}

		public T[] GetComponents<T>()
		{
			List<T> oFound = new List<T>();
			Collect(oFound, false, true);
			return oFound.ToArray();
		}

		// This object first, then its children depth first
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			List<T> oFound = new List<T>();
			Collect(oFound, true, includeInactive);
			return oFound.ToArray();
		}

		private void Collect<T>(List<T> a_oFound, bool a_bChildren, bool a_bIncludeInactive)
		{
			if (a_bIncludeInactive == false && activeInHierarchy == false)
			{
				return;
			}
			foreach (Component rComponent in m_oComponents)
			{
				if (rComponent is T rMatch)
				{
					a_oFound.Add(rMatch);
				}
			}
			if (a_bChildren)
			{
				foreach (Transform rChild in transform.m_oChildren)
				{
					rChild.gameObject.Collect(a_oFound, true, a_bIncludeInactive);
				}
			}
		}
	}

	public class Component : Object
	{
		internal GameObject m_rGameObject;

		public GameObject gameObject { get { return m_rGameObject; } }
		public Transform transform { get { return m_rGameObject.transform; } }

		internal override string GetName() { return m_rGameObject.name; }
		internal override void SetName(string a_oName) { m_rGameObject.name = a_oName; }

		public T GetComponent<T>() { return m_rGameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_rGameObject.GetComponentsInChildren<T>(includeInactive); }
	}

	public class Behaviour : Component
	{
		[SerializeField]
		private bool m_bEnabled = true;

		// Raises OnEnable/OnDisable on a MonoBehaviour
		public bool enabled
		{
			get { return m_bEnabled; }
			set
			{
				if (m_bEnabled != value)
				{
					m_bEnabled = value;
					if (this is MonoBehaviour rBehaviour)
					{
						Engine.Refresh(rBehaviour);
					}
				}
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		// Life cycle state
		internal bool m_bAwoken;
		internal bool m_bOnEnableCalled;
		internal bool m_bStarted;

		public bool useGUILayout { get; set; } = true;
	}
}
