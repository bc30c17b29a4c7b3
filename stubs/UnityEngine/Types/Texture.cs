// Stand-in for UnityEngine.Texture, Texture2D and RenderTexture: sizes and pixels held in memory; nothing is drawn.
namespace UnityEngine
{
	public class Texture : Object
	{
		protected int m_Width;
		protected int m_Height;

		protected Texture() { }

		public virtual int width { get => m_Width; set => m_Width = value; }
		public virtual int height { get => m_Height; set => m_Height = value; }
	}

	public enum TextureFormat
	{
		RGB24 = 3,
		RGBA32 = 4,
		ARGB32 = 5,
	}

	public sealed class Texture2D : Texture
	{
		Color32[] m_Pixels;

		Texture2D() : this(2, 2) { }

		public Texture2D(int width, int height)
		{
			m_Width = width;
			m_Height = height;
			m_Pixels = new Color32[width * height];
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height)
		{
			format = textureFormat;
		}

		public TextureFormat format { get; } = TextureFormat.RGBA32;

		// Copies the source rect of the active render texture (or of the screen, where nothing is drawn: black) to
		// (destX, destY) of this texture.
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			int sx0 = (int)source.x, sy0 = (int)source.y;
			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int dx = destX + x, dy = destY + y;
					if (dx < 0 || dy < 0 || dx >= m_Width || dy >= m_Height) continue;
					m_Pixels[dy * m_Width + dx] = from != null ? from.GetPixel(sx0 + x, sy0 + y) : new Color32(0, 0, 0, 255);
				}
		}

		// The pixels live in memory only, so there is nothing to upload.
		public void Apply() { }

		public Color32[] GetPixels32() => (Color32[])m_Pixels.Clone();
		public void SetPixels32(Color32[] colors)
		{
			if (colors == null || colors.Length != m_Pixels.Length) throw new System.ArgumentException("Array size must be width * height");
			m_Pixels = (Color32[])colors.Clone();
		}

		public byte[] EncodeToJPG(int quality) => JpegEncoder.Encode(m_Pixels, m_Width, m_Height, quality);
		public byte[] EncodeToJPG() => EncodeToJPG(75);
	}

	public sealed class RenderTexture : Texture
	{
		Color32[] m_Pixels;

		RenderTexture() : this(256, 256, 24) { }

		public static RenderTexture active { get; set; }

		public RenderTexture(int width, int height, int depth)
		{
			m_Width = width;
			m_Height = height;
			this.depth = depth;
		}

		public int depth { get; set; }
		public void Release() { m_Pixels = null; }

		internal void Clear(Color color)
		{
			m_Pixels = new Color32[m_Width * m_Height];
			System.Array.Fill(m_Pixels, (Color32)color);
		}

		internal Color32 GetPixel(int x, int y)
		{
			if (m_Pixels == null || x < 0 || y < 0 || x >= m_Width || y >= m_Height) return default;
			return m_Pixels[y * m_Width + x];
		}
	}
}
