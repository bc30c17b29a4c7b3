// Stand-in for UnityEngine.UI.Graphic and MaskableGraphic: a UI element's colour and material; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	[DisallowMultipleComponent]
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		Color m_Color = Color.white;
		Material m_Material;

		public virtual Color color { get { return m_Color; } set { m_Color = value; } }
		public virtual Material material { get { return m_Material; } set { m_Material = value; } }
		public RectTransform rectTransform { get { return transform as RectTransform; } }

		// A change of size or content asks the layout above this element to be redone.
		protected void SetLayoutDirty()
		{
			if (IsActive()) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
		}

		protected override void OnEnable()
		{
			base.OnEnable();
			SetLayoutDirty();
		}

		protected override void OnDisable()
		{
			if (rectTransform != null) LayoutRebuilder.MarkLayoutForRebuild(rectTransform);
			base.OnDisable();
		}
	}

	public abstract class MaskableGraphic : Graphic
	{
	}
}
