// Stand-in for UnityEngine.Physics and colliders: no physics engine; OverlapSphere and Raycast test box/capsule volumes, and
// Raycast hits the ground plane where it meets no collider.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		// Half the collider's size along each local axis, before the transform's scale.
		internal virtual Vector3 LocalExtents => Vector3.zero;
		internal virtual Vector3 LocalCenter => Vector3.zero;

		// The world-space box around the collider (rotation left out: the box is the scaled local one).
		internal void WorldBox(out Vector3 min, out Vector3 max)
		{
			Vector3 c = transform.TransformPoint(LocalCenter);
			Vector3 s = transform.lossyScale;
			Vector3 e = LocalExtents;
			Vector3 ext = new Vector3(Mathf.Abs(e.x * s.x), Mathf.Abs(e.y * s.y), Mathf.Abs(e.z * s.z));
			min = c - ext;
			max = c + ext;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalExtents => size * 0.5f;
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		public float height { get; set; } = 2f;
		// 0, 1, 2: the capsule's length runs along X, Y or Z.
		public int direction { get; set; } = 1;
		internal override Vector3 LocalCenter => center;
		internal override Vector3 LocalExtents
		{
			get
			{
				Vector3 e = Vector3.one * radius;
				e[direction] = Mathf.Max(radius, height * 0.5f);
				return e;
			}
		}
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = -5;

		static BoxCollider s_Ground;

		// The nearest enabled collider on an active object whose box the ray passes through (rotation left out, as in
		// OverlapSphere), else the ground: the scenes here hold no meshes or terrain, so a ray going down to the plane y = 0
		// hits the ground there, a flat collider made in the active scene when first hit (as Camera.main makes the scene's
		// camera).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default;
			float best = ray.origin.y > 0f && ray.direction.y < 0f ? -ray.origin.y / ray.direction.y : float.PositiveInfinity;
			Collider hit = null;
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || c == s_Ground) continue;
				c.WorldBox(out Vector3 min, out Vector3 max);
				float near = 0f, far = float.PositiveInfinity;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					if (Mathf.Abs(ray.direction[i]) < 1e-8f)
					{
						if (ray.origin[i] < min[i] || ray.origin[i] > max[i]) far = -1f;
						continue;
					}
					float a = (min[i] - ray.origin[i]) / ray.direction[i], b = (max[i] - ray.origin[i]) / ray.direction[i];
					near = Mathf.Max(near, Mathf.Min(a, b));
					far = Mathf.Min(far, Mathf.Max(a, b));
				}
				if (near <= far && near < best)
				{
					best = near;
					hit = c;
				}
			}
			if (hit == null)
			{
				if (float.IsPositiveInfinity(best)) return false;
				if (s_Ground == null)
				{
					s_Ground = new GameObject("Ground").AddComponent<BoxCollider>();
					s_Ground.size = new Vector3(1e6f, 0f, 1e6f);
				}
				hit = s_Ground;
			}
			hitInfo = new RaycastHit { point = ray.GetPoint(best), normal = hit == s_Ground ? Vector3.up : -ray.direction, distance = best, collider = hit };
			return true;
		}

		// Every enabled collider on an active object in the layers whose box the sphere touches.
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			List<Collider> hits = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				c.WorldBox(out Vector3 min, out Vector3 max);
				float d = 0f;
				for (int i = 0; i < 3; i++)
				{
					float v = position[i];
					if (v < min[i]) d += (min[i] - v) * (min[i] - v);
					else if (v > max[i]) d += (v - max[i]) * (v - max[i]);
				}
				if (d <= radius * radius) hits.Add(c);
			}
			return hits.ToArray();
		}
	}
}
