// Stand-in for UnityEngine's plain enums that the game names (values as in Unity).
namespace UnityEngine
{
	public enum Space
	{
		World = 0,
		Self = 1,
	}

	public enum TextAnchor
	{
		UpperLeft = 0,
		UpperCenter = 1,
		UpperRight = 2,
		MiddleLeft = 3,
		MiddleCenter = 4,
		MiddleRight = 5,
		LowerLeft = 6,
		LowerCenter = 7,
		LowerRight = 8,
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		BackQuote = 96,
	}

	public enum PlayMode
	{
		StopSameLayer = 0,
		StopAll = 4,
	}

	public enum ParticleSystemScalingMode
	{
		Hierarchy = 0,
		Local = 1,
		Shape = 2,
	}
}
