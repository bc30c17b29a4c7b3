// Stand-in for UnityEngine.UI.Button: onClick raised by a click (Press) while active and interactable.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ButtonClickedEvent : UnityEvent { }

		ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

		public ButtonClickedEvent onClick { get { return m_OnClick; } set { m_OnClick = value; } }

		/// <summary>A click: raises onClick when the button is active and interactable; false when it did nothing.</summary>
		public bool Press()
		{
			if (!IsActive() || !IsInteractable()) return false;
			m_OnClick.Invoke();
			return true;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}
	}
}
