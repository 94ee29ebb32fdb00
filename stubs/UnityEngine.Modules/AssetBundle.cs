// Stand-in for UnityEngine.AssetBundle and AssetBundleCreateRequest: a bundle is known by its file (it must exist, as in Unity);
// its assets are the stand-in's blank placeholders, loaded by name through Resources.Load.
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		AssetBundle() { }

		static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
			return new AssetBundle { name = Path.GetFileName(path) };
		}
		public static AssetBundleCreateRequest LoadFromFileAsync(string path, uint crc, ulong offset)
		{
			return new AssetBundleCreateRequest(LoadFromFile(path));
		}

		public T LoadAsset<T>(string name) where T : Object { return Resources.Load<T>(name); }
		// which assets a bundle holds is in its data, which the stand-in does not read: it lists one blank clip,
		// the asset the game's audio channels take first from their bundles
		public Object[] LoadAllAssets() { return new[] { Placeholders.Blank(typeof(AudioClip), name) }; }
		public void Unload(bool unloadAllLoadedObjects) { Destroy(this); }
	}

	public class AssetBundleCreateRequest : AsyncOperation
	{
		internal AssetBundleCreateRequest(AssetBundle assetBundle) : base(() => true) { this.assetBundle = assetBundle; }
		public AssetBundle assetBundle { get; }
	}
}
