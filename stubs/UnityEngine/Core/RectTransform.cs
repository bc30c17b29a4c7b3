// Stand-in for UnityEngine.RectTransform: a Transform with a UI rectangle (anchors, pivot, size).
namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
		public enum Axis { Horizontal = 0, Vertical = 1 }

		/// <summary>
		/// This stub stores localPosition and derives anchoredPosition from it, so setting anchors
		/// or pivot, or resizing the parent, shifts anchoredPosition. Unity stores anchoredPosition
		/// and moves the local position instead.
		/// </summary>
		Vector2 _anchorMin = new Vector2(0.5f, 0.5f);
		Vector2 _anchorMax = new Vector2(0.5f, 0.5f);
		Vector2 _pivot = new Vector2(0.5f, 0.5f);
		Vector2 _sizeDelta = new Vector2(100f, 100f);

		public RectTransform() { }

		public Vector2 anchorMin { get { return _anchorMin; } set { _anchorMin = value; } }
		public Vector2 anchorMax { get { return _anchorMax; } set { _anchorMax = value; } }
		public Vector2 pivot { get { return _pivot; } set { _pivot = value; } }
		public Vector2 sizeDelta { get { return _sizeDelta; } set { _sizeDelta = value; } }

		// The point of the parent's rect that anchoredPosition is measured from.
		Vector2 AnchorReference()
		{
			RectTransform p = _parent as RectTransform;
			if (p == null) return Vector2.zero;
			Rect r = p.rect;
			Vector2 a = new Vector2(Mathf.Lerp(_anchorMin.x, _anchorMax.x, _pivot.x), Mathf.Lerp(_anchorMin.y, _anchorMax.y, _pivot.y));
			return new Vector2(r.x + r.width * a.x, r.y + r.height * a.y);
		}
		Vector2 ParentSize()
		{
			RectTransform p = _parent as RectTransform;
			if (p == null) return Vector2.zero;
			Rect r = p.rect;
			return new Vector2(r.width, r.height);
		}

		public Vector2 anchoredPosition
		{
			get
			{
				Vector2 a = AnchorReference();
				return new Vector2(_localPosition.x - a.x, _localPosition.y - a.y);
			}
			set
			{
				Vector2 a = AnchorReference();
				localPosition = new Vector3(value.x + a.x, value.y + a.y, _localPosition.z);
			}
		}
		public Vector3 anchoredPosition3D
		{
			get { Vector2 p = anchoredPosition; return new Vector3(p.x, p.y, _localPosition.z); }
			set { anchoredPosition = new Vector2(value.x, value.y); localPosition = new Vector3(_localPosition.x, _localPosition.y, value.z); }
		}

		public Rect rect
		{
			get
			{
				Vector2 ps = ParentSize();
				float w = _sizeDelta.x + (_anchorMax.x - _anchorMin.x) * ps.x;
				float h = _sizeDelta.y + (_anchorMax.y - _anchorMin.y) * ps.y;
				return new Rect(-_pivot.x * w, -_pivot.y * h, w, h);
			}
		}

		public Vector2 offsetMin
		{
			get { return anchoredPosition - Vector2.Scale(_sizeDelta, _pivot); }
			set
			{
				Vector2 offset = value - (anchoredPosition - Vector2.Scale(_sizeDelta, _pivot));
				sizeDelta -= offset;
				anchoredPosition += Vector2.Scale(offset, Vector2.one - _pivot);
			}
		}
		public Vector2 offsetMax
		{
			get { return anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot); }
			set
			{
				Vector2 offset = value - (anchoredPosition + Vector2.Scale(_sizeDelta, Vector2.one - _pivot));
				sizeDelta += offset;
				anchoredPosition += Vector2.Scale(offset, _pivot);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Vector2 ps = ParentSize();
			Vector2 s = _sizeDelta;
			int i = (int)axis;
			if (i == 0) s.x = size - (_anchorMax.x - _anchorMin.x) * ps.x;
			else s.y = size - (_anchorMax.y - _anchorMin.y) * ps.y;
			sizeDelta = s;
		}
		public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
		{
			int axis = (edge == Edge.Top || edge == Edge.Bottom) ? 1 : 0;
			bool end = edge == Edge.Top || edge == Edge.Right;
			float anchor = end ? 1f : 0f;
			Vector2 amin = _anchorMin, amax = _anchorMax, s = _sizeDelta, ap = anchoredPosition;
			if (axis == 0) { amin.x = anchor; amax.x = anchor; s.x = size; } else { amin.y = anchor; amax.y = anchor; s.y = size; }
			anchorMin = amin; anchorMax = amax; sizeDelta = s;
			float piv = axis == 0 ? _pivot.x : _pivot.y;
			float v = end ? -inset - size * (1f - piv) : inset + size * piv;
			if (axis == 0) ap.x = v; else ap.y = v;
			anchoredPosition = ap;
		}

		public void GetLocalCorners(Vector3[] fourCornersArray)
		{
			Rect r = rect;
			fourCornersArray[0] = new Vector3(r.xMin, r.yMin, 0f);
			fourCornersArray[1] = new Vector3(r.xMin, r.yMax, 0f);
			fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
			fourCornersArray[3] = new Vector3(r.xMax, r.yMin, 0f);
		}
		public void GetWorldCorners(Vector3[] fourCornersArray)
		{
			GetLocalCorners(fourCornersArray);
			for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
		}
		/// <summary>
		/// This is empty because rect is worked out again on every read, whereas Unity uses this
		/// call to refresh its cached rects at once.
		/// </summary>
		public void ForceUpdateRectTransforms() { }
	}
}
