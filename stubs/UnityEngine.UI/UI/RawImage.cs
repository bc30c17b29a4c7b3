// Stand-in for UnityEngine.UI.RawImage: holds the texture it shows.
namespace UnityEngine.UI
{
	public class RawImage : MaskableGraphic
	{
		Texture m_Texture;

		public Texture texture { get { return m_Texture; } set { m_Texture = value; } }
	}
}
