// Stand-in for UnityEngine.Material: a shader and its properties kept by name in dictionaries; nothing rendered.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, object> m_Properties = new Dictionary<string, object>();
		readonly Dictionary<string, string> m_Tags = new Dictionary<string, string>();
		readonly HashSet<string> m_Keywords = new HashSet<string>();

		internal Material() : this(Shader.Find("Standard")) { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source)
		{
			shader = source.shader;
			renderQueue = source.renderQueue;
			foreach (var p in source.m_Properties) m_Properties[p.Key] = p.Value;
			foreach (var p in source.m_Tags) m_Tags[p.Key] = p.Value;
			m_Keywords.UnionWith(source.m_Keywords);
			name = source.name;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = 2000;
		public Color color { get { return Get("_Color", Color.white); } set { SetColor("_Color", value); } }
		public string[] shaderKeywords { get { return new List<string>(m_Keywords).ToArray(); } set { m_Keywords.Clear(); m_Keywords.UnionWith(value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		T Get<T>(string name, T fallback) { return m_Properties.TryGetValue(name, out object v) && v is T t ? t : fallback; }
		static string N(int nameID) { return Shader.IDToName(nameID); }

		public void SetFloat(string name, float value) { m_Properties[name] = value; }
		public void SetFloat(int nameID, float value) { SetFloat(N(nameID), value); }
		public float GetFloat(string name) { return Get(name, 0f); }
		public float GetFloat(int nameID) { return GetFloat(N(nameID)); }
		public void SetInt(string name, int value) { SetFloat(name, value); }
		public void SetInt(int nameID, int value) { SetFloat(nameID, value); }
		public int GetInt(string name) { return (int)GetFloat(name); }
		public int GetInt(int nameID) { return (int)GetFloat(nameID); }
		public void SetColor(string name, Color value) { m_Properties[name] = value; }
		public void SetColor(int nameID, Color value) { SetColor(N(nameID), value); }
		public void SetVector(string name, Vector4 value) { m_Properties[name] = value; }
		public void SetVector(int nameID, Vector4 value) { SetVector(N(nameID), value); }
		public void SetTexture(string name, Texture value) { m_Properties[name] = value; }
		public void SetTexture(int nameID, Texture value) { SetTexture(N(nameID), value); }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public Texture GetTexture(int nameID) { return GetTexture(N(nameID)); }
		public void SetTextureScale(string name, Vector2 value) { m_Properties[name + "_ST.scale"] = value; }
		public Vector2 GetTextureScale(string name) { return Get(name + "_ST.scale", Vector2.one); }
		public void SetTextureOffset(string name, Vector2 value) { m_Properties[name + "_ST.offset"] = value; }
		public void SetOverrideTag(string tag, string val) { m_Tags[tag] = val; }
		public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
	}
}
