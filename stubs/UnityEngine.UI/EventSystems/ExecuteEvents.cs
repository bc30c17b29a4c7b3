// Stand-in for UnityEngine.EventSystems.ExecuteEvents: sends pointer events to handler components; PointerDown/PointerUp, Click and the drags act out a player's touches.
using System;
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public static class ExecuteEvents
	{
		public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

		public static EventFunction<IPointerDownHandler> pointerDownHandler { get; } = (h, e) => h.OnPointerDown((PointerEventData)e);
		public static EventFunction<IPointerUpHandler> pointerUpHandler { get; } = (h, e) => h.OnPointerUp((PointerEventData)e);
		public static EventFunction<IPointerClickHandler> pointerClickHandler { get; } = (h, e) => h.OnPointerClick((PointerEventData)e);
		public static EventFunction<IInitializePotentialDragHandler> initializePotentialDrag { get; } = (h, e) => h.OnInitializePotentialDrag((PointerEventData)e);
		public static EventFunction<IBeginDragHandler> beginDragHandler { get; } = (h, e) => h.OnBeginDrag((PointerEventData)e);
		public static EventFunction<IDragHandler> dragHandler { get; } = (h, e) => h.OnDrag((PointerEventData)e);
		public static EventFunction<IEndDragHandler> endDragHandler { get; } = (h, e) => h.OnEndDrag((PointerEventData)e);

		// The handlers of type T on target: components that are T, skipping disabled or inactive behaviours.
		static List<T> Handlers<T>(GameObject target)
		{
			List<T> list = new List<T>();
			if (target == null || !target.activeInHierarchy) return list;
			foreach (Component c in target.GetComponents<Component>())
			{
				if (!(c is T)) continue;
				Behaviour b = c as Behaviour;
				if (b != null && !b.isActiveAndEnabled) continue;
				list.Add((T)(object)c);
			}
			return list;
		}

		/// <summary>Calls functor on every T handler on target (a handler's exception is logged, as Unity does, and the rest go on); true when there was one.</summary>
		public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
		{
			List<T> handlers = Handlers<T>(target);
			foreach (T h in handlers)
			{
				try { functor(h, eventData); }
				catch (Exception e) { Debug.LogException(e); }
			}
			return handlers.Count > 0;
		}

		public static bool CanHandleEvent<T>(GameObject go) where T : IEventSystemHandler { return Handlers<T>(go).Count > 0; }

		/// <summary>The first object from root up through its parents that has a T handler.</summary>
		public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
		{
			for (Transform t = root == null ? null : root.transform; t != null; t = t.parent)
				if (CanHandleEvent<T>(t.gameObject)) return t.gameObject;
			return null;
		}

		/// <summary>Sends the event to the first object from root upwards that handles it; returns that object.</summary>
		public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
		{
			GameObject handler = GetEventHandler<T>(root);
			if (handler != null) Execute(handler, eventData, callbackFunction);
			return handler;
		}

		static PointerEventData NewPointer(GameObject target)
		{
			Vector3 p = target.transform.position;
			PointerEventData e = new PointerEventData(EventSystem.current);
			e.pointerId = 0;
			e.position = new Vector2(p.x, p.y);
			e.pressPosition = e.position;
			e.pointerCurrentRaycast = new RaycastResult { gameObject = target, screenPosition = e.position };
			return e;
		}

		/// <summary>
		/// The player's finger goes down on target: pointer down to the first handler from target upwards (the
		/// pressed object, or else the first click handler). Returns the event to hand to PointerUp, or null
		/// when target is inactive. Frames may run between the two (a long press).
		/// </summary>
		public static PointerEventData PointerDown(GameObject target)
		{
			if (target == null || !target.activeInHierarchy) return null;
			PointerEventData e = NewPointer(target);
			GameObject pressed = ExecuteHierarchy(target, e, pointerDownHandler);
			if (pressed == null) pressed = GetEventHandler<IPointerClickHandler>(target);
			e.pointerPress = pressed;
			return e;
		}

		/// <summary>
		/// The finger lifts: pointer up to the pressed object, then pointer click when the pressed object is
		/// also the first click handler above the target. True when a click handler got the click.
		/// </summary>
		public static bool PointerUp(PointerEventData eventData)
		{
			if (eventData == null) return false;
			GameObject pressed = eventData.pointerPress;
			Execute(pressed, eventData, pointerUpHandler);
			GameObject clickHandler = GetEventHandler<IPointerClickHandler>(eventData.pointerCurrentRaycast.gameObject);
			if (pressed == null || pressed != clickHandler) return false;
			return Execute(pressed, eventData, pointerClickHandler);
		}

		/// <summary>A player's tap on target: PointerDown then PointerUp. True when a click handler got the click.</summary>
		public static bool Click(GameObject target) { return PointerUp(PointerDown(target)); }

		/// <summary>
		/// A player's drag starting on target: pointer down, initialize potential drag, begin drag. Returns the event to
		/// move with DragBy and to end with EndDrag (frames may run between), or null when target is inactive.
		/// </summary>
		public static PointerEventData BeginDrag(GameObject target)
		{
			if (target == null || !target.activeInHierarchy) return null;
			PointerEventData e = PointerDown(target);
			GameObject drag = GetEventHandler<IDragHandler>(target);
			e.pointerDrag = drag;
			if (drag != null) Execute(drag, e, initializePotentialDrag);
			e.dragging = true;
			if (drag != null) Execute(drag, e, beginDragHandler);
			return e;
		}

		/// <summary>The finger moves by delta: a drag event to the dragged object.</summary>
		public static void DragBy(PointerEventData eventData, Vector2 delta)
		{
			eventData.position += delta;
			eventData.delta = delta;
			if (eventData.pointerDrag != null) Execute(eventData.pointerDrag, eventData, dragHandler);
		}

		/// <summary>The finger lifts: pointer up to the pressed object, end drag to the dragged one. No click follows.</summary>
		public static void EndDrag(PointerEventData eventData)
		{
			Execute(eventData.pointerPress, eventData, pointerUpHandler);
			if (eventData.pointerDrag != null) Execute(eventData.pointerDrag, eventData, endDragHandler);
			eventData.dragging = false;
		}
	}
}
