// Stand-in for UnityEngine.UI.LayoutElement: the preferred size an element asks of the layout group above it (-1 = not set).
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class LayoutElement : UIBehaviour, ILayoutElement
	{
		float m_PreferredWidth = -1f;
		float m_PreferredHeight = -1f;

		public virtual float preferredWidth { get { return m_PreferredWidth; } set { if (m_PreferredWidth != value) { m_PreferredWidth = value; SetDirty(); } } }
		public virtual float preferredHeight { get { return m_PreferredHeight; } set { if (m_PreferredHeight != value) { m_PreferredHeight = value; SetDirty(); } } }
		/// <summary>
		/// Min and flexible sizes are fixed at -1 and cannot be set here, whereas Unity's
		/// LayoutElement lets them be set like the preferred ones.
		/// </summary>
		public virtual float minWidth { get { return -1f; } }
		public virtual float minHeight { get { return -1f; } }
		public virtual float flexibleWidth { get { return -1f; } }
		public virtual float flexibleHeight { get { return -1f; } }
		public virtual int layoutPriority { get { return 1; } }

		public virtual void CalculateLayoutInputHorizontal() { }
		public virtual void CalculateLayoutInputVertical() { }

		protected override void OnEnable()
		{
			base.OnEnable();
			SetDirty();
		}

		protected override void OnDisable()
		{
			SetDirty();
			base.OnDisable();
		}

		protected void SetDirty()
		{
			if (transform is RectTransform rt) LayoutRebuilder.MarkLayoutForRebuild(rt);
		}
	}
}
