// Stand-in for UnityEngine.EventSystems BaseEventData, PointerEventData and RaycastResult: what a pointer event carries.
namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		/// <summary>
		/// The eventSystem argument is dropped here, whereas Unity's BaseEventData keeps it.
		/// </summary>
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

		public int pointerId { get; set; } = -1;
		public InputButton button { get; set; } = InputButton.Left;
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public bool dragging { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
	}

	public struct RaycastResult
	{
		public GameObject gameObject;
		public Vector2 screenPosition;
	}
}
