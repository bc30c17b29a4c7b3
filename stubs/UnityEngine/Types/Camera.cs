// Stand-in for UnityEngine.Camera: a camera's settings and its screen/world mapping, worked out from its transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
		float m_FieldOfView = 60f;
		float m_OrthographicSize = 5f;
		bool m_Orthographic;
		float m_NearClipPlane = 0.3f;
		float m_FarClipPlane = 1000f;
		float m_Depth;
		int m_CullingMask = -1;
		Color m_BackgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		RenderTexture m_TargetTexture;

		// The camera tagged "MainCamera" that is enabled and active. A scene in this stand-in is a placeholder that
		// holds no camera of its own, so when none is tagged the scene's camera is made here, as a new Unity scene
		// has one ("Main Camera" at (0, 1, -10)).
		public static Camera main
		{
			get
			{
				Camera cam = Tagged();
				if (cam != null) return cam;
				GameObject made = new GameObject("Main Camera");
				made.tag = "MainCamera";
				made.transform.position = new Vector3(0f, 1f, -10f);
				return made.AddComponent<Camera>();
			}
		}

		// The enabled and active camera tagged "MainCamera", or null (the mouse's messages look through it, making none).
		internal static Camera Tagged()
		{
			foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
			{
				Camera cam = go.GetComponent<Camera>();
				if (cam != null && cam.isActiveAndEnabled) return cam;
			}
			return null;
		}

		// Every enabled camera on an active object.
		public static Camera[] allCameras
		{
			get
			{
				List<Camera> cams = new List<Camera>();
				foreach (Object o in FindObjectsOfType(typeof(Camera)))
					if (((Camera)o).enabled) cams.Add((Camera)o);
				return cams.ToArray();
			}
		}

		public float fieldOfView { get => m_FieldOfView; set => m_FieldOfView = value; }
		public float orthographicSize { get => m_OrthographicSize; set => m_OrthographicSize = value; }
		public bool orthographic { get => m_Orthographic; set => m_Orthographic = value; }
		public float nearClipPlane { get => m_NearClipPlane; set => m_NearClipPlane = value; }
		public float farClipPlane { get => m_FarClipPlane; set => m_FarClipPlane = value; }
		public float depth { get => m_Depth; set => m_Depth = value; }
		public int cullingMask { get => m_CullingMask; set => m_CullingMask = value; }
		public Color backgroundColor { get => m_BackgroundColor; set => m_BackgroundColor = value; }
		public RenderTexture targetTexture { get => m_TargetTexture; set => m_TargetTexture = value; }

		public int pixelWidth => m_TargetTexture != null ? m_TargetTexture.width : Screen.width;
		public int pixelHeight => m_TargetTexture != null ? m_TargetTexture.height : Screen.height;
		public Rect pixelRect => new Rect(0f, 0f, pixelWidth, pixelHeight);
		public float aspect => pixelHeight > 0 ? (float)pixelWidth / pixelHeight : 1f;

		// Half the view's height and width at distance 1 (perspective) or in world units (orthographic).
		float HalfHeight => m_Orthographic ? m_OrthographicSize : Mathf.Tan(m_FieldOfView * 0.5f * Mathf.Deg2Rad);

		// Nothing is drawn: rendering clears the target texture to the background colour (a screen has no pixels here).
		public void Render()
		{
			if (m_TargetTexture != null) m_TargetTexture.Clear(m_BackgroundColor);
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float h = HalfHeight, w = h * aspect;
			float scale = m_Orthographic || local.z == 0f ? 1f : local.z;
			return new Vector3((local.x / (scale * w) + 1f) * 0.5f, (local.y / (scale * h) + 1f) * 0.5f, local.z);
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			float h = HalfHeight, w = h * aspect;
			float scale = m_Orthographic ? 1f : position.z;
			Vector3 local = new Vector3((position.x * 2f - 1f) * w * scale, (position.y * 2f - 1f) * h * scale, position.z);
			return transform.position + transform.rotation * local;
		}

		public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
		public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));
		public Vector3 ViewportToScreenPoint(Vector3 position) => new Vector3(position.x * pixelWidth, position.y * pixelHeight, position.z);
		public Vector3 ScreenToViewportPoint(Vector3 position) =>
			new Vector3(pixelWidth > 0 ? position.x / pixelWidth : 0f, pixelHeight > 0 ? position.y / pixelHeight : 0f, position.z);

		public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
		public Ray ViewportPointToRay(Vector3 position)
		{
			Vector3 near = ViewportToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane));
			Vector3 far = ViewportToWorldPoint(new Vector3(position.x, position.y, m_NearClipPlane + 1f));
			return new Ray(near, far - near);
		}
	}
}
