using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RSG;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Prefabs by name and asset bundles by path. A bundle "a/b" is the file "&lt;PlatformDir&gt;/a/b.ab",
/// read from the downloaded packs, or from the local data folder with EnableLoadDirect. Bundles
/// stay loaded while referenced; ReleaseAll unloads the others.
/// </summary>
public class ResourceCache : MonoSingleton<ResourceCache>
{
    public static bool EnableLoadDirect = false;
    public static bool UseSceneBundle = false;

    /// <summary>
    /// Names of the shaders the loaded materials use.
    /// </summary>
    public static List<string> shaderCollecter = new List<string>();

    public Dictionary<string, Resource> LoadedResources = new Dictionary<string, Resource>();

    static Dictionary<string, string[]> dependencies_ = new Dictionary<string, string[]>();

    /// <summary>
    /// The platform's folder of bundles; every desktop reads the PC build's.
    /// </summary>
    public static string PlatformDir()
    {
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer: return "iOS";
            case RuntimePlatform.Android: return "Android";
            case RuntimePlatform.Switch: return "Switch";
            case RuntimePlatform.PS4: return "PS4";
            default: return "Windows";
        }
    }

    /// <summary>
    /// Lines of "bundle=dependency,dependency"; the dependencies load before the bundle.
    /// </summary>
    public static void SetDependencies(string text)
    {
        dependencies_.Clear();
        foreach (var line in text.Split('\n'))
        {
            var pair = line.Trim().Split('=');
            if (pair.Length == 2)
            {
                dependencies_[pair[0]] = pair[1].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }

    /// <summary>
    /// A new instance of the prefab of that name, resolved at once. T is GameObject or one of its
    /// components.
    /// </summary>
    public static IPromise<T> Create<T>(string name) where T : Object
    {
        var prefab = PreloadResource.Find(name) ?? Resources.Load<GameObject>(name);
        if (prefab == null)
        {
            return Promise<T>.Rejected(new Exception("No resource " + name));
        }
        var obj = Instantiate(prefab);
        return Promise<T>.Resolved(typeof(T) == typeof(GameObject) ? obj as T : obj.GetComponent<T>());
    }

    public static IPromise<T> CreateAsComponent<T>(string name) where T : Component
    {
        return Create<T>(name);
    }

    /// <summary>
    /// The bundle, loading it (and its dependencies) on first use.
    /// </summary>
    public static Resource GetBundle(string name)
    {
        Resource res;
        if (!Instance.LoadedResources.TryGetValue(name, out res))
        {
            var bundle = new AssetBundleResource(name);
            Instance.LoadedResources[name] = bundle;
            Instance.StartCoroutine(Instance.load(bundle));
            res = bundle;
        }
        return res;
    }

    public static IPromise<Resource> LoadBundle(string name)
    {
        return GetBundle(name).OnLoaded;
    }

    /// <summary>
    /// Unloads the bundle unless something still holds it.
    /// </summary>
    public static void Release(string name)
    {
        Resource res;
        if (Instance.LoadedResources.TryGetValue(name, out res) && res.IsLoaded && res.RefCount <= 0)
        {
            Instance.unload(res);
        }
    }

    /// <summary>
    /// Unloads the loaded bundles nothing holds that were last loaded more than unusedSeconds ago;
    /// with a negative value, all that nothing holds.
    /// </summary>
    public static void ReleaseAll(int unusedSeconds)
    {
        foreach (var res in Instance.LoadedResources.Values.OfType<AssetBundleResource>().ToList())
        {
            if (res.IsLoaded && res.RefCount <= 0 && (unusedSeconds < 0 || res.LastLoadTime + unusedSeconds < Time.time))
            {
                Instance.unload(res);
            }
        }
    }

    /// <summary>
    /// Unloads every loaded bust-up bundle, held or not.
    /// </summary>
    public static void ReleaseAllBustup()
    {
        foreach (var res in Instance.LoadedResources.Values.Where(v => v.IsLoaded && v.Name.Contains("bustup")).ToList())
        {
            Instance.unload(res);
        }
    }

    IEnumerator load(AssetBundleResource res)
    {
        string[] deps;
        var depList = new List<Resource>();
        if (dependencies_.TryGetValue(res.Name, out deps))
        {
            foreach (var dep in deps)
            {
                var d = GetBundle(dep);
                d.IncRef();
                depList.Add(d);
            }
            foreach (var d in depList)
            {
                yield return d.OnLoaded.AsCoroutine();
            }
        }

        ulong offset;
        long size;
        var path = bundlePath(res.Name, out offset, out size);
        var request = AssetBundle.LoadFromFileAsync(path ?? PlatformDir() + "/" + res.Name + ".ab", 0, offset);
        if (request != null)
        {
            yield return request;
        }
        if (request == null || request.assetBundle == null)
        {
            depList.ForEach(d => d.DecRef());
            LoadedResources.Remove(res.Name);
            res.Fail(new Exception("Cannot load asset bundle " + res.Name));
            yield break;
        }
        res.Loaded(request.assetBundle, size, depList);
    }

    static string bundlePath(string name, out ulong offset, out long size)
    {
        var file = PlatformDir() + "/" + name + ".ab";
        offset = 0;
        size = 0;
        if (EnableLoadDirect)
        {
            var path = Path.Combine(Application.streamingAssetsPath, file);
            if (!File.Exists(path))
            {
                return null;
            }
            size = new FileInfo(path).Length;
            return path;
        }
        if (RogueFileSystem.Instance == null || !RogueFileSystem.Instance.Exists(file))
        {
            return null;
        }
        var info = RogueFileSystem.Instance.GetFileInfo(file);
        offset = (ulong)info.Position;
        size = info.Size;
        return info.PackFilePath;
    }

    void unload(Resource res)
    {
        LoadedResources.Remove(res.Name);
        res.Unload();
    }

    public abstract class Resource
    {
        protected readonly Promise<Resource> loaded_ = new Promise<Resource>();

        public string Name { get; private set; }
        public int RefCount { get; private set; }
        public bool IsLoaded { get; protected set; }

        /// <summary>
        /// Resolves once the resource is loaded, at once if it already is.
        /// </summary>
        public IPromise<Resource> OnLoaded
        {
            get { return loaded_; }
        }

        protected Resource(string name)
        {
            Name = name;
        }

        public void IncRef()
        {
            RefCount++;
        }

        public void DecRef()
        {
            RefCount--;
        }

        public abstract T LoadAsset<T>(string name) where T : Object;
        public abstract Object[] LoadAllAssets();
        public abstract void Unload();
    }

    public class AssetBundleResource : Resource
    {
        AssetBundle bundle_;
        List<Resource> depends_;

        public float LastLoadTime { get; private set; }
        public long FileSize { get; private set; }

        public AssetBundleResource(string name) : base(name)
        {
        }

        public void Loaded(AssetBundle bundle, long fileSize, List<Resource> dependencies)
        {
            bundle_ = bundle;
            depends_ = dependencies;
            FileSize = fileSize;
            LastLoadTime = Time.time;
            IsLoaded = true;
            loaded_.Resolve(this);
        }

        public void Fail(Exception e)
        {
            loaded_.Reject(e);
        }

        public override T LoadAsset<T>(string name)
        {
            var asset = bundle_.LoadAsset<T>(name);
            collectShader(asset as Material);
            return asset;
        }

        public override Object[] LoadAllAssets()
        {
            var assets = bundle_.LoadAllAssets();
            foreach (var asset in assets)
            {
                collectShader(asset as Material);
            }
            return assets;
        }

        static void collectShader(Material material)
        {
            if (material != null && material.shader != null && !shaderCollecter.Contains(material.shader.name))
            {
                shaderCollecter.Add(material.shader.name);
            }
        }

        public override void Unload()
        {
            IsLoaded = false;
            if (bundle_ != null)
            {
                bundle_.Unload(true);
                bundle_ = null;
            }
            depends_.ForEach(d => d.DecRef());
        }
    }

    /// <summary>
    /// Prefabs handed over by the scenes loaded at boot (WindowTemplate), found by name before the
    /// Resources folder is asked.
    /// </summary>
    public static class PreloadResource
    {
        static readonly Dictionary<string, GameObject> prefabs_ = new Dictionary<string, GameObject>();

        /// <summary>
        /// Keeps the object, inactive, under the cache so that it outlives its scene.
        /// </summary>
        public static void Register(string name, GameObject prefab)
        {
            prefab.SetActive(false);
            prefab.transform.SetParent(Instance.transform, false);
            prefabs_[name] = prefab;
        }

        public static GameObject Find(string name)
        {
            GameObject prefab;
            return prefabs_.TryGetValue(name, out prefab) && prefab != null ? prefab : null;
        }
    }
}
