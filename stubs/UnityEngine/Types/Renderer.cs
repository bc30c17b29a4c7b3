// Stand-in for UnityEngine.Renderer and its kinds (MeshRenderer, ParticleSystemRenderer): materials and sorting; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		bool m_Enabled = true;
		Material[] m_SharedMaterials = new Material[0];
		Material[] m_Materials;
		string m_SortingLayerName = "Default";
		int m_SortingOrder;

		public bool enabled { get => m_Enabled; set => m_Enabled = value; }
		public bool isVisible => m_Enabled && gameObject.activeInHierarchy;

		public string sortingLayerName { get => m_SortingLayerName; set => m_SortingLayerName = value ?? "Default"; }
		public int sortingOrder { get => m_SortingOrder; set => m_SortingOrder = value; }

		public Material sharedMaterial
		{
			get => m_SharedMaterials.Length > 0 ? m_SharedMaterials[0] : null;
			set { sharedMaterials = new[] { value }; }
		}

		public Material[] sharedMaterials
		{
			get => (Material[])m_SharedMaterials.Clone();
			set { m_SharedMaterials = value != null ? (Material[])value.Clone() : new Material[0]; m_Materials = null; }
		}

		// As in Unity, reading material gives this renderer its own copy of the shared material (a renderer with
		// none gets a fresh default material, as a blank mesh would show).
		public Material material
		{
			get
			{
				Material[] all = materials;
				return all.Length > 0 ? all[0] : null;
			}
			set { materials = new[] { value }; }
		}

		public Material[] materials
		{
			get
			{
				if (m_Materials == null)
				{
					if (m_SharedMaterials.Length == 0) m_SharedMaterials = new[] { new Material(Shader.Find("Standard")) };
					m_Materials = new Material[m_SharedMaterials.Length];
					for (int i = 0; i < m_SharedMaterials.Length; i++)
					{
						Material s = m_SharedMaterials[i];
						if (s == null) continue;
						m_Materials[i] = new Material(s) { name = s.name + " (Instance)" };
					}
				}
				return (Material[])m_Materials.Clone();
			}
			set
			{
				m_Materials = value != null ? (Material[])value.Clone() : new Material[0];
				m_SharedMaterials = (Material[])m_Materials.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public sealed class ParticleSystemRenderer : Renderer
	{
	}
}
