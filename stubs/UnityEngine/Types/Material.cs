// Stand-in for UnityEngine.Material: a shader and the property values set on it, kept by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		Shader m_Shader;
		Dictionary<string, float> m_Floats = new Dictionary<string, float>();
		Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		Dictionary<string, Vector4> m_Vectors = new Dictionary<string, Vector4>();
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

		Material() : this(Shader.Find("Standard")) { }

		public Material(Shader shader)
		{
			m_Shader = shader;
			name = shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			name = source.name;
			m_Shader = source.m_Shader;
			renderQueue = source.renderQueue;
			m_Floats = new Dictionary<string, float>(source.m_Floats);
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Vectors = new Dictionary<string, Vector4>(source.m_Vectors);
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
		}

		public Shader shader { get => m_Shader; set => m_Shader = value; }
		public int renderQueue { get; set; } = -1;

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }

		/// <summary>
		/// True only for names set on this material; Unity asks the shader instead.
		/// </summary>
		public bool HasProperty(string name) =>
			m_Floats.ContainsKey(name) || m_Colors.ContainsKey(name) || m_Vectors.ContainsKey(name) || m_Textures.ContainsKey(name);

		public void SetFloat(string name, float value) => m_Floats[name] = value;
		public void SetFloat(int nameID, float value) => SetFloat(Shader.IDToProperty(nameID), value);
		public float GetFloat(string name) => m_Floats.TryGetValue(name, out float v) ? v : 0f;
		public float GetFloat(int nameID) => GetFloat(Shader.IDToProperty(nameID));
		public void SetInt(string name, int value) => SetFloat(name, value);
		public int GetInt(string name) => (int)GetFloat(name);

		public void SetColor(string name, Color value) => m_Colors[name] = value;
		public void SetColor(int nameID, Color value) => SetColor(Shader.IDToProperty(nameID), value);
		public Color GetColor(string name) => m_Colors.TryGetValue(name, out Color v) ? v : Color.white;
		public Color GetColor(int nameID) => GetColor(Shader.IDToProperty(nameID));

		/// <summary>
		/// Vectors are kept apart from colours, so GetVector misses a SetColor value of the same
		/// name, unlike Unity, where both share one property.
		/// </summary>
		public void SetVector(string name, Vector4 value) => m_Vectors[name] = value;
		public Vector4 GetVector(string name) => m_Vectors.TryGetValue(name, out Vector4 v) ? v : Vector4.zero;

		public void SetTexture(string name, Texture value) => m_Textures[name] = value;
		public void SetTexture(int nameID, Texture value) => SetTexture(Shader.IDToProperty(nameID), value);
		public Texture GetTexture(string name) => m_Textures.TryGetValue(name, out Texture v) ? v : null;
	}
}
