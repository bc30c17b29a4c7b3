// Stand-in for UnityEngine.Input: there is no keyboard or touch screen here; the mouse is the player's finger
// (StandInEngine.SetPointer): its position, the button held, and pressed or released in the frame after the player's touch.
namespace UnityEngine
{
	public enum TouchPhase
	{
		Began = 0,
		Moved = 1,
		Stationary = 2,
		Ended = 3,
		Canceled = 4,
	}

	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static bool multiTouchEnabled { get; set; } = true;
		static Vector3 s_Position;
		static bool s_Held;
		static int s_DownFrame = -1, s_UpFrame = -1;

		public static Vector3 mousePosition => s_Position;
		public static int touchCount => 0;

		public static Touch GetTouch(int index) => throw new System.ArgumentException("Index out of bounds.");
		public static bool GetMouseButton(int button) => button == 0 && s_Held;
		public static bool GetMouseButtonDown(int button) => button == 0 && s_DownFrame == Time.frameCount;
		public static bool GetMouseButtonUp(int button) => button == 0 && s_UpFrame == Time.frameCount;

		internal static void SetPointer(Vector2 position, bool held)
		{
			s_Position = position;
			if (held != s_Held)
			{
				if (held) s_DownFrame = Time.frameCount + 1;
				else s_UpFrame = Time.frameCount + 1;
			}
			s_Held = held;
		}

		public static bool GetKey(KeyCode key) => false;
		public static bool GetKeyDown(KeyCode key) => false;
		public static bool GetKeyUp(KeyCode key) => false;
	}
}
