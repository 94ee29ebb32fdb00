/*
 * Keeps asset bundles loaded while spc files are open, and replies to each open request only after
 * the bundles it needs have loaded. ResvMessage takes a FileAccessList and handles each entry in
 * turn. An open for an spc file is resolved to spc paths, either through the nested table or
 * directly, and then to bundle paths. Each bundle is loaded through ResourceCache, counted per
 * user, and its assets are indexed in cacheObjects_; SendReceive replies once every load has
 * resolved. A close reverses this and drops a bundle when its count reaches zero. A separate
 * registry maps addresses and file numbers to AddressInfo records, which LoadAsync fills and
 * LoadAsset reads.
 */
using System.Text.RegularExpressions;
using System;
using System.IO;
using System.IO.Compression;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Game;
using RSG;
using Msg;
using Cysharp.Text;

/// <summary>
/// Asset that holds packed entries; LoadAsset and AddressInfo.AsPack read pkgObjectList by pack
/// index.
/// </summary>
[CreateAssetMenu]
public class PkgObjectData : ScriptableObject
{
    /// <summary>
    /// The position in this list is the packIndex that LoadAsset takes and the PackIndex of a
    /// packed-content AddressInfo.
    /// </summary>
    public List<PkgObject> pkgObjectList = new List<PkgObject>();
    public List<PkgObject> AdditionalAssets = new List<PkgObject>();
}

/// <summary>
/// One packed entry: Obj becomes the Asset of a packed-content AddressInfo, and Tag appears in its
/// ToString.
/// </summary>
[Serializable]
public class PkgObject
{
    public string tag_;
    public UnityEngine.Object obj_;
    public AnimationClip AnimationClip;
    public string Tag { get { return tag_; } }
    public UnityEngine.Object Obj { get { return obj_; } }
}

public class PkgResourceManager : SerializedMonoSingleton<PkgResourceManager>
{
    /// <summary>
    /// Bundle path to loaded Resource; each entry is added once, with one IncRef, and gets its
    /// DecRef and removal when its user count reaches zero.
    /// </summary>
    [SerializeField]
    private Dictionary<string, ResourceCache.Resource> cacheData_ = new Dictionary<string, ResourceCache.Resource>();

    // How many open spc files use each bundle in cacheData_.
    private Dictionary<string, int> cacheDataUsers_ = new Dictionary<string, int>();

    /// <summary>
    /// Keys are the spc name for fbx bundles, "spcName/assetName" for other bundles, and
    /// "assetName/assetName" for spcpack files; GetTexture and GetModel rebuild these keys.
    /// </summary>
    [SerializeField]
    private Dictionary<string, UnityEngine.Object> cacheObjects_ = new Dictionary<string, UnityEngine.Object>();

    /// <summary>
    /// Bundle path to the cacheObjects_ keys that bundle added, so that closing it removes those
    /// keys and no others.
    /// </summary>
    private Dictionary<string, List<string>> cacheObjectNames_ = new Dictionary<string, List<string>>();

    /// <summary>
    /// Spc path without extension to its bundle paths, read from lines such as
    /// "map/m001=ab/tex,ab/mdl".
    /// </summary>
    private Dictionary<string, string[]> spcDependency_ = new Dictionary<string, string[]>();
    /// <summary>
    /// Spc name to a list of spc paths, each of which is then resolved through spcDependency_; a
    /// listed name is never looked up directly.
    /// </summary>
    private Dictionary<string, string[]> nestSpcDependency_ = new Dictionary<string, string[]>();
    /// <summary>
    /// Full file paths that are answered at once, with no bundle loaded.
    /// </summary>
    private List<string> spcIgnore_ = new List<string>();
    /// <summary>
    /// Bundle paths from which only one GameObject, named after the spc, is cached instead of all
    /// assets.
    /// </summary>
    private List<string> fbxList_ = new List<string>();

    private Dictionary<int, RcObject<Texture2D>> textureList_ = new Dictionary<int, RcObject<Texture2D>>();

    private Texture2D dummySpriteTexture_;
    private Texture2D dummyTextTexture_;
    private Texture2D dummyBlackSpriteTexture_;
    private TMPro.TMP_FontAsset[] proFonts_;

    public Texture2D DummySpriteTexture {
        get {
            return dummySpriteTexture_;
        }
    }

    public Texture2D DummyBlackSpriteTexture {
        get {
            return dummyBlackSpriteTexture_;
        }
    }

    public Texture2D DummyTextTexture {
        get {
            return dummyTextTexture_;
        }
    }

    /// <summary>
    /// Builds three 32×32 point-filtered textures in solid white, clear and black; GetTexture hands
    /// out the white one for "Polygon" and the clear one for "Mask".
    /// </summary>
    void Start()
    {
        var tempArray1 = new UnityEngine.Color[32 * 32];
        var tempBlackArray1 = new UnityEngine.Color[32 * 32];

        //ポリゴン用
        for (int i = 0; i < (32 * 32); ++i) {
            tempArray1.SetValue (UnityEngine.Color.white, i);
        }

        dummySpriteTexture_ = new Texture2D (32, 32, TextureFormat.RGBA32, false);
        dummySpriteTexture_.filterMode = FilterMode.Point;
        dummySpriteTexture_.SetPixels (tempArray1);
        dummySpriteTexture_.Apply ();

        //テキスト用
        for (int i = 0; i < (32 * 32); ++i) {
            // The same array is reused: SetPixels has already copied the white pixels into the
            // first texture, so overwriting them here does not change it.
            tempArray1.SetValue (UnityEngine.Color.clear, i);
            tempBlackArray1.SetValue (UnityEngine.Color.black, i);
        }
        
        dummyTextTexture_ = new Texture2D (32, 32, TextureFormat.RGBA32, false);
        dummyTextTexture_.filterMode = FilterMode.Point;
        dummyTextTexture_.SetPixels (tempArray1);
        dummyTextTexture_.Apply ();

        dummyBlackSpriteTexture_ = new Texture2D (32, 32, TextureFormat.RGBA32, false);
        dummyBlackSpriteTexture_.filterMode = FilterMode.Point;
        dummyBlackSpriteTexture_.SetPixels (tempBlackArray1);
        dummyBlackSpriteTexture_.Apply ();
    }

    /// <summary>
    /// Appends one trimmed bundle path per line; calling this twice leaves duplicates, which
    /// Contains does not mind.
    /// </summary>
    public void SetFbxList()
    {
        var source = RogueFileSystem.Instance.ReadAllText("map/fbx_list.txt");

        var data = source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in data)
        {
            // Split already removes empty entries, but a line of only spaces passes this check and
            // is stored as an empty string after Trim.
            if (line == string.Empty) continue;
            fbxList_.Add(line.Trim());
        }

        if (LogEnabled) Debug.Log($"FbxList: {fbxList_.Count}");
    }

    public void SetSpcIgnore()
    {
        var source = RogueFileSystem.Instance.ReadAllText("static/spc_ignore.txt");

        var data = source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in data)
        {
            if (line == string.Empty) continue;
            spcIgnore_.Add(line.Trim());
        }

        if (LogEnabled) Debug.Log($"SpcIgnore: {spcIgnore_.Count}");
    }

    /// <summary>
    /// Each line is split at '=': the key is kept untrimmed, and the value is trimmed and split on
    /// commas. A repeated key throws, and a line with no '=' throws on tmp[1]. The nested file uses
    /// the same format.
    /// </summary>
    public void SetSpcDependencies()
    {
        var source = RogueFileSystem.Instance.ReadAllText("map/spc_dependency.txt");

        var data = source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in data)
        {
            if (line == string.Empty) continue;
            var tmp = line.Split('=');
            if (spcDependency_.ContainsKey(tmp[0]))
            {
                throw new Exception("Spc Dependency Contains Key:`" + tmp[0] + "`");
            }
            spcDependency_[tmp[0]] = tmp[1].Trim().Split(',');
        }

        source = RogueFileSystem.Instance.ReadAllText("map/nest_spc_dependency.txt");
        data = source.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        foreach (var line in data)
        {
            if (line == string.Empty) continue;
            var tmp = line.Split('=');
            if (nestSpcDependency_.ContainsKey(tmp[0]))
            {
                throw new Exception("Spc Dependency Contains Key:`" + tmp[0] + "`");
            }
            nestSpcDependency_[tmp[0]] = tmp[1].Trim().Split(',');
        }

        if (LogEnabled) Debug.Log($"SpcDepend: {spcDependency_.Count}");
        if (LogEnabled) Debug.Log($"NestSpcDepend: {nestSpcDependency_.Count}");
    }

    /// <summary>
    /// An empty srdPath with "Polygon" or "Mask" returns a dummy texture. Otherwise the key joins
    /// both file names without extension, in lower case: "data/ui/Title.srd" and "logo.tga" give
    /// "title/logo". The method returns null if the key is missing or the object is not a
    /// Texture2D.
    /// </summary>
    public Texture2D GetTexture(string srdPath,string filePath)
    {
        if(srdPath == "")
        {
            if (filePath == "Polygon") {return dummySpriteTexture_;}
            if (filePath == "Mask") {return dummyTextTexture_;}
        }

        var key = ZString.Format("{0}/{1}", Path.GetFileNameWithoutExtension(srdPath).ToLower(),Path.GetFileNameWithoutExtension(filePath)).ToLower();
        if (LogEnabledForTexture) Debug.Log($"PkgResourceManager.GetTexture: `{key}` `{cacheObjects_.ContainsKey(key)}`");
        if (cacheObjects_.ContainsKey(key))
        {
            return cacheObjects_[key] as Texture2D;
        }

        return null;
    }

    public GameObject GetModel(string modelfilename)
    {
        // Only the file name counts, so "Models/M001.fbx" gives "m001", matching the spc-name keys
        // that fbx bundles store.
        var key = Path.GetFileNameWithoutExtension(modelfilename).ToLower();
        if (LogEnabledForModel) Debug.Log($"GetModel : filename:`{modelfilename}` key:`{key}` chache:{cacheObjects_.ContainsKey(key)}" );
        if (cacheObjects_.ContainsKey(key))
        {
            var asset = cacheObjects_[key];
            return cacheObjects_[key] as GameObject;
        }

        return null;
    }

    /// <summary>
    /// Replies through GameManager with an open entry for the path; OpenFile sends this once per
    /// open request, when the request can go ahead.
    /// </summary>
    void SendReceive(string filePath)
    {
        var info = new FileAccessList.Types.FileAccessInfo();
        info.FilePath = filePath;
        info.FileAccessMode = FileAccessList.Types.FileAccessMode.FileAccessOpen;
        SerializedMonoSingleton<GameManager>.Instance.WriteMessage(info);
    }

    public void ResvMessage(FileAccessList mes)
    {
        // Every entry that is not an open is treated as a close.
        for (int i = 0; i < mes.FileAccesses.Count; ++i)
        {
            if (mes.FileAccesses[i].FileAccessMode == FileAccessList.Types.FileAccessMode.FileAccessOpen)
            {
                if (LogEnabled) Debug.Log($"[FileAccessOpen] `{mes.FileAccesses[i].FilePath}`");
                OpenFile(mes.FileAccesses[i].FilePath);
            }
            else
            {
                CloseFile(mes.FileAccesses[i].FilePath);
            }
        }
    }

    string[] getNestSpcResolve(string filePath)
    {
        // Cuts at the first '.', so "map/a.b.spc" looks up "map/a"; callers only get here with
        // .spc paths, so a '.' is present.
        var spcName = filePath.Substring(0, filePath.IndexOf('.'));
        string[] ret;
        if (nestSpcDependency_.TryGetValue(spcName, out ret))
        {
            return ret;
        }

        return null;
    }

    string[] getAssetbundleRequireBySpc(string spcPath)
    {
        string[] ret;
        // Exact-key lookup; null means the spc has no bundle list.
        if (spcDependency_.TryGetValue(spcPath, out ret))
        {
            return ret;
        }

        return null;
    }

    /// <summary>
    /// spcファイルの場合は依存 abをロードしてから送信する 
    /// </summary>
    bool shouldImmediateReceive(string filePath)
    {
        // True for any extension other than exactly ".spc", for paths containing one of the listed
        // substrings, and for exact entries of spcIgnore_.
        return Path.GetExtension(filePath) != ".spc" || 
            Regex.IsMatch(filePath, @"trial_font|wrd_data|wrd_script") ||
            spcIgnore_.Contains(filePath);
    }

    void OpenFile(string filePath)
    {
        if (shouldImmediateReceive(filePath))
        {
            if (LogEnabled) Debug.Log($"[OpenFileSkip] filePath:`{filePath}`\n");
            SendReceive(filePath);
            return;
        }

        if (LogEnabled) Debug.Log($"[OpenFile] filePath:`{filePath}`\n");

        // The nested list takes precedence; the reply waits on Promise.All over every nested spc,
        // and Done runs it only if all of them resolve.
        var nestSpcResolve = getNestSpcResolve(filePath);
        if (nestSpcResolve != null)
        {
            var promises = new List<IPromise>();
            foreach(var spcName in nestSpcResolve)
            {
                promises.Add(doOpenSpc(spcName));
            }
            Promise.All(promises).Done(() => SendReceive(filePath));
            return;
        }

        // Direct case: "map/m001.spc" opens the bundles listed under "map/m001".
        var spcPath = filePath.Substring(0, filePath.IndexOf('.'));
        doOpenSpc(spcPath).Done(() => SendReceive(filePath));
    }

    IPromise doOpenSpc(string spcPath)
    {
        // Loads every listed bundle in parallel; an unlisted spc only logs and resolves, so its
        // open still gets a reply.
        var addressPkgs = getAssetbundleRequireBySpc(spcPath);
        if (addressPkgs != null)
        {
            var promises = new List<IPromise>();
            foreach (var ap in addressPkgs)
            {
                promises.Add(doOpenFile(ap, spcPath));
            }
            return Promise.All(promises);
        }

        if (LogEnabled) Debug.LogWarning($"[NotFoundAb] filePath: `{spcPath}`");
        return Promise.Resolved();
    }

    IPromise doOpenFile(string abPath, string filePath)
    {
        if (LogEnabled) Debug.Log($"[OpenAb] Path:`{abPath}`\n");
        // filePath here is an spc path without extension, so this gives its last segment, e.g.
        // "map/m001" gives "m001".
        var spcName = Path.GetFileNameWithoutExtension(filePath);

        // A bundle that is already cached only gains a user; it is not loaded again.
        if (cacheData_.ContainsKey(abPath))
        {
            Debug.LogWarning($"cacheData_ unrelese or duplication key. key:`{abPath}`");
            cacheDataUsers_[abPath]++;
            return Promise.Resolved();
        }

        // A bundle already held in cacheData_ is never loaded or ref-counted twice; a second open
        // of the same bundle resolves at once, counted as one more user, without touching the
        // caches.
        return ResourceCache.LoadBundle(abPath).Then(
            (ResourceCache.Resource res) => {
                // A second open that came while the bundle was loading counts as one more user.
                if (cacheData_.ContainsKey(abPath))
                {
                    cacheDataUsers_[abPath]++;
                    return Promise.Resolved();
                }

                // This reference belongs to the cache and is released by the DecRef in
                // doCloseFile.
                res.IncRef();

                cacheData_.Add(abPath, res);
                cacheDataUsers_[abPath] = 1;

                if (fbxList_.Contains(abPath))
                {
                    if (!cacheObjects_.ContainsKey(spcName))
                    {
                        var asset = res.LoadAsset<GameObject>(spcName);
                        if(asset == null){// 言語重複する場合
                            // Retries without a language suffix: "m001_us" gives "m001", while
                            // "m001_us2" stays unchanged because of the lookahead. If both lookups
                            // fail, null is cached and GetModel returns null.
                            asset = res.LoadAsset<GameObject>(Regex.Replace(spcName, "_(jp|zh|us)(?![a-xA-X0-9])", ""));
                        }

                        cacheObjects_.Add(spcName, asset);
                        if (LogEnabled) Debug.Log($"[ResourceCache.LoadBundle] load cache path:`{abPath}` spc:`{spcName}`");
                    }
                    cacheObjectNames_.Add(abPath, new List<string> { spcName });
                }
                else
                {
                    var Assets = res.LoadAllAssets();
                    // For spcpack files the spc name is dropped from keys: an asset "icon" is
                    // stored as "icon/icon".
                    var spcpackFlag = filePath.Contains("spcpack");

                    cacheObjectNames_.Add(abPath, new List<string> ());
                    foreach (var asset in Assets)
                    {
                        var objName = ZString.Format("{0}/{1}", spcName, asset.name);
                        if(spcpackFlag){
                            objName = ZString.Format("{0}/{1}", asset.name, asset.name);
                        }

                        // The first bundle to add a key owns it; a later duplicate is only logged
                        // and not recorded, so closing that bundle leaves the owner's entry in
                        // place.
                        if (!cacheObjects_.ContainsKey(objName))
                        {
                            if (LogEnabled) Debug.Log($"[ResourceCache.LoadBundle] load cache (newName) path:`{abPath}` spc:`{spcName}` name:`{objName}`");
                            cacheObjects_.Add(objName, asset);
                            cacheObjectNames_[abPath].Add(objName);
                        }
                        else
                        {
                            Debug.LogWarning($"cacheObjects_ unrelese or duplication key. name:`{objName}` spcName:`{spcName}` key:`{abPath}` objkey;`{asset.name}`");
                        }
                    }
                }

                return Promise.Resolved();
            });
    }

    void CloseFile(string filePath)
    {
        if (LogEnabled) Debug.Log($"[CloseFile] filePath:`{filePath}`\n");

        // Mirrors OpenFile's resolution, so the close decrements the same bundles the open loaded;
        // immediately answered files loaded nothing.
        if (shouldImmediateReceive(filePath))return;

        var nestSpcPaths = getNestSpcResolve(filePath);
        if (nestSpcPaths != null)
        {
            foreach(var spcPath in nestSpcPaths)
            {
                doCloseSpc(spcPath);
            }
            return;
        }

        var spcPath2 = filePath.Substring(0, filePath.IndexOf('.'));
        doCloseSpc(spcPath2);
    }

    void doCloseSpc(string spcPath)
    {
        // Unlisted spcs close nothing, matching doOpenSpc, which loaded nothing for them.
        var abPaths = getAssetbundleRequireBySpc(spcPath);
        if (abPaths != null)
        {
            foreach (var abPath in abPaths)
            {
                doCloseFile(abPath, spcPath);
            }
        }
    }

    void doCloseFile(string abPath, string filePath)
    {
        if (LogEnabled) Debug.Log($"[CloseAb] Path:`{abPath}`\n");

        // Returns early for a bundle that is not cached, including one whose load has not yet
        // completed.
        var spcName = Path.GetFileNameWithoutExtension(filePath);

        if (!cacheObjectNames_.ContainsKey(abPath)) return;
        // A bundle that another open spc still uses stays, with its cache names.
        if (--cacheDataUsers_[abPath] > 0) return;

        // Once the count reaches zero, the cached assets, the name list and the Resource reference
        // go together. The zero count stays in cacheDataUsers_ and is reset to 1 by the next load.
        foreach (var obj in cacheObjectNames_[abPath])
        {
            if (LogEnabled) Debug.Log($"[RemoveCache] {obj}\n");
            cacheObjects_.Remove(obj);
        }
        cacheObjectNames_.Remove(abPath);

        if (cacheData_.ContainsKey(abPath))
        {
            cacheData_[abPath].DecRef();
            cacheData_.Remove(abPath);
        }
    }

    /// <summary>
    /// Static switches that gate the logging in this class.
    /// </summary>
    public static bool LogEnabled = false;
    public static bool LogEnabledForTexture = false;
    public static bool LogEnabledForModel = false;
    public static bool UnReleaseContinue = false;

    /// <summary>
    /// Calls are dropped entirely in builds without DEBUG, and otherwise still depend on
    /// LogEnabled.
    /// </summary>
    [System.Diagnostics.Conditional("DEBUG")]
    static void log(string message)
    {
        if (LogEnabled) Debug.Log(message);
    }
    [System.Diagnostics.Conditional("DEBUG")]
    static void logFormat(string message, params object[] param)
    {
        if (LogEnabled) Debug.LogFormat(message, param);
    }

    /// <summary>
    /// Swaps any /jp/, /us/ or /ch/ segment for the current text language's directory. It then
    /// removes "archive:" and those extensions wherever they appear, and lowers the result. If
    /// LangToDir gives "us", "archive:ui/jp/Title.png" becomes "ui/us/title".
    /// </summary>
    public static string GetFileName(string path) {
        var langDir = "/" + AppUtil.LangToDir(GameSetting.TextLang) + "/";
        var replaced = langDirPattern.Replace(path, langDir);
        if (replaced != path) {
            Debug.LogWarning($"Resource path changed {path} => {replaced}");
            path = replaced;
        }
        return path
            .Replace("archive:", "")
            .Replace(".pak", "")
            .Replace(".tga", "")
            .Replace(".png", "")
            .Replace(".gmo", "")
            .ToLowerInvariant();
    }

    static Regex langDirPattern = new Regex(@"/(jp|us|ch)/");

    public void LoadAsync(AddressInfo addressInfo) {
        // Icon paths switch to an "@2x" bundle when one exists under the platform directory.
        var fileName = GetFileName(addressInfo.FilePath);

        //前編にしか存在しないパスのみ違うパスを参照する
        if (fileName.Contains("kotodama_icn_") || fileName.Contains("cutin_icn_") || 
            fileName.Contains("kotodama_ico_") || fileName.Contains("cutin_ico_")) {
            var fileName2 = fileName + "@2x";

            if (LogEnabled) Debug.LogFormat(fileName2);
            if (RogueFileSystem.Instance.Exists(ResourceCache.PlatformDir() + "/" + fileName2 + ".ab")) {
                if (LogEnabled) Debug.LogFormat("[LoadTargetFiles] {0} -> {1}", fileName, fileName2);
                fileName = fileName2;
            }
        }

        //不要ファイルかどうかの判定
        if(fileName.Contains("script") || fileName.Contains("font")) {
            addressInfo.StartDummy();
            return;
        }

        // StartLoad increments the reference count and moves the record to Loading; FinishLoad
        // runs once the bundle has loaded.
        var res = ResourceCache.GetBundle(fileName);
        addressInfo.StartLoad(res);
        res.OnLoaded.Done(ab => {
            addressInfo.FinishLoad();
        });
    }

    static void addressLog(string str) {
        if (AddressLogEnabled) Debug.Log("AddressLog: " + str);
    }
    public static bool AddressLogEnabled = false;


    /// <summary>
    /// Every AddressInfo of both kinds, keyed by address.
    /// </summary>
    public Dictionary<long, AddressInfo> addressTable_ = new Dictionary<long, AddressInfo>();

    // FileAccessで渡されたアドレスに対応するAddressInfoを返します。
    public AddressInfo FindByAddress(long addr, bool throwIfNotFound = false) {
        AddressInfo ai;
        if (addressTable_.TryGetValue(addr, out ai)) {
            return ai;
        }
        // The exception message shows the address in hex.
        if (throwIfNotFound) {
            throw new Exception("AddressInfo not found, addr=" + addr.ToString("x"));
        }
        return null;
    }

    /// <summary>
    /// File-kind records only, keyed by file number.
    /// </summary>
    public Dictionary<int, AddressInfo> fileNoTable_ = new Dictionary<int, AddressInfo>();

    public AddressInfo FindByFileNo(int fileNo) {
        AddressInfo ai;
        if (fileNoTable_.TryGetValue(fileNo, out ai)) {
            return ai;
        }
        return null;
    }

    /// <summary>
    /// Replaces any record at the same address without DecRef. An error is logged unless both the
    /// old and new records are packed with the same parent and index. A file record at another
    /// address with the same FileNo is removed with DecRef.
    /// </summary>
    void addAddressInfo(AddressInfo ai) {
        if (ai.Kind == AddressKind.File) {
            addressLog(string.Format("Add address file addr={0}, FNo={1}, path={2}", ai.Address.ToString("x"), ai.FileNo, ai.FilePath));
        } else {
            addressLog(string.Format("Add address pack addr={0}, parent={1}, idx={2}", ai.Address.ToString("x"), ai.ParentPack.Address.ToString("x"), ai.PackIndex));
        }

        {
            if (addressTable_.ContainsKey(ai.Address)) {
                var oldAi = addressTable_[ai.Address];
                if (oldAi.Kind == AddressKind.File) {
                    Debug.LogError("Address already registerd, old=" + oldAi);
                } else if (ai.Kind == AddressKind.File || oldAi.ParentPack.Address != ai.ParentPack.Address || oldAi.PackIndex != ai.PackIndex) {
                    Debug.LogError(string.Format("Address already registerd, new={0} old={1}", ai, oldAi));
                }
                removeAddressInfo(addressTable_[ai.Address], decref: false);
            }
        }

        if (ai.Kind == AddressKind.File && fileNoTable_.ContainsKey(ai.FileNo)) {
            Debug.LogWarning("Address already registerd, old=" + fileNoTable_[ai.FileNo]);
            removeAddressInfo(fileNoTable_[ai.FileNo], decref: true);
        }

        addressTable_[ai.Address] = ai;
        if (ai.Kind == AddressKind.File) {
            fileNoTable_[ai.FileNo] = ai;
        }
    }
    /// <summary>
    /// DecRef must come before Dispose, because Dispose clears Resource. A record missing from
    /// either table is logged as an error.
    /// </summary>
    void removeAddressInfo(AddressInfo ai, bool decref = true) {
        if (ai.Kind == AddressKind.File) {
            addressLog(string.Format("FileLoad: remove address file addr={0}, FNo={1}, path={2}", ai.Address.ToString("x"), ai.FileNo, ai.FilePath));
        } else {
            addressLog(string.Format("FileLoad: remove address pack addr={0}, parent={1}, idx={2}", ai.Address.ToString("x"), ai.ParentPack.Address.ToString("x"), ai.PackIndex));
        }

        if (decref && ai.Resource != null) {
            ai.Resource.DecRef();
        }
        ai.Dispose();
        if (!addressTable_.Remove(ai.Address)) {
            Debug.LogError("Address already removed, addr=" + ai);
        }
        if (ai.Kind == AddressKind.File && !fileNoTable_.Remove(ai.FileNo)) {
            Debug.LogError("FileNo already removed, addr=" + ai);
        }
    }

    // AddressInfoの情報を返す、マップファイルのファイル番号でswitch文を書くのに使う補助プログラム
    public string[] GetAddressInfoList() {
        // Produces lines such as "12 map/m001.spc", one per file-kind record.
        return fileNoTable_.Values.Select(ai => string.Format("{0} {1}", ai.FileNo, ai.FilePath)).ToArray();
    }

    // packed-asset対応のためのアセット情報
    public enum AddressKind {
        File,
        PackedContent,
    }

    public enum AddressStatus {
        Initialized,
        Loading,
        Ready,
        Released,
    }

    //  - PkgObjectDataのpkgObjectList以下にあるアセットはオフセット指定で読む
    //  - PkgObjectData以外はai.Assetをそのまま返す
    public RcObject<T> LoadAsset<T>(long address, int packIndex = -1) where T : UnityEngine.Object {
        // Throws for an unknown address instead of returning null.
        return LoadAsset<T>(FindByAddress(address, throwIfNotFound: true), packIndex);
    }
    /// <summary>
    /// With packIndex -1 the record's Asset is returned whole. Otherwise AsPack requires Ready and
    /// a PkgObjectData asset, and the list index must be in range. A missing or wrong-typed asset
    /// only logs an error, and the RcObject still carries the record's Resource.
    /// </summary>
    public RcObject<T> LoadAsset<T>(AddressInfo ai, int packIndex = -1) where T : UnityEngine.Object {
        T asset = null;
        if (packIndex == -1) {
            asset = ai.Asset as T;
        } else {
            asset = ai.AsPack().pkgObjectList[packIndex].Obj as T;
        }
        if (asset == null) {
            Debug.LogError(string.Format("LoadAsset idx {0} in {1} not found", packIndex, ai));
        }
        return new RcObject<T>(ai.Resource, asset);
    }

    /// <summary>
    /// A file record starts Initialized and moves to Loading and then Ready. A packed record starts
    /// Ready, sharing its parent's Resource. Dispose marks either kind Released.
    /// </summary>
    public class AddressInfo : IDisposable {
        public long Address { get; private set; }
        public AddressKind Kind { get; private set; }

        public ResourceCache.Resource Resource { get; private set; }
        public UnityEngine.Object Asset { get; private set; }

        public string FilePath { get; private set; }
        /// <summary>
        /// A packed record keeps this default of 1.
        /// </summary>
        public int FileNo { get; private set; } = 1;

        public AddressInfo ParentPack { get; private set; }
        public int PackIndex { get; private set; } = -1;

        public AddressStatus Status { get; private set; }

        public string CallerFuncName { get; private set; }

        public AddressInfo(long address, string filePath, int fileNo, string callerFuncName) {
            Kind = AddressKind.File;
            Address = address;
            FilePath = filePath;
            FileNo = fileNo;
            CallerFuncName = callerFuncName;
        }

        /// <summary>
        /// Takes the parent's Resource without an IncRef of its own; a null pkgObject leaves Asset
        /// null.
        /// </summary>
        public AddressInfo(long address, AddressInfo parentPack, int packIndex, PkgObject pkgObject) {
            Kind = AddressKind.PackedContent;
            Status = AddressStatus.Ready;

            Address = address;
            ParentPack = parentPack;
            PackIndex = packIndex;

            Resource = parentPack.Resource;

            this.PkgObject = pkgObject;
            if (pkgObject != null) {
                this.Asset = pkgObject.Obj;
            }
        }

        void validateStatus(AddressStatus expected) {
            if (Status != expected) {
                throw new Exception(string.Format("Invalid address status, expected {0} but {1} for {2}", expected, Status, this));
            }
        }

        /// <summary>
        /// Moves to Ready from any status without a resource, so AsPack on this record throws.
        /// </summary>
        public void StartDummy() {
            this.Status = AddressStatus.Ready;
        }
        public void StartLoad(ResourceCache.Resource resource) {
            validateStatus(AddressStatus.Initialized);
            // Only file records can load; packed records come Ready from their parent.
            if (Kind != AddressKind.File) {
                throw new Exception("Invalid address info type");
            }
            Resource = resource;
            resource.IncRef();
            Status = AddressStatus.Loading;
        }
        public void FinishLoad() {
            validateStatus(AddressStatus.Loading);
            // Takes only the bundle's first asset; an empty bundle throws here.
            Asset = Resource.LoadAllAssets()[0];
            Status = AddressStatus.Ready;
        }

        public override string ToString() {
            if (Kind == AddressKind.File) {
                return string.Format("File(addr={0}, file={1}, fno={2})", Address.ToString("x"), FilePath, FileNo);
            } else {
                return string.Format("Pack(addr={0}, idx={1}, name={2}) in {3}", Address.ToString("x"), PackIndex, PkgObject?.Tag, ParentPack);
            }
        }

        public PkgObjectData AsPack() {
            validateStatus(AddressStatus.Ready);
            var asset = this.Asset as PkgObjectData;
            if (asset == null) {
                throw new Exception(string.Format("Not a pack file, target={0}", this));
            }
            return asset;
        }

        public PkgObject PkgObject { get; private set; }

        /// <summary>
        /// Releases no reference itself; removeAddressInfo does the DecRef before calling this.
        /// </summary>
        public void Dispose() {
            Status = AddressStatus.Released;
            if (Resource != null) {
                Resource = null;
            }
        }
    }
}
