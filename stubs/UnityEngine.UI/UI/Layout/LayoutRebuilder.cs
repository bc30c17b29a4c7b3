// Stand-in for UnityEngine.UI.LayoutRebuilder: runs the layout pass (sizes bottom-up, then placement top-down, width before height).
using System.Collections.Generic;

namespace UnityEngine.UI
{
	/// <summary>
	/// There is no canvas update here, so a layout marked for rebuild is rebuilt at once; marks made while a
	/// rebuild runs (the layout moving its own children) are covered by that rebuild or run right after it.
	/// </summary>
	public static class LayoutRebuilder
	{
		static bool s_Rebuilding;
		static readonly List<RectTransform> s_Pending = new List<RectTransform>();

		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot)
		{
			if (layoutRoot == null) return;
			bool outer = !s_Rebuilding;
			s_Rebuilding = true;
			try
			{
				Rebuild(layoutRoot);
			}
			finally
			{
				if (outer) s_Rebuilding = false;
			}
			if (outer) RunPending();
		}

		/// <summary>Rebuilds the topmost chain of enabled layout groups above rect (or rect itself when it controls layout).</summary>
		public static void MarkLayoutForRebuild(RectTransform rect)
		{
			if (rect == null || rect.gameObject == null) return;
			RectTransform layoutRoot = rect;
			for (RectTransform parent = rect.parent as RectTransform; parent != null; parent = parent.parent as RectTransform)
			{
				if (!Has<ILayoutGroup>(parent)) break;
				layoutRoot = parent;
			}
			if (layoutRoot == rect && !Has<ILayoutController>(rect)) return;
			if (!s_Pending.Contains(layoutRoot)) s_Pending.Add(layoutRoot);
			if (!s_Rebuilding) RunPending();
		}

		static void RunPending()
		{
			HashSet<RectTransform> done = new HashSet<RectTransform>();
			s_Rebuilding = true;
			try
			{
				while (s_Pending.Count > 0)
				{
					RectTransform r = s_Pending[0];
					s_Pending.RemoveAt(0);
					if (r == null || !done.Add(r)) continue;
					// A layout that throws is logged, as the canvas update would, not passed to whoever changed the UI.
					try { Rebuild(r); }
					catch (System.Exception e) { Debug.LogException(e); }
				}
			}
			finally
			{
				s_Pending.Clear();
				s_Rebuilding = false;
			}
		}

		static void Rebuild(RectTransform root)
		{
			Calculate(root, e => e.CalculateLayoutInputHorizontal());
			Control(root, c => c.SetLayoutHorizontal());
			Calculate(root, e => e.CalculateLayoutInputVertical());
			Control(root, c => c.SetLayoutVertical());
		}

		static List<T> Enabled<T>(RectTransform rect)
		{
			List<T> list = new List<T>();
			foreach (Component c in rect.GetComponents<Component>())
			{
				if (!(c is T)) continue;
				if (c is Behaviour b && !b.isActiveAndEnabled) continue;
				list.Add((T)(object)c);
			}
			return list;
		}

		static bool Has<T>(RectTransform rect) { return Enabled<T>(rect).Count > 0; }

		// Children before parents, since a parent's sizes come from its children's; a subtree with nothing
		// to lay out is skipped (deeper layouts are roots of their own).
		static void Calculate(RectTransform rect, System.Action<ILayoutElement> action)
		{
			if (rect == null) return;
			List<ILayoutElement> elements = Enabled<ILayoutElement>(rect);
			if (elements.Count == 0 && !Has<ILayoutGroup>(rect)) return;
			for (int i = 0; i < rect.childCount; i++) Calculate(rect.GetChild(i) as RectTransform, action);
			foreach (ILayoutElement e in elements) action(e);
		}

		// Parents before children, since children are placed in their parent's rect.
		static void Control(RectTransform rect, System.Action<ILayoutController> action)
		{
			if (rect == null) return;
			List<ILayoutController> controllers = Enabled<ILayoutController>(rect);
			if (controllers.Count == 0) return;
			foreach (ILayoutController c in controllers) action(c);
			for (int i = 0; i < rect.childCount; i++) Control(rect.GetChild(i) as RectTransform, action);
		}
	}
}
