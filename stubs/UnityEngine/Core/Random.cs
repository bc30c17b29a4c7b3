// Stand-in for UnityEngine.Random: real pseudo-randomness (System.Random), seedable with InitState.
namespace UnityEngine
{
	public static class Random
	{
		static readonly object gate = new object();
		static System.Random rng = new System.Random();

		/// <summary>
		/// The same seed gives a different sequence here than in Unity, since this uses
		/// System.Random instead of Unity's own generator.
		/// </summary>
		public static void InitState(int seed) { lock (gate) rng = new System.Random(seed); }

		// max exclusive; max <= min gives min, as Unity does.
		public static int Range(int min, int max)
		{
			if (max <= min) return min;
			lock (gate) return rng.Next(min, max);
		}

		// both ends inclusive
		public static float Range(float min, float max)
		{
			float v;
			lock (gate) v = (float)rng.NextDouble();
			return min + (max - min) * v;
		}

		public static float value { get { return Range(0f, 1f); } }

		public static Vector2 insideUnitCircle
		{
			get
			{
				while (true)
				{
					Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
					if (v.sqrMagnitude <= 1f) return v;
				}
			}
		}
	}
}
