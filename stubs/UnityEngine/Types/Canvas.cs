// Stand-in for UnityEngine.Canvas, CanvasGroup and RenderMode: the values a canvas holds; nothing is drawn.
namespace UnityEngine
{
	public enum RenderMode
	{
		ScreenSpaceOverlay = 0,
		ScreenSpaceCamera = 1,
		WorldSpace = 2,
	}

	public sealed class Canvas : Behaviour
	{
		RenderMode m_RenderMode;
		Camera m_WorldCamera;
		float m_PlaneDistance = 100f;
		float m_ScaleFactor = 1f;
		bool m_OverrideSorting;
		int m_SortingOrder;
		string m_SortingLayerName = "Default";

		public RenderMode renderMode { get => m_RenderMode; set => m_RenderMode = value; }
		public Camera worldCamera { get => m_WorldCamera; set => m_WorldCamera = value; }
		public float planeDistance { get => m_PlaneDistance; set => m_PlaneDistance = value; }
		public float scaleFactor { get => m_ScaleFactor; set => m_ScaleFactor = value; }
		public bool overrideSorting { get => m_OverrideSorting; set => m_OverrideSorting = value; }
		public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }
		public string sortingLayerName { get => m_SortingLayerName; set => m_SortingLayerName = value ?? "Default"; }

		public bool isRootCanvas
		{
			get
			{
				for (Transform t = transform.parent; t != null; t = t.parent)
					if (t.GetComponent<Canvas>() != null) return false;
				return true;
			}
		}

		// The outermost canvas above this one (or this one).
		public Canvas rootCanvas
		{
			get
			{
				Canvas root = this;
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null) root = c;
				}
				return root;
			}
		}

		public Rect pixelRect
		{
			get
			{
				Canvas root = rootCanvas;
				if (root.m_RenderMode == RenderMode.ScreenSpaceCamera && root.m_WorldCamera != null) return root.m_WorldCamera.pixelRect;
				return new Rect(0f, 0f, Screen.width, Screen.height);
			}
		}
	}

	public sealed class CanvasGroup : Behaviour
	{
		float m_Alpha = 1f;
		bool m_Interactable = true;
		bool m_BlocksRaycasts = true;
		bool m_IgnoreParentGroups;

		public float alpha { get => m_Alpha; set => m_Alpha = Mathf.Clamp01(value); }
		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
		public bool blocksRaycasts { get => m_BlocksRaycasts; set => m_BlocksRaycasts = value; }
		public bool ignoreParentGroups { get => m_IgnoreParentGroups; set => m_IgnoreParentGroups = value; }
	}
}
