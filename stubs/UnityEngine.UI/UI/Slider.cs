// Stand-in for UnityEngine.UI.Slider: a value kept between minValue and maxValue, onValueChanged raised on change.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		[Serializable]
		public class SliderEvent : UnityEvent<float> { }

		// A slider in a prefab has a fill image; this field gives a blank slider one, and fillRect is its rect until set.
		[SerializeField] Image m_FillImage = null;
		RectTransform m_FillRect;
		float m_MinValue = 0f;
		float m_MaxValue = 1f;
		float m_Value;
		SliderEvent m_OnValueChanged = new SliderEvent();

		public RectTransform fillRect
		{
			get { return m_FillRect != null ? m_FillRect : m_FillImage != null ? m_FillImage.rectTransform : null; }
			set { m_FillRect = value; }
		}

		public SliderEvent onValueChanged { get { return m_OnValueChanged; } set { m_OnValueChanged = value; } }

		/// <summary>Changing a bound clamps the value again (raising onValueChanged when that moves it).</summary>
		public float minValue
		{
			get { return m_MinValue; }
			set { if (m_MinValue != value) { m_MinValue = value; Set(m_Value); } }
		}

		public float maxValue
		{
			get { return m_MaxValue; }
			set { if (m_MaxValue != value) { m_MaxValue = value; Set(m_Value); } }
		}

		/// <summary>Clamped to minValue..maxValue; onValueChanged is raised when the clamped value differs.</summary>
		public virtual float value { get { return m_Value; } set { Set(value); } }

		void Set(float input)
		{
			float newValue = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_Value == newValue) return;
			m_Value = newValue;
			m_OnValueChanged.Invoke(newValue);
		}
	}
}
