// Stand-in for the Unity engine's Object.Instantiate: clones a game object with its children and
// copies the serialized fields of its components. A plain stand-in that lets the scripts run.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	internal static class Cloner
	{
		// Nesting depth of plain serializable classes the engine follows
		private const int c_iMaxDepth = 10;

		private static readonly Dictionary<System.Type, List<FieldInfo>> ms_oFields = new Dictionary<System.Type, List<FieldInfo>>();

		// A game object or component: the whole game object, then the original's match in the clone.
		// Another object (mesh, material...): a copy of it
		internal static Object Instantiate(Object a_rOriginal)
		{
			GameObject rSource = a_rOriginal is Component rComponent ? rComponent.gameObject : a_rOriginal as GameObject;
			if (ReferenceEquals(rSource, null))
			{
				Object oCopy = a_rOriginal.CloneAsset();
				oCopy.name = a_rOriginal.name + "(Clone)";
				return oCopy;
			}

			// Objects first, then fields (so references inside the hierarchy find their clones), then Awake
			Dictionary<Object, Object> oClones = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject rRoot = CloneHierarchy(rSource, null, oClones);
			rRoot.name = rSource.name + "(Clone)";
			rRoot.transform.m_f3LocalPosition = rSource.transform.position;
			rRoot.transform.m_oLocalRotation = rSource.transform.rotation;
			foreach (KeyValuePair<Object, Object> oPair in oClones)
			{
				if (oPair.Key is Component && (oPair.Key is Transform) == false)
				{
					CopyFields(oPair.Key, oPair.Value, oPair.Key.GetType(), oClones, 0);
				}
			}
			Engine.Refresh(rRoot);
			return oClones[a_rOriginal];
		}

		private static GameObject CloneHierarchy(GameObject a_rSource, Transform a_rParent, Dictionary<Object, Object> a_oClones)
		{
			GameObject oClone = new GameObject(a_rSource.name);
			oClone.m_bActiveSelf = a_rSource.m_bActiveSelf;
			oClone.layer = a_rSource.layer;
			a_oClones[a_rSource] = oClone;

			Transform rSourceTransform = a_rSource.transform, rTransform = oClone.transform;
			a_oClones[rSourceTransform] = rTransform;
			rTransform.m_f3LocalPosition = rSourceTransform.m_f3LocalPosition;
			rTransform.m_oLocalRotation = rSourceTransform.m_oLocalRotation;
			rTransform.m_f3LocalScale = rSourceTransform.m_f3LocalScale;
			if (ReferenceEquals(a_rParent, null) == false)
			{
				rTransform.m_rParent = a_rParent;
				a_rParent.m_oChildren.Add(rTransform);
			}

			// A new instance of each component: its field initialisers run
			for (int i = 1; i < a_rSource.m_oComponents.Count; i++)
			{
				Component rComponent = a_rSource.m_oComponents[i];
				Component oComponent = (Component)System.Activator.CreateInstance(rComponent.GetType(), true);
				Engine.Attach(oClone, oComponent);
				a_oClones[rComponent] = oComponent;
			}
			foreach (Transform rChild in rSourceTransform.m_oChildren)
			{
				CloneHierarchy(rChild.gameObject, rTransform, a_oClones);
			}
			return oClone;
		}

		private static void CopyFields(object a_rSource, object a_rTarget, System.Type a_rType, Dictionary<Object, Object> a_oClones, int a_iDepth)
		{
			foreach (FieldInfo rField in SerializedFields(a_rType))
			{
				rField.SetValue(a_rTarget, CopyValue(rField.GetValue(a_rSource), rField.FieldType, a_oClones, a_iDepth));
			}
		}

		// Objects inside the cloned hierarchy become their clones; lists and arrays are copied
		// element by element; plain serializable classes are copied deeply
		private static object CopyValue(object a_rValue, System.Type a_rType, Dictionary<Object, Object> a_oClones, int a_iDepth)
		{
			if (a_rValue == null)
			{
				return null;
			}
			if (a_rValue is Object rObject)
			{
				return a_oClones.TryGetValue(rObject, out Object rClone) ? rClone : rObject;
			}
			if (a_rType.IsArray)
			{
				System.Array rArray = (System.Array)a_rValue;
				System.Type rElementType = a_rType.GetElementType();
				System.Array oArray = System.Array.CreateInstance(rElementType, rArray.Length);
				for (int i = 0; i < rArray.Length; i++)
				{
					oArray.SetValue(CopyValue(rArray.GetValue(i), rElementType, a_oClones, a_iDepth), i);
				}
				return oArray;
			}
			if (IsList(a_rType))
			{
				System.Type rElementType = a_rType.GetGenericArguments()[0];
				IList oList = (IList)System.Activator.CreateInstance(a_rType);
				foreach (object rElement in (IList)a_rValue)
				{
					oList.Add(CopyValue(rElement, rElementType, a_oClones, a_iDepth));
				}
				return oList;
			}
			if (IsPlainSerializable(a_rType))
			{
				if (a_iDepth >= c_iMaxDepth)
				{
					return a_rType.IsValueType ? System.Activator.CreateInstance(a_rType) : null;
				}
				object oCopy = CreateEmpty(a_rType);
				CopyFields(a_rValue, oCopy, a_rType, a_oClones, a_iDepth + 1);
				return oCopy;
			}
			return a_rValue;
		}

		// A new instance, by its parameterless constructor where it has one
		private static object CreateEmpty(System.Type a_rType)
		{
			return a_rType.IsValueType || a_rType.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, System.Type.EmptyTypes, null) != null
				? System.Activator.CreateInstance(a_rType, true)
				: RuntimeHelpers.GetUninitializedObject(a_rType);
		}

		// As the engine's serialization leaves them: a null serialized list, array or plain
		// serializable class becomes empty, and so on inside the plain classes
		internal static void FillNullSerializedFields(object a_rObject, int a_iDepth = 0)
		{
			foreach (FieldInfo rField in SerializedFields(a_rObject.GetType()))
			{
				System.Type rType = rField.FieldType;
				object rValue = rField.GetValue(a_rObject);
				if (rValue == null && (rType.IsArray || IsList(rType) || (IsPlainSerializable(rType) && rType.IsValueType == false && a_iDepth < c_iMaxDepth)))
				{
					rValue = rType.IsArray ? System.Array.CreateInstance(rType.GetElementType(), 0) : CreateEmpty(rType);
					rField.SetValue(a_rObject, rValue);
					if (IsPlainSerializable(rType))
					{
						FillNullSerializedFields(rValue, a_iDepth + 1);
					}
				}
			}
		}

		// Public fields not marked NonSerialized and non-public ones marked SerializeField, of a type
		// the engine serializes, through the base types
		private static List<FieldInfo> SerializedFields(System.Type a_rType)
		{
			if (ms_oFields.TryGetValue(a_rType, out List<FieldInfo> oFields) == false)
			{
				oFields = new List<FieldInfo>();
				for (System.Type t = a_rType; t != null && t != typeof(object); t = t.BaseType)
				{
					foreach (FieldInfo rField in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						bool bMarked = rField.IsPublic ? rField.IsDefined(typeof(System.NonSerializedAttribute), false) == false : rField.IsDefined(typeof(SerializeField), true);
						if (bMarked && rField.IsInitOnly == false && IsSerializable(rField.FieldType))
						{
							oFields.Add(rField);
						}
					}
				}
				ms_oFields[a_rType] = oFields;
			}
			return oFields;
		}

		private static bool IsSerializable(System.Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
			{
				return true;
			}
			if (t.IsArray)
			{
				return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
			}
			if (IsList(t))
			{
				return IsSerializable(t.GetGenericArguments()[0]);
			}
			return (t.IsValueType && t.Namespace == "UnityEngine") || IsPlainSerializable(t);
		}

		private static bool IsList(System.Type t)
		{
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}

		// A [Serializable] class or struct of the scripts (not a delegate nor a system type)
		private static bool IsPlainSerializable(System.Type t)
		{
			return t.IsDefined(typeof(System.SerializableAttribute), false) && t.IsAbstract == false && t.IsInterface == false
				&& typeof(System.Delegate).IsAssignableFrom(t) == false && (t.Namespace ?? string.Empty).StartsWith("System") == false;
		}
	}
}
