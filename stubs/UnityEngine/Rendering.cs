// Stand-in for the Unity engine's meshes, renderers, materials, textures, text meshes,
// animations and gizmos: they hold their data, compute normals and bounds and sample animation
// curves; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Meshes keep private copies of their arrays, and setting indices rebuilds the bounds;
	/// Renderer.bounds carries those bounds to world space through eight transformed corners. An
	/// AnimationClip stores curves by child path. Animation.Sample evaluates them at normalizedTime
	/// times the clip length, but only after the clip's state has been fetched through the indexer
	/// and enabled.
	/// </summary>
	public enum MeshTopology
	{
		Triangles = 0,
		Lines = 3
	}

	// Arrays are copied in and out, as the engine does
	public sealed class Mesh : Object
	{
		private Vector3[] m_f3Vertices = new Vector3[0];
		private Vector3[] m_f3Normals = new Vector3[0];
		private Vector4[] m_f4Tangents = new Vector4[0];
		private Vector2[] m_f2Uvs = new Vector2[0];
		private Color[] m_oColors = new Color[0];
		private int[] m_iIndices = new int[0];
		private MeshTopology m_eTopology = MeshTopology.Triangles;

		public Vector3[] vertices { get { return Copy(m_f3Vertices); } set { m_f3Vertices = Copy(value); } }
		public Vector3[] normals { get { return Copy(m_f3Normals); } set { m_f3Normals = Copy(value); } }
		public Vector4[] tangents { get { return Copy(m_f4Tangents); } set { m_f4Tangents = Copy(value); } }
		public Vector2[] uv { get { return Copy(m_f2Uvs); } set { m_f2Uvs = Copy(value); } }
		public Color[] colors { get { return Copy(m_oColors); } set { m_oColors = Copy(value); } }
		public int vertexCount { get { return m_f3Vertices.Length; } }
		public Bounds bounds { get; set; }

		// Setting them recomputes the bounds
		public int[] triangles
		{
			get { return m_eTopology == MeshTopology.Triangles ? Copy(m_iIndices) : new int[0]; }
			set { SetIndices(value, MeshTopology.Triangles, 0); }
		}

		/// <summary>
		/// The submesh argument is ignored, so all indices form one list, whereas Unity keeps one
		/// list per submesh.
		/// </summary>
		public void SetIndices(int[] indices, MeshTopology topology, int submesh)
		{
			m_iIndices = Copy(indices);
			m_eTopology = topology;
			RecalculateBounds();
		}

		public void Clear()
		{
			m_f3Vertices = new Vector3[0];
			m_f3Normals = new Vector3[0];
			m_f4Tangents = new Vector4[0];
			m_f2Uvs = new Vector2[0];
			m_oColors = new Color[0];
			m_iIndices = new int[0];
			bounds = new Bounds();
		}

		// A hint for the graphics driver
		public void MarkDynamic() { }

		public void RecalculateBounds()
		{
			Bounds oBounds = new Bounds(m_f3Vertices.Length > 0 ? m_f3Vertices[0] : Vector3.zero, Vector3.zero);
			foreach (Vector3 f3Vertex in m_f3Vertices)
			{
				oBounds.Encapsulate(f3Vertex);
			}
			bounds = oBounds;
		}

		// Each vertex gets the normalized sum of its triangles' area-weighted normals
		public void RecalculateNormals()
		{
			Vector3[] f3Normals = new Vector3[m_f3Vertices.Length];
			if (m_eTopology == MeshTopology.Triangles)
			{
				for (int i = 0; i + 2 < m_iIndices.Length; i += 3)
				{
					int a = m_iIndices[i], b = m_iIndices[i + 1], c = m_iIndices[i + 2];
					Vector3 f3Normal = Vector3.Cross(m_f3Vertices[b] - m_f3Vertices[a], m_f3Vertices[c] - m_f3Vertices[a]);
					f3Normals[a] += f3Normal;
					f3Normals[b] += f3Normal;
					f3Normals[c] += f3Normal;
				}
			}
			for (int i = 0; i < f3Normals.Length; i++)
			{
				f3Normals[i] = f3Normals[i].normalized;
			}
			m_f3Normals = f3Normals;
		}

		private static T[] Copy<T>(T[] a_rArray) { return a_rArray == null ? new T[0] : (T[])a_rArray.Clone(); }
	}

	public class MeshFilter : Component
	{
		[SerializeField] private Mesh m_rSharedMesh;

		public Mesh sharedMesh { get { return m_rSharedMesh; } set { m_rSharedMesh = value; } }
	}

	public class Renderer : Component
	{
		[SerializeField] private bool m_bEnabled = true;
		[SerializeField] private Material[] m_oMaterials = new Material[0];
		private bool m_bMaterialInstanced;

		public bool enabled { get { return m_bEnabled; } set { m_bEnabled = value; } }

		public Material sharedMaterial
		{
			get { return m_oMaterials.Length > 0 ? m_oMaterials[0] : null; }
			set
			{
				if (m_oMaterials.Length == 0)
				{
					m_oMaterials = new Material[1];
				}
				m_oMaterials[0] = value;
				m_bMaterialInstanced = false;
			}
		}

		// This renderer's own copy of the shared material, made at the first use
		public Material material
		{
			get
			{
				Material rShared = sharedMaterial;
				if (m_bMaterialInstanced == false && rShared != null)
				{
					sharedMaterial = new Material(rShared) { name = rShared.name + " (Instance)" };
					m_bMaterialInstanced = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; }
		}

		// World bounds of the object's mesh; empty at the object's position when it has none
		public Bounds bounds
		{
			get
			{
				MeshFilter rFilter = GetComponent<MeshFilter>();
				if (rFilter == null || rFilter.sharedMesh == null)
				{
					return new Bounds(transform.position, Vector3.zero);
				}
				Bounds oLocal = rFilter.sharedMesh.bounds;
				Matrix4x4 m = transform.localToWorldMatrix;
				Bounds oWorld = new Bounds(m.MultiplyPoint3x4(oLocal.center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 f3Corner = oLocal.center + Vector3.Scale(oLocal.extents, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
					oWorld.Encapsulate(m.MultiplyPoint3x4(f3Corner));
				}
				return oWorld;
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	// A shader by name; nothing is drawn with it
	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			// Always returns a new shader; Unity returns null for a name it cannot find.
			return new Shader { name = name };
		}
	}

	public class Material : Object
	{
		public Material(Shader shader)
		{
			name = shader.name;
		}

		public Material(Material source)
		{
			name = source.name;
			color = source.color;
			mainTexture = source.mainTexture;
		}

		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
	}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class TextMesh : Component
	{
		[SerializeField] private string m_oText = string.Empty;
		[SerializeField] private Color m_oColor = Color.white;
		[SerializeField] private int m_iFontSize;
		[SerializeField] private float m_fCharacterSize = 1.0f;
		[SerializeField] private TextAnchor m_eAnchor = TextAnchor.UpperLeft;

		public string text { get { return m_oText; } set { m_oText = value; } }
		public Color color { get { return m_oColor; } set { m_oColor = value; } }
		public int fontSize { get { return m_iFontSize; } set { m_iFontSize = value; } }
		public float characterSize { get { return m_fCharacterSize; } set { m_fCharacterSize = value; } }
		public TextAnchor anchor { get { return m_eAnchor; } set { m_eAnchor = value; } }
	}

	// A curve through keys, linear between them and flat outside
	public class AnimationCurve
	{
		private readonly List<Vector2> m_oKeys = new List<Vector2>();

		public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
		{
			AnimationCurve oCurve = new AnimationCurve();
			oCurve.m_oKeys.Add(new Vector2(timeStart, valueStart));
			oCurve.m_oKeys.Add(new Vector2(timeEnd, valueEnd));
			return oCurve;
		}

		internal float Duration { get { return m_oKeys[m_oKeys.Count - 1].x; } }

		/// <summary>
		/// A curve with fewer than two keys throws here; Unity returns 0 for no keys and the key's
		/// value for one.
		/// </summary>
		public float Evaluate(float time)
		{
			int i = 1;
			while (i < m_oKeys.Count - 1 && time > m_oKeys[i].x)
			{
				++i;
			}
			Vector2 f2From = m_oKeys[i - 1];
			Vector2 f2To = m_oKeys[i];
			return Mathf.Lerp(f2From.y, f2To.y, (time - f2From.x) / (f2To.x - f2From.x));
		}
	}

	// Curves on the transforms' local position and scale ("localScale.x"...), by relative path
	public class AnimationClip : Object
	{
		private readonly List<(string oPath, string oProperty, AnimationCurve rCurve)> m_oCurves = new List<(string, string, AnimationCurve)>();

		public float length { get; private set; }

		/// <summary>
		/// The type argument is ignored; Unity uses it to pick the component whose property is
		/// animated.
		/// </summary>
		public void SetCurve(string relativePath, System.Type type, string propertyName, AnimationCurve curve)
		{
			m_oCurves.Add((relativePath, propertyName, curve));
			length = Mathf.Max(length, curve.Duration);
		}

		public void SampleAnimation(GameObject go, float time)
		{
			foreach ((string oPath, string oProperty, AnimationCurve rCurve) in m_oCurves)
			{
				Transform rTransform = go.transform;
				foreach (string oName in oPath.Split('/', System.StringSplitOptions.RemoveEmptyEntries))
				{
					rTransform = System.Linq.Enumerable.First(System.Linq.Enumerable.Cast<Transform>(rTransform), t => t.name == oName);
				}
				bool bScale = oProperty.StartsWith("localScale");
				Vector3 f3Value = bScale ? rTransform.localScale : rTransform.localPosition;
				float fValue = rCurve.Evaluate(time);
				switch (oProperty[oProperty.Length - 1])
				{
				case 'x': f3Value.x = fValue; break;
				case 'y': f3Value.y = fValue; break;
				default: f3Value.z = fValue; break;
				}
				if (bScale)
				{
					rTransform.localScale = f3Value;
				}
				else
				{
					rTransform.localPosition = f3Value;
				}
			}
		}
	}

	// Holds the state's values
	public class AnimationState
	{
		public string name { get; internal set; }
		public bool enabled { get; set; }
		public float weight { get; set; }
		public float normalizedTime { get; set; }
	}

	// Holds its clip and the clip's state, sampled by the caller; nothing plays by itself
	public class Animation : Behaviour
	{
		[SerializeField] private AnimationClip m_rClip;
		private readonly Dictionary<string, AnimationState> m_oStates = new Dictionary<string, AnimationState>();

		public AnimationClip clip { get { return m_rClip; } set { m_rClip = value; } }

		// The state of the animation's clip, by the clip's name
		public AnimationState this[string name]
		{
			get
			{
				if (m_rClip == null || m_rClip.name != name)
				{
					return null;
				}
				if (m_oStates.TryGetValue(name, out AnimationState rState) == false)
				{
					m_oStates[name] = rState = new AnimationState { name = name };
				}
				return rState;
			}
		}

		// Applies the clip's curves at the enabled state's time
		public void Sample()
		{
			if (m_rClip != null && m_oStates.TryGetValue(m_rClip.name, out AnimationState rState) && rState.enabled)
			{
				m_rClip.SampleAnimation(gameObject, rState.normalizedTime * m_rClip.length);
			}
		}
	}

	// Editor drawing: does nothing
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;

		public static void DrawSphere(Vector3 center, float radius) { }
	}
}
