// Stand-in for UnityEngine.Material: a shader and its properties kept by name; nothing rendered. The state sits in serialized
// fields so that Instantiate copies it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		[Serializable]
		class Property
		{
			public string name;
			public object value;
		}

		[SerializeField] Shader m_Shader;
		[SerializeField] int m_RenderQueue = 2000;
		[SerializeField] List<Property> m_Properties = new List<Property>();
		[SerializeField] List<string> m_Keywords = new List<string>();

		internal Material() : this(Shader.Find("Standard")) { }
		public Material(Shader shader) { m_Shader = shader; }
		public Material(Material source)
		{
			m_Shader = source.m_Shader;
			m_RenderQueue = source.m_RenderQueue;
			foreach (Property p in source.m_Properties) m_Properties.Add(new Property { name = p.name, value = p.value });
			m_Keywords.AddRange(source.m_Keywords);
			name = source.name;
		}

		public Shader shader { get { return m_Shader; } set { m_Shader = value; } }
		public int renderQueue { get { return m_RenderQueue; } set { m_RenderQueue = value; } }
		public Color color { get { return Get("_Color", Color.white); } set { SetColor("_Color", value); } }
		public string[] shaderKeywords { get { return m_Keywords.ToArray(); } set { m_Keywords = new List<string>(value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		T Get<T>(string name, T fallback) { Property p = m_Properties.Find(x => x.name == name); return p != null && p.value is T t ? t : fallback; }
		void Set(string name, object value)
		{
			Property p = m_Properties.Find(x => x.name == name);
			if (p == null) m_Properties.Add(new Property { name = name, value = value });
			else p.value = value;
		}
		static string N(int nameID) { return Shader.IDToName(nameID); }

		/// <summary>
		/// This is true only for names set on this material, whereas Unity answers from the
		/// properties its shader declares.
		/// </summary>
		public bool HasProperty(string name) { return m_Properties.Exists(x => x.name == name); }
		public void SetFloat(string name, float value) { Set(name, value); }
		public void SetFloat(int nameID, float value) { SetFloat(N(nameID), value); }
		public float GetFloat(string name) { return Get(name, 0f); }
		public float GetFloat(int nameID) { return GetFloat(N(nameID)); }
		public void SetInt(string name, int value) { SetFloat(name, value); }
		public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public int GetInt(int nameID) { return (int)GetFloat(nameID); }
		public void SetColor(string name, Color value) { Set(name, value); }
		public void SetColor(int nameID, Color value) { SetColor(N(nameID), value); }
		public void SetVector(string name, Vector4 value) { Set(name, value); }
		public void SetVector(int nameID, Vector4 value) { SetVector(N(nameID), value); }
		public void SetTexture(string name, Texture value) { Set(name, value); }
		public void SetTexture(int nameID, Texture value) { SetTexture(N(nameID), value); }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public Texture GetTexture(int nameID) { return GetTexture(N(nameID)); }
		public void SetTextureScale(string name, Vector2 value) { Set(name + "_ST.scale", value); }
		public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", Vector2.one); }
		public void SetTextureOffset(string name, Vector2 value) { Set(name + "_ST.offset", value); }
		/// <summary>
		/// Tags are stored among the properties under a "tag:" prefix, so HasProperty reports them;
		/// Unity keeps override tags apart from shader properties.
		/// </summary>
		public void SetOverrideTag(string tag, string val) { Set("tag:" + tag, val); }
		public void EnableKeyword(string keyword) { if (!m_Keywords.Contains(keyword)) m_Keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
	}
}
