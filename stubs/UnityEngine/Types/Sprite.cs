// Stand-in for UnityEngine.Sprite: a region of a texture with a pivot; nothing is drawn.
namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		Texture2D m_Texture;
		Rect m_Rect;
		Vector2 m_Pivot;
		float m_PixelsPerUnit = 100f;

		Sprite() { }

		public Texture2D texture => m_Texture;
		public Rect rect => m_Rect;
		public Rect textureRect => m_Rect;
		// In pixels from the rect's bottom-left corner, as Unity reports it.
		public Vector2 pivot => m_Pivot;
		public float pixelsPerUnit => m_PixelsPerUnit;
		public Vector4 border => Vector4.zero;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100f)
		{
			return new Sprite
			{
				name = texture != null ? texture.name : "",
				m_Texture = texture,
				m_Rect = rect,
				m_Pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height),
				m_PixelsPerUnit = pixelsPerUnit,
			};
		}
	}
}
