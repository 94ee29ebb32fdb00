// Stand-in for UnityEngine.Resources, ScriptableObject and TextAsset. Missing art is a blank placeholder: a GameObject loaded by
// name is a prefab carrying the game's component of that name; other assets are blank new objects. Text assets are read
// from files under <dataPath>/Resources.
using System;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static ScriptableObject CreateInstance(Type type) { var o = (ScriptableObject)Activator.CreateInstance(type, true); Messages.Find(type, "Awake", 0)?.Invoke(o, null); return o; }
		public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	}

	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;
		public TextAsset() : this("") { }
		public TextAsset(string text) { m_Bytes = System.Text.Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { m_Bytes = bytes; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public byte[] bytes { get { return m_Bytes; } }
		public override string ToString() { return text; }
	}

	public class ResourceRequest : AsyncOperation
	{
		internal ResourceRequest(Object asset) : base(() => true) { this.asset = asset; }
		public Object asset { get; }
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static Object Load(string path, Type systemTypeInstance)
		{
			string name = Path.GetFileName(path);
			if (systemTypeInstance == typeof(TextAsset))
			{
				string dir = Path.Combine(Application.dataPath, "Resources", Path.GetDirectoryName(path) ?? "");
				string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault() : null;
				return file != null ? new TextAsset(File.ReadAllBytes(file)) { name = name } : null;
			}
			if (systemTypeInstance == typeof(GameObject) || typeof(Component).IsAssignableFrom(systemTypeInstance) || systemTypeInstance == typeof(Object))
			{
				GameObject prefab = Placeholders.Prefab(name);
				return systemTypeInstance == typeof(GameObject) || systemTypeInstance == typeof(Object) ? prefab : prefab.GetComponent(systemTypeInstance);
			}
			return Placeholders.Blank(systemTypeInstance, name);
		}
		/// <summary>
		/// Always an empty array in this stub, whereas Unity returns every asset of type T found at
		/// the path.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }
		public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load<T>(path)); }
		public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest(Load(path, type)); }
		public static T[] FindObjectsOfTypeAll<T>() where T : Object { return World.GameObjects.SelectMany(g => typeof(T) == typeof(GameObject) ? new Object[] { g } : g.m_Components.ToArray()).OfType<T>().ToArray(); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(() => true); }
		/// <summary>
		/// Does nothing here, while Unity frees the asset's memory so it is loaded again when next
		/// used.
		/// </summary>
		public static void UnloadAsset(Object assetToUnload) { }
	}
}
