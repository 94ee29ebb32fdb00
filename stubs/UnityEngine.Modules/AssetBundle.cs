// Stand-in for UnityEngine.AssetBundle and AssetBundleCreateRequest: a bundle is known by its file; missing art, a bundle not on
// disk loads blank. Its assets are the stand-in's blank placeholders of the asked type and name, loaded through Resources.Load.
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		AssetBundle() { }

		static AssetBundle LoadFromFile(string path)
		{
			return new AssetBundle { name = Path.GetFileName(path) };
		}
		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
		{
			return new AssetBundleCreateRequest(LoadFromFile(path));
		}

		public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
		// which assets a bundle holds is in its data, which the stand-in does not read: it lists one blank clip named after
		// the bundle, the asset the game's audio channels take first from their sound bundles
		public Object[] LoadAllAssets() { return new[] { Placeholders.Blank(typeof(AudioClip), name) }; }
		public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundleCreateRequest(AssetBundle assetBundle) : base(() => true) { this.assetBundle = assetBundle; }
		public AssetBundle assetBundle { get; }
	}
}
