// Stand-in for UnityEngine.UI.ToggleGroup: keeps at most one of its toggles on.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	public class ToggleGroup : UIBehaviour
	{
		bool m_AllowSwitchOff;
		readonly List<Toggle> m_Toggles = new List<Toggle>();

		/// <summary>Whether all toggles may be off; when false, the toggle that is on can't be switched off.</summary>
		public bool allowSwitchOff { get { return m_AllowSwitchOff; } set { m_AllowSwitchOff = value; } }

		internal void RegisterToggle(Toggle toggle)
		{
			if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle);
		}

		internal void UnregisterToggle(Toggle toggle) { m_Toggles.Remove(toggle); }

		// The other toggles of the group go off, each raising its onValueChanged(false).
		internal void NotifyToggleOn(Toggle toggle)
		{
			foreach (Toggle t in m_Toggles.ToArray())
				if (t != toggle) t.isOn = false;
		}

		internal bool AnyTogglesOn() { return m_Toggles.Exists(t => t.isOn); }
	}
}
