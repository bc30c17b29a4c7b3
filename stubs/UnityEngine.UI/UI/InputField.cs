// Stand-in for UnityEngine.UI.InputField: holds its text; EnterText acts out the player typing and finishing an edit (onEndEdit).
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		[Serializable]
		public class SubmitEvent : UnityEvent<string> { }

		string m_Text = "";
		SubmitEvent m_OnEndEdit = new SubmitEvent();

		public string text { get { return m_Text; } set { m_Text = value ?? ""; } }

		public SubmitEvent onEndEdit { get { return m_OnEndEdit; } set { m_OnEndEdit = value; } }

		// There is no keyboard, caret or selection here: focusing the field and moving the caret change nothing.
		public void ActivateInputField() { }
		public void MoveTextEnd(bool shift) { }

		/// <summary>
		/// The player types value into the field and ends the edit: the text is replaced, then onEndEdit is raised
		/// with it. Nothing happens when the field is inactive or not interactable (returns false).
		/// </summary>
		public bool EnterText(string value)
		{
			if (!IsActive() || !IsInteractable()) return false;
			text = value;
			m_OnEndEdit.Invoke(m_Text);
			return true;
		}
	}
}
