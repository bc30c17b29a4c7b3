// Stand-in for UnityEngine.UI.Selectable: the interactable flag of controls, honouring non-interactable CanvasGroups above them.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	public class Selectable : UIBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		bool m_Interactable = true;

		public bool interactable { get { return m_Interactable; } set { m_Interactable = value; } }

		/// <summary>Interactable, and no enabled CanvasGroup above (up to one that ignores its parents) forbids it.</summary>
		public virtual bool IsInteractable()
		{
			if (!m_Interactable) return false;
			List<CanvasGroup> groups = new List<CanvasGroup>();
			for (Transform t = transform; t != null; t = t.parent)
			{
				t.GetComponents(groups);
				bool stop = false;
				foreach (CanvasGroup g in groups)
				{
					if (g.enabled && !g.interactable) return false;
					if (g.ignoreParentGroups) stop = true;
				}
				if (stop) break;
			}
			return true;
		}

		// A control takes the press and release itself (so they stop here, not at a parent's handler); in Unity
		// they only change its look and the selection, which there is none of here.
		public virtual void OnPointerDown(PointerEventData eventData) { }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}
}
