// Stand-in for UnityEngine.RectTransformUtility: screen points mapped onto a RectTransform's plane.
namespace UnityEngine
{
	public static class RectTransformUtility
	{
		// A screen-space overlay canvas (no camera) has screen pixels as world units; otherwise the point is cast
		// from the camera onto the rect's plane.
		public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
		{
			worldPoint = Vector2.zero;
			if (rect == null) return false;
			Vector3 normal = rect.rotation * Vector3.back;
			Vector3 origin, direction;
			if (cam == null)
			{
				origin = new Vector3(screenPoint.x, screenPoint.y, rect.position.z - 100f);
				direction = Vector3.forward;
			}
			else
			{
				Ray ray = cam.ScreenPointToRay(screenPoint);
				origin = ray.origin;
				direction = ray.direction;
			}
			float denom = Vector3.Dot(direction, normal);
			if (Mathf.Abs(denom) < 1e-6f) return false;
			// A negative t is kept, so a plane behind the ray's start still maps; Unity's plane
			// cast returns false there.
			float t = Vector3.Dot(rect.position - origin, normal) / denom;
			worldPoint = origin + direction * t;
			return true;
		}

		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out Vector3 world)) return false;
			localPoint = rect.InverseTransformPoint(world);
			return true;
		}

		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			if (!ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out Vector2 local)) return false;
			Rect r = rect.rect;
			return local.x >= r.xMin && local.x <= r.xMax && local.y >= r.yMin && local.y <= r.yMax;
		}

		public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
			cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);
	}
}
