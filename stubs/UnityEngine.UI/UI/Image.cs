// Stand-in for UnityEngine.UI.Image: holds its sprite and fill settings.
namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		Sprite m_Sprite;
		float m_FillAmount = 1f;
		bool m_FillClockwise = true;

		public Sprite sprite { get { return m_Sprite; } set { m_Sprite = value; } }

		/// <summary>Clamped to 0..1 as Unity does.</summary>
		public float fillAmount { get { return m_FillAmount; } set { m_FillAmount = Mathf.Clamp01(value); } }

		public bool fillClockwise { get { return m_FillClockwise; } set { m_FillClockwise = value; } }
	}
}
