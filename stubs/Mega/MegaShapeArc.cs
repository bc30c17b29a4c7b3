// Stands in for MegaFiers' MegaShapeArc (MegaShape): a spline shape, here a holder of its knots.
using System.Collections.Generic;
using UnityEngine;

/// <summary>One spline knot: its point and the in/out handles.</summary>
public class MegaKnot
{
	public Vector3 p;
	public Vector3 invec;
	public Vector3 outvec;
}

/// <summary>The splines of the shape, each a list of knots, set by SetKnotEx. Nothing is drawn.</summary>
public class MegaShapeArc : MonoBehaviour
{
	internal readonly List<List<MegaKnot>> splines = new List<List<MegaKnot>>();

	/// <summary>Sets knot k of spline s, adding splines and knots as needed.</summary>
	public void SetKnotEx(int s, int k, Vector3 p, Vector3 invec, Vector3 outvec)
	{
		while (splines.Count <= s) splines.Add(new List<MegaKnot>());
		List<MegaKnot> knots = splines[s];
		while (knots.Count <= k) knots.Add(new MegaKnot());
		knots[k].p = p;
		knots[k].invec = invec;
		knots[k].outvec = outvec;
	}
}
