// Stand-in for the Unity engine's Camera and Screen: the projection math between world, viewport
// and screen points (the camera looks down its local +Z; screen origin bottom left, in pixels).
// A plain stand-in that lets the scripts run; nothing is drawn.
namespace UnityEngine
{
	public static class Screen
	{
		internal const int c_iDefaultWidth = 1024;
		internal const int c_iDefaultHeight = 768;

		// Set by the host (EngineHost.SetScreenSize)
		public static int width { get; internal set; } = c_iDefaultWidth;
		public static int height { get; internal set; } = c_iDefaultHeight;
	}

	public class Camera : Behaviour
	{
		[SerializeField] private bool m_bOrthographic;
		[SerializeField] private float m_fOrthographicSize = 5.0f;
		[SerializeField] private float m_fFieldOfView = 60.0f;
		[SerializeField] private float m_fNearClipPlane = 0.3f;
		[SerializeField] private Rect m_oRect = new Rect(0, 0, 1, 1);

		public bool orthographic { get { return m_bOrthographic; } set { m_bOrthographic = value; } }

		// Half the view's height in world units
		public float orthographicSize { get { return m_fOrthographicSize; } set { m_fOrthographicSize = value; } }

		// Vertical, in degrees
		public float fieldOfView { get { return m_fFieldOfView; } set { m_fFieldOfView = value; } }

		// The viewport on the screen, normalized
		public Rect rect { get { return m_oRect; } set { m_oRect = value; } }

		public Rect pixelRect
		{
			get { return new Rect(m_oRect.x * Screen.width, m_oRect.y * Screen.height, m_oRect.width * Screen.width, m_oRect.height * Screen.height); }
		}

		public float aspect { get { Rect r = pixelRect; return r.width / r.height; } }

		// Viewport: (0, 0) bottom left to (1, 1) top right; z is the distance along the view direction
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Vector2 f2Half = HalfSize(l.z);
			return new Vector3(0.5f + l.x / (2.0f * f2Half.x), 0.5f + l.y / (2.0f * f2Half.y), l.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			Vector2 f2Half = HalfSize(position.z);
			Vector3 l = new Vector3((position.x - 0.5f) * 2.0f * f2Half.x, (position.y - 0.5f) * 2.0f * f2Half.y, position.z);
			return transform.position + transform.rotation * l;
		}

		public Vector3 ViewportToScreenPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + position.x * r.width, r.y + position.y * r.height, position.z);
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			Rect r = pixelRect;
			return new Vector3((position.x - r.x) / r.width, (position.y - r.y) / r.height, position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return ViewportToScreenPoint(WorldToViewportPoint(position)); }

		// From the near plane, away from the camera
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 v = ScreenToViewportPoint(position);
			v.z = m_fNearClipPlane;
			Vector3 f3Origin = ViewportToWorldPoint(v);
			return new Ray(f3Origin, m_bOrthographic ? transform.forward : f3Origin - transform.position);
		}

		// Half the width and height of the view at that distance
		private Vector2 HalfSize(float a_fDistance)
		{
			float fHalfHeight = m_bOrthographic ? m_fOrthographicSize : a_fDistance * Mathf.Tan(m_fFieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(fHalfHeight * aspect, fHalfHeight);
		}
	}
}
