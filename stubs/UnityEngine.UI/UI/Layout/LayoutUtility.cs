// Stand-in for UnityEngine.UI.LayoutUtility: an element's min, preferred and flexible size from its ILayoutElement components.
using System;

namespace UnityEngine.UI
{
	public static class LayoutUtility
	{
		public static float GetMinSize(RectTransform rect, int axis) { return GetLayoutProperty(rect, axis == 0 ? (Func<ILayoutElement, float>)(e => e.minWidth) : e => e.minHeight, 0f); }

		/// <summary>The preferred size, never below the min size.</summary>
		public static float GetPreferredSize(RectTransform rect, int axis)
		{
			if (axis == 0) return Mathf.Max(GetLayoutProperty(rect, e => e.minWidth, 0f), GetLayoutProperty(rect, e => e.preferredWidth, 0f));
			return Mathf.Max(GetLayoutProperty(rect, e => e.minHeight, 0f), GetLayoutProperty(rect, e => e.preferredHeight, 0f));
		}

		public static float GetFlexibleSize(RectTransform rect, int axis) { return GetLayoutProperty(rect, axis == 0 ? (Func<ILayoutElement, float>)(e => e.flexibleWidth) : e => e.flexibleHeight, 0f); }

		// Of the enabled layout elements on rect, those with the highest priority that give a value (>= 0) decide,
		// and among them the largest value wins; with none, defaultValue.
		public static float GetLayoutProperty(RectTransform rect, Func<ILayoutElement, float> property, float defaultValue)
		{
			if (rect == null) return 0f;
			float value = defaultValue;
			int maxPriority = int.MinValue;
			foreach (Component c in rect.GetComponents<Component>())
			{
				ILayoutElement e = c as ILayoutElement;
				if (e == null) continue;
				if (c is Behaviour b && !b.isActiveAndEnabled) continue;
				int priority = e.layoutPriority;
				if (priority < maxPriority) continue;
				float prop = property(e);
				if (prop < 0f) continue;
				if (priority > maxPriority)
				{
					value = prop;
					maxPriority = priority;
				}
				else if (prop > value)
				{
					value = prop;
				}
			}
			return value;
		}
	}
}
