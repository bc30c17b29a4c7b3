// Stand-in for UnityEngine.UI.ScrollRect: a content rect scrolled inside a view by drags and normalized positions; onValueChanged after the content moved.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(RectTransform))]
	public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public enum MovementType { Unrestricted, Elastic, Clamped }

		[Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		[SerializeField] RectTransform m_Content;
		bool m_Horizontal = true;
		bool m_Vertical = true;
		/// <summary>
		/// Stored only: nothing here clamps the content or pulls it back. Unity clamps during drags
		/// and eases elastic content back in LateUpdate.
		/// </summary>
		MovementType m_MovementType = MovementType.Elastic;
		ScrollRectEvent m_OnValueChanged = new ScrollRectEvent();
		/// <summary>
		/// Only ever zeroed or set from outside. Nothing here measures drag speed or moves the
		/// content by it, so there is no inertia after a drag, unlike Unity.
		/// </summary>
		Vector2 m_Velocity;
		bool m_Dragging;
		Vector2 m_PointerStartCursor;
		Vector2 m_ContentStartPosition;
		Vector2 m_PrevPosition;
		Vector2 m_PrevContentSize;
		Vector2 m_PrevViewSize;

		public RectTransform content { get { return m_Content; } set { m_Content = value; } }
		public bool horizontal { get { return m_Horizontal; } set { m_Horizontal = value; } }
		public bool vertical { get { return m_Vertical; } set { m_Vertical = value; } }
		public MovementType movementType { get { return m_MovementType; } set { m_MovementType = value; } }
		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }

		/// <summary>Raised with normalizedPosition in the frame's LateUpdate when the content moved or the content or view was resized.</summary>
		public ScrollRectEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		/// <summary>
		/// Always this object's rect. Unity uses the viewport reference when one is set and falls
		/// back to this transform only without it.
		/// </summary>
		RectTransform viewRect { get { return transform as RectTransform; } }

		public Vector2 normalizedPosition
		{
			get { return new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition); }
			set
			{
				SetNormalizedPosition(value.x, 0);
				SetNormalizedPosition(value.y, 1);
			}
		}

		/// <summary>0 = content's left edge at the view's left, 1 = its right edge at the view's right.</summary>
		public float horizontalNormalizedPosition { get { return GetNormalizedPosition(0); } set { SetNormalizedPosition(value, 0); } }

		/// <summary>0 = content's bottom at the view's bottom, 1 = its top at the view's top.</summary>
		public float verticalNormalizedPosition { get { return GetNormalizedPosition(1); } set { SetNormalizedPosition(value, 1); } }

		public virtual void OnInitializePotentialDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			m_Velocity = Vector2.zero;
		}

		public virtual void OnBeginDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
			m_PointerStartCursor = eventData.position;
			m_ContentStartPosition = m_Content.anchoredPosition;
			m_Dragging = true;
		}

		/// <summary>The content follows the pointer along the axes that scroll (screen and UI units taken as one).</summary>
		public virtual void OnDrag(PointerEventData eventData)
		{
			if (!m_Dragging || eventData.button != PointerEventData.InputButton.Left || !IsActive() || m_Content == null) return;
			Vector2 position = m_ContentStartPosition + (eventData.position - m_PointerStartCursor);
			Vector2 current = m_Content.anchoredPosition;
			if (!m_Horizontal) position.x = current.x;
			if (!m_Vertical) position.y = current.y;
			m_Content.anchoredPosition = position;
		}

		public virtual void OnEndDrag(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			m_Dragging = false;
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			UpdatePrevData();
		}

		protected virtual void LateUpdate()
		{
			if (m_Content == null) return;
			Vector2 contentMin, contentSize, viewMin, viewSize;
			Bounds(out contentMin, out contentSize, out viewMin, out viewSize);
			if (m_Content.anchoredPosition != m_PrevPosition || contentSize != m_PrevContentSize || viewSize != m_PrevViewSize)
			{
				m_OnValueChanged.Invoke(normalizedPosition);
				UpdatePrevData();
			}
		}

		void UpdatePrevData()
		{
			if (m_Content == null) return;
			Vector2 contentMin, viewMin;
			Bounds(out contentMin, out m_PrevContentSize, out viewMin, out m_PrevViewSize);
			m_PrevPosition = m_Content.anchoredPosition;
		}

		// The content's and the view's min corner and size, in the view's local space.
		bool Bounds(out Vector2 contentMin, out Vector2 contentSize, out Vector2 viewMin, out Vector2 viewSize)
		{
			contentMin = contentSize = viewMin = viewSize = Vector2.zero;
			RectTransform view = viewRect;
			if (m_Content == null || view == null) return false;
			Rect vr = view.rect;
			viewMin = vr.min;
			viewSize = vr.size;
			Vector3[] corners = new Vector3[4];
			m_Content.GetWorldCorners(corners);
			Vector3 min = view.InverseTransformPoint(corners[0]), max = min;
			for (int i = 1; i < 4; i++)
			{
				Vector3 p = view.InverseTransformPoint(corners[i]);
				min = Vector3.Min(min, p);
				max = Vector3.Max(max, p);
			}
			contentMin = new Vector2(min.x, min.y);
			contentSize = new Vector2(max.x - min.x, max.y - min.y);
			return true;
		}

		float GetNormalizedPosition(int axis)
		{
			Vector2 contentMin, contentSize, viewMin, viewSize;
			if (!Bounds(out contentMin, out contentSize, out viewMin, out viewSize)) return 0f;
			if (contentSize[axis] <= viewSize[axis]) return viewMin[axis] > contentMin[axis] ? 1f : 0f;
			return (viewMin[axis] - contentMin[axis]) / (contentSize[axis] - viewSize[axis]);
		}

		// Moves the content so that the hidden part is split by value, as Unity does.
		void SetNormalizedPosition(float value, int axis)
		{
			Vector2 contentMin, contentSize, viewMin, viewSize;
			if (!Bounds(out contentMin, out contentSize, out viewMin, out viewSize)) return;
			float hiddenLength = contentSize[axis] - viewSize[axis];
			float contentBoundsMinPosition = viewMin[axis] - value * hiddenLength;
			Vector3 localPosition = m_Content.localPosition;
			float newLocalPosition = localPosition[axis] + contentBoundsMinPosition - contentMin[axis];
			if (Mathf.Abs(localPosition[axis] - newLocalPosition) > 0.01f)
			{
				localPosition[axis] = newLocalPosition;
				m_Content.localPosition = localPosition;
				m_Velocity[axis] = 0f;
			}
		}
	}
}
