// Stand-in for UnityEngine.UI.Toggle: isOn, onValueChanged raised on change, and membership of a ToggleGroup.
using System;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Toggle : Selectable, IPointerClickHandler
	{
		[Serializable]
		public class ToggleEvent : UnityEvent<bool> { }

		ToggleGroup m_Group;
		bool m_IsOn;
		ToggleEvent m_OnValueChanged = new ToggleEvent();

		public ToggleEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		public ToggleGroup group { get { return m_Group; } set { SetToggleGroup(value, true); } }

		/// <summary>
		/// Setting a new value raises onValueChanged. In an active group that allows no switch-off, turning the
		/// last toggle that is on off turns it straight back on (onValueChanged(true) is still raised); turning
		/// one on turns the group's others off.
		/// </summary>
		public bool isOn { get { return m_IsOn; } set { Set(value); } }

		/// <summary>A click: flips isOn when the toggle is active and interactable; false when it did nothing.</summary>
		public bool Press()
		{
			if (!IsActive() || !IsInteractable()) return false;
			isOn = !isOn;
			return true;
		}

		public virtual void OnPointerClick(PointerEventData eventData)
		{
			if (eventData.button != PointerEventData.InputButton.Left) return;
			Press();
		}

		void Set(bool value)
		{
			if (m_IsOn == value) return;
			m_IsOn = value;
			if (m_Group != null && m_Group.isActiveAndEnabled && IsActive())
			{
				if (m_IsOn || (!m_Group.AnyTogglesOn() && !m_Group.allowSwitchOff))
				{
					m_IsOn = true;
					m_Group.NotifyToggleOn(this);
				}
			}
			m_OnValueChanged.Invoke(m_IsOn);
		}

		void SetToggleGroup(ToggleGroup newGroup, bool setMemberValue)
		{
			if (m_Group != null) m_Group.UnregisterToggle(this);
			if (setMemberValue) m_Group = newGroup;
			if (newGroup != null && IsActive())
			{
				newGroup.RegisterToggle(this);
				if (isOn) newGroup.NotifyToggleOn(this);
			}
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			SetToggleGroup(m_Group, false);
		}

		protected override void OnDisable()
		{
			SetToggleGroup(null, false);
			base.OnDisable();
		}
	}
}
