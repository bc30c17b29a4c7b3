// Stand-in for UnityEngine.Time: game time that moves with the stand-in frame loop.
namespace UnityEngine
{
	public static class Time
	{
		public static float time { get { return StandInEngine.time; } }
		public static float deltaTime { get { return StandInEngine.deltaTime; } }
		public static float unscaledTime { get { return (float)StandInEngine.unscaledTime; } }
		public static float unscaledDeltaTime { get { return StandInEngine.unscaledDeltaTime; } }
		/// <summary>
		/// smoothDeltaTime is simply deltaTime in this stub, with none of the smoothing over recent
		/// frames that Unity applies.
		/// </summary>
		public static float smoothDeltaTime { get { return StandInEngine.deltaTime; } }
		public static float fixedTime { get { return StandInEngine.fixedTime; } }
		public static float fixedDeltaTime { get { return StandInEngine.fixedDeltaTime; } set { StandInEngine.fixedDeltaTime = value; } }
		public static float fixedUnscaledDeltaTime { get { return StandInEngine.fixedDeltaTime; } }
		public static float timeSinceLevelLoad { get { return StandInEngine.time - StandInEngine.levelLoadTime; } }
		public static float realtimeSinceStartup { get { return StandInEngine.RealtimeSinceStartup(); } }
		public static int frameCount { get { return StandInEngine.frameCount; } }
		public static float timeScale
		{
			get { return StandInEngine.timeScale; }
			set { StandInEngine.timeScale = value < 0f ? 0f : value; }
		}
		public static float maximumDeltaTime { get; set; } = 0.3333333f;
		public static int captureFramerate { get; set; }
	}
}
