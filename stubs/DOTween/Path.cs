// Stands in for DOTween's Path (DG.Tweening.Plugins.Core.PathCore): the waypoints of a DOPath tween, measured so the target moves at even speed.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Plugins.Core.PathCore
{
	/// <summary>
	/// The path runs from the target's position at startup through the waypoints, straight or as a
	/// Catmull-Rom curve; each segment is sampled subdivisionsXSegment times to measure its length.
	/// </summary>
	public class Path
	{
		readonly PathType type;
		readonly Vector3[] waypoints;
		readonly int subdivisionsXSegment;
		Vector3[] samples;
		float[] lengths;

		internal Path(PathType type, Vector3[] waypoints, int subdivisionsXSegment)
		{
			this.type = type;
			this.waypoints = waypoints ?? new Vector3[0];
			this.subdivisionsXSegment = subdivisionsXSegment > 0 ? subdivisionsXSegment : 1;
		}

		internal void Build(Vector3 start)
		{
			var pts = new List<Vector3> { start };
			pts.AddRange(waypoints);
			int segments = pts.Count - 1;
			var s = new List<Vector3> { start };
			for (int i = 0; i < segments; i++)
			{
				int subs = type == PathType.Linear ? 1 : subdivisionsXSegment;
				for (int k = 1; k <= subs; k++)
				{
					float t = k / (float)subs;
					s.Add(type == PathType.Linear ? Vector3.Lerp(pts[i], pts[i + 1], t) : CatmullRom(pts, i, t));
				}
			}
			samples = s.ToArray();
			lengths = new float[samples.Length];
			for (int i = 1; i < samples.Length; i++)
				lengths[i] = lengths[i - 1] + Vector3.Distance(samples[i - 1], samples[i]);
		}

		static Vector3 CatmullRom(List<Vector3> p, int i, float t)
		{
			Vector3 p0 = p[i > 0 ? i - 1 : i], p1 = p[i], p2 = p[i + 1], p3 = p[i + 2 < p.Count ? i + 2 : i + 1];
			float t2 = t * t, t3 = t2 * t;
			return 0.5f * (2f * p1 + (p2 - p0) * t + (2f * p0 - 5f * p1 + 4f * p2 - p3) * t2 + (3f * p1 - p0 - 3f * p2 + p3) * t3);
		}

		/// <summary>The point at a fraction (0..1) of the path's length.</summary>
		internal Vector3 GetPoint(float perc)
		{
			if (samples.Length == 1) return samples[0];
			float total = lengths[lengths.Length - 1];
			if (perc <= 0f || total <= 0f) return samples[0];
			if (perc >= 1f) return samples[samples.Length - 1];
			float d = perc * total;
			int i = 1;
			while (i < lengths.Length - 1 && lengths[i] < d) i++;
			float seg = lengths[i] - lengths[i - 1];
			return Vector3.Lerp(samples[i - 1], samples[i], seg > 0f ? (d - lengths[i - 1]) / seg : 1f);
		}
	}
}
