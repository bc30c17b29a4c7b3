// Stand-in for UnityEngine.UI.Text: holds its string and font size; its preferred size is an estimate from the text and font size.
namespace UnityEngine.UI
{
	public class Text : MaskableGraphic, ILayoutElement
	{
		string m_Text = "";
		int m_FontSize = 14;

		public virtual string text
		{
			get { return m_Text; }
			set
			{
				value = value ?? "";
				if (m_Text == value) return;
				m_Text = value;
				SetLayoutDirty();
			}
		}

		public int fontSize
		{
			get { return m_FontSize; }
			set
			{
				if (m_FontSize == value) return;
				m_FontSize = value;
				SetLayoutDirty();
			}
		}

		// Rich-text tags such as <color=#fff> take no room.
		static string Visible(string s)
		{
			return System.Text.RegularExpressions.Regex.Replace(s, "</?(b|i|size|color|material|quad)(=[^>]*)?>", "");
		}

		// A wide (CJK, full-width) character takes the font size, any other half of it.
		float LineWidth(string line)
		{
			float w = 0f;
			foreach (char c in line) w += c >= '\u2E80' ? m_FontSize : m_FontSize * 0.5f;
			return w;
		}

		public virtual float preferredWidth
		{
			get
			{
				float w = 0f;
				foreach (string line in Visible(m_Text).Split('\n')) w = Mathf.Max(w, LineWidth(line));
				return w;
			}
		}

		/// <summary>One font-size-high row per line, lines wrapping at the element's width when it has one.</summary>
		public virtual float preferredHeight
		{
			get
			{
				if (m_Text.Length == 0) return 0f;
				float width = rectTransform != null ? rectTransform.rect.width : 0f;
				int rows = 0;
				foreach (string line in Visible(m_Text).Split('\n'))
				{
					float w = LineWidth(line);
					rows += width > 0f && w > width ? Mathf.CeilToInt(w / width) : 1;
				}
				return rows * m_FontSize;
			}
		}

		public virtual float minWidth { get { return 0f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float minHeight { get { return 0f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 0; } }
		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }
	}
}
