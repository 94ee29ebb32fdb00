// Stand-in for UnityEngine.AssetBundle and AssetBundleCreateRequest: a bundle is known by its file; missing art, a bundle not on
// disk loads blank. Its assets are the stand-in's blank placeholders of the asked type and name, loaded through Resources.Load;
// all of them at once, one blank asset named after the bundle, of the kind its folder holds (a sound under sound/, else a texture).
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		AssetBundle() { }

		string m_Path;

		static AssetBundle LoadFromFile(string path)
		{
			return new AssetBundle { name = Path.GetFileName(path), m_Path = path };
		}
		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
		{
			return new AssetBundleCreateRequest(LoadFromFile(path));
		}

		public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
		public Object[] LoadAllAssets()
		{
			var type = m_Path.Contains("/sound/") ? typeof(AudioClip) : typeof(Texture2D);
			return new[] { Placeholders.Blank(type, Path.GetFileNameWithoutExtension(name)) };
		}
		public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundleCreateRequest(AssetBundle assetBundle) : base(() => true) { this.assetBundle = assetBundle; }
		public AssetBundle assetBundle { get; }
	}
}
