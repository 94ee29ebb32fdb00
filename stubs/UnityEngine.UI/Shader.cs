// Stand-in for UnityEngine.Shader: shaders found by name (a blank one per name), property ids, global properties kept as data.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class Shader : Object
	{
		static readonly Dictionary<string, Shader> s_Shaders = new Dictionary<string, Shader>();
		static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
		static readonly List<string> s_Names = new List<string>();
		static readonly Dictionary<string, object> s_Globals = new Dictionary<string, object>();

		Shader() { }

		public static Shader Find(string name)
		{
			if (name == null) return null;
			// Any non-null name yields a shader that is created on first request and reused;
			// Unity's Shader.Find returns null for a name it cannot find.
			if (!s_Shaders.TryGetValue(name, out Shader s) || s == null) s_Shaders[name] = s = new Shader { name = name };
			return s;
		}

		public static int PropertyToID(string name)
		{
			if (!s_Ids.TryGetValue(name, out int id)) { s_Ids[name] = id = s_Names.Count; s_Names.Add(name); }
			return id;
		}
		internal static string IDToName(int id) { return id >= 0 && id < s_Names.Count ? s_Names[id] : "#" + id; }

		public static void SetGlobalFloat(string name, float value) { s_Globals[name] = value; }
		public static void SetGlobalFloat(int nameID, float value) { s_Globals[IDToName(nameID)] = value; }
		public static void SetGlobalTexture(string name, Texture value) { s_Globals[name] = value; }
		public static void SetGlobalTexture(int nameID, Texture value) { s_Globals[IDToName(nameID)] = value; }
	}
}
