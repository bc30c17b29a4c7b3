// Stand-in for UnityEngine.UI.Extensions.Gradient: a two-colour vertex gradient effect that holds its colours (nothing is drawn).
namespace UnityEngine.UI.Extensions
{
	public class Gradient : BaseMeshEffect
	{
		Color m_Vertex1 = Color.white;
		Color m_Vertex2 = Color.black;

		/// <summary>The gradient's two end colours.</summary>
		public void SetVertColor(Color vertex1, Color vertex2)
		{
			m_Vertex1 = vertex1;
			m_Vertex2 = vertex2;
		}
	}
}
