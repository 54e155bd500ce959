// Stand-in for the Unity engine's Transform: local position, rotation and scale under a parent,
// world values through the parent chain. A plain stand-in that lets the scripts run; nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Vector3 m_f3LocalPosition = Vector3.zero;
		internal Quaternion m_oLocalRotation = Quaternion.identity;
		internal Vector3 m_f3LocalScale = Vector3.one;
		internal Transform m_rParent;
		internal readonly List<Transform> m_oChildren = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return m_f3LocalPosition; } set { m_f3LocalPosition = value; } }
		public Quaternion localRotation { get { return m_oLocalRotation; } set { m_oLocalRotation = value; } }
		public Vector3 localScale { get { return m_f3LocalScale; } set { m_f3LocalScale = value; } }

		public Vector3 position
		{
			get { return HasParent ? m_rParent.localToWorldMatrix.MultiplyPoint3x4(m_f3LocalPosition) : m_f3LocalPosition; }
			set { m_f3LocalPosition = HasParent ? m_rParent.InverseTransformPoint(value) : value; }
		}

		public Quaternion rotation
		{
			get { return HasParent ? m_rParent.rotation * m_oLocalRotation : m_oLocalRotation; }
			set { m_oLocalRotation = HasParent ? Quaternion.Inverse(m_rParent.rotation) * value : value; }
		}

		// The world scale along the world rotation's axes (approximate under skewing parents)
		public Vector3 lossyScale
		{
			get
			{
				Matrix4x4 m = localToWorldMatrix;
				Quaternion q = rotation;
				return new Vector3(Vector3.Dot(q * Vector3.right, m.MultiplyVector(Vector3.right)),
					Vector3.Dot(q * Vector3.up, m.MultiplyVector(Vector3.up)),
					Vector3.Dot(q * Vector3.forward, m.MultiplyVector(Vector3.forward)));
			}
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 oLocal = Matrix4x4.TRS(m_f3LocalPosition, m_oLocalRotation, m_f3LocalScale);
				return HasParent ? m_rParent.localToWorldMatrix * oLocal : oLocal;
			}
		}

		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 TransformPoint(Vector3 position) { return localToWorldMatrix.MultiplyPoint3x4(position); }
		public Vector3 InverseTransformPoint(Vector3 position) { return worldToLocalMatrix.MultiplyPoint3x4(position); }

		// Keeps the world position, rotation and scale
		public Transform parent
		{
			get { return m_rParent; }
			set { SetParent(value); }
		}

		private void SetParent(Transform p)
		{
			Vector3 f3Position = position, f3Scale = lossyScale;
			Quaternion oRotation = rotation;
			if (HasParent)
			{
				m_rParent.m_oChildren.RemoveAll(t => ReferenceEquals(t, this));
			}
			m_rParent = ReferenceEquals(p, null) ? null : p;
			if (HasParent)
			{
				m_rParent.m_oChildren.Add(this);
			}
			position = f3Position;
			rotation = oRotation;
			Vector3 f3ParentScale = HasParent ? m_rParent.lossyScale : Vector3.one;
			m_f3LocalScale = new Vector3(Divide(f3Scale.x, f3ParentScale.x), Divide(f3Scale.y, f3ParentScale.y), Divide(f3Scale.z, f3ParentScale.z));
			Engine.Refresh(gameObject);
		}

		/// <summary>
		/// An index outside the children throws ArgumentOutOfRangeException from the list in this
		/// stub, unlike Unity, which throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return m_oChildren[index]; }

		// The children as they are when the loop starts
		public IEnumerator GetEnumerator() { return m_oChildren.ToArray().GetEnumerator(); }

		private bool HasParent { get { return ReferenceEquals(m_rParent, null) == false; } }

		private static float Divide(float a, float b) { return b == 0.0f ? a : a / b; }
	}
}
