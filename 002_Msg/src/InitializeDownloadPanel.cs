/*
 * Sets up the game's file system at startup by loading content packs and a CFS content set, then
 * passing the combined file systems to RogueFileSystem.Init. DownloadInitialPack must run before
 * DownloadCfs. It fills the static packFs_ union, which cfsDownloadFilter reads and which
 * InitializeFileSystem reuses in embedded mode. DownloadCfs then fetches only the CFS files that
 * the packs lack or hold with a different hash, and calls InitializeFileSystem. That method builds
 * the final list from the CFS (or the embedded packs) plus the pack types already downloaded. The
 * slow steps are coroutines that yield while the downloaders run.
 */
using Cfs;
using Game;
using RSG;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class InitializeDownloadPanel : MonoBehaviour
{
    public static int InitialPackVersion = 49;
    public static bool UseEmbededFile = false;
    public static bool UseEmbededFileAsStreamingAsset = false;

    public InitializeScene InitializeScene;

    /// <summary>
    /// Static, so the static InitializeFileSystem can read it. DownloadCfs sets it only when
    /// UseEmbededFile is false.
    /// </summary>
    private static Cfs.Cfs cfs_;
    private PackFileSystem[] packs_;
    private string initialPackDir_;
    private Cfs.Cfs initialPackCfs_;
    /// <summary>
    /// Built by downloadInitialPackCfs. It must exist before the CFS filter runs, because
    /// cfsDownloadFilter dereferences it for every file.
    /// </summary>
    private static UnionFileSystem packFs_;
    private int prevProgress_;
    /// <summary>
    /// Read by cfsDownloadFilter, so DownloadCfs sets it before the CFS downloader starts.
    /// </summary>
    private bool additionalPackDownloaded_;

    public static IEnumerator InitializeFileSystem()
    {
        List<IFileSystem> fsList = new List<IFileSystem>();

        // In embedded mode the packs already loaded into packFs_ form the base. Otherwise the
        // downloaded CFS is the base, so cfs_ must already be set.
        if (UseEmbededFile)
        {
            foreach (var fs in packFs_.FileSystems)
            {
                fsList.Add(fs);
            }
        }
        else
        {
            fsList.Add(new CfsFileSystem(cfs_));
        }

        // The runtime array from Enum.GetValues is a PackageType[], so the cast succeeds. Pack
        // types are visited in ascending order of their underlying values.
        var packTypes = (Enum.GetValues(typeof(PackDownloadHelper.PackageType))) as PackDownloadHelper.PackageType[];
        foreach (var packType in packTypes)
        {
            // In embedded mode the initial pack already sits in packFs_, so it is skipped here.
            if (UseEmbededFile && packType == PackDownloadHelper.PackageType.Initialpack)
            {
                continue;
            }

            var helper = new PackDownloadHelper(packType);
            if (helper.IsDownloaded)
            {
                Debug.Log(Game.Marker.D("ダウンロード済み {0} を読み込みます").Format(packType.ToString()).Text);
                var downloader = helper.CreateDownloader();
                // Running the downloader for an already-downloaded pack makes downloader.Cfs
                // available, which turns pack file names into local paths.
                yield return downloader.Run();
                foreach (var f in helper.Files)
                {
                    var path = downloader.Cfs.LocalPathFromFile(f);
                    var fs = new PackFileSystem(path);
                    if (!fsList.Exists(x => x == fs))
                    {
                        Debug.Log("Add " + path + " to filesystem");
                        fsList.Add(fs);
                    }
                }
            }
        }

        RogueFileSystem.Init(fsList.ToArray());
    }

    public IEnumerator DownloadCfs()
    {
        if (UseEmbededFile)
        {
            Debug.LogWarning("Use obb files, not download");
        }
        else
        {
            var dirName = AppUtil.TitleToDir();
            var addPack = new PackDownloadHelper(PackDownloadHelper.AdditionalPackageTypeFromLang(GameSetting.TextLang));
            // When the additional pack for the current text language is present, the filter below
            // keeps that language's media out of the CFS download and still lets the other
            // languages' media through.
            additionalPackDownloaded_ = addPack.IsDownloaded;
            var downloadParam = new CfsDownloader.DownloadParam
            {
                LocalRoot = Path.Combine(Application.persistentDataPath, "cfs"),
                Tag = GameSetting.CfsTag + "-" + dirName + "-" + ResourceCache.PlatformDir().ToLowerInvariant(),
                BaseUrl = GameSetting.CfsUrl,
                DownloadFilter = cfsDownloadFilter,
                Downloader = Downloader.Instance,
                CacheOfflineTagFile = true,
            };

            var downloader = new CfsDownloader(downloadParam);
            yield return downloader.Run(cfsProgress);
            cfs_ = downloader.Cfs;
        }

        yield return InitializeFileSystem();
    }

    private bool cfsDownloadFilter(Cfs.FileInfo f)
    {
        // Null when no loaded pack contains the file.
        var info = packFs_.GetFileInfo(f.Filename);
        bool ret = false;
        bool filterMovie = false;
        bool filterSound = false;
        bool filterModel = false;
        bool filterComic = false;
        // With the additional pack present, only the other two languages' movie, sound and model
        // folders are excluded. Without it, every such folder is excluded whatever its language.
        if (additionalPackDownloaded_)
        {
            string[] others = null;
            switch (GameSetting.TextLang)
            {
                case Master.LangType.Ja:
                    others = new string[] { "us", "zh" };
                    break;
                case Master.LangType.Us:
                    others = new string[] { "jp", "zh" };
                    break;
                case Master.LangType.ZhTw:
                    others = new string[] { "jp", "us" };
                    break;
            }

            foreach (var other in others)
            {
                filterMovie |= f.Filename.Contains(other + "/movie/");
                filterSound |= f.Filename.Contains(other + "/sound/");
                filterModel |= f.Filename.Contains(other + "/model/");
            }
        }
        else
        {
            filterMovie = f.Filename.Contains("/movie/");
            filterSound = f.Filename.Contains("/sound/");
            filterModel = f.Filename.Contains("/model/");
        }
        filterComic = f.Filename.Contains("static/all/");

        ret = filterModel || filterMovie || filterSound || filterComic;
        // The file is downloaded only if no pack holds it, or the pack's hash differs from the
        // file's original hash, and no exclusion matched. Example: a file under "static/all/" is
        // never fetched, even when no pack holds it.
        return (info == null || info.Hash != f.OrigHash) && !ret;
    }

    private void cfsProgress(int current, int total, float progress, int size, int totalsize)
    {
    }

    public IEnumerator DownloadInitialPack()
    {
        if (UseEmbededFile)
        {
            yield return downloadInitialPackEmbeded();
        }
        else
        {
            yield return downloadInitialPackCfs();
        }
    }

    private IEnumerator downloadInitialPackCfs()
    {
        var fsList = new List<PackFileSystem>();

        var packTypes = (Enum.GetValues(typeof(PackDownloadHelper.PackageType))) as PackDownloadHelper.PackageType[];
        foreach (var packType in packTypes)
        {
            if (packType == PackDownloadHelper.PackageType.Initialpack)
            {
                // initialPackの場合は特殊処理
                var dirName = AppUtil.TitleToDir();
                // Stored per title directory, so titles with different directories get separate
                // initial-pack folders.
                initialPackDir_ = Path.Combine(Application.persistentDataPath, "initialpack" + "-" + dirName);

                Debug.Log("download initialpack");
                var helper = new PackDownloadHelper(PackDownloadHelper.PackageType.Initialpack);
                var downloader = helper.CreateDownloader();

                if (!helper.IsDownloaded)
                {
                    // プログレスバーはダイアログとなるので、このタイトル画面ではいったん非表示
                    this.InitializeScene.ProgressPanel.SetActive(false);
                    var option = new DownloadDialog.Option()
                    {
                        Message = Marker.T("初期データをダウンロードしています。"),
                        PackageType = PackDownloadHelper.PackageType.Initialpack,
                        NewDownload = true,
                        ForceDownload = true,
                        Downloader = downloader
                    };
                    // AsCoroutine lets this coroutine wait for the dialog's promise. Only after
                    // that is downloader.Cfs read.
                    yield return DownloadDialog.OpenIfNotDownloaded(option).AsCoroutine();
                    initialPackCfs_ = downloader.Cfs;
                    foreach (var f in helper.Files)
                    {
                        fsList.Add(new PackFileSystem(initialPackCfs_.LocalPathFromFile(f)));
                    }

                    // 終わったらプログレスバーを再表示
                    this.InitializeScene.ProgressPanel.SetActive(true);
                }
                else
                {
                    // Already downloaded, so the downloader runs without a dialog and reports
                    // through initialpackProgress.
                    yield return downloader.Run(initialpackProgress);
                    initialPackCfs_ = downloader.Cfs;
                    foreach (var f in helper.Files)
                    {
                        fsList.Add(new PackFileSystem(initialPackCfs_.LocalPathFromFile(f)));
                    }
                }
            }
            else
            {
                var helper = new PackDownloadHelper(packType);
                // Non-initial packs are added only when already downloaded; this step never
                // fetches them.
                if (helper.IsDownloaded)
                {
                    Debug.Log(Marker.D("ダウンロード済み {0} を読み込みます").Format(packType.ToString()).Text);
                    var downloader = helper.CreateDownloader();
                    yield return downloader.Run();
                    foreach (var f in helper.Files)
                    {
                        var path = downloader.Cfs.LocalPathFromFile(f);
                        Debug.Log("Add " + path + " to filesystem");
                        fsList.Add(new PackFileSystem(path));
                    }
                }
            }
        }

        packs_ = fsList.ToArray();

        IFileSystem[] fsArray = packs_;
        // The union replaces any earlier packFs_, and the CFS filter and InitializeFileSystem then
        // use it.
        packFs_ = new UnionFileSystem(fsArray);
    }

    private void initialpackProgress(int current, int total, float progress, int size, int totalsize)
    {
        // Truncates the fraction to a whole percent. For example, 0.505 becomes 50.
        int totalProgress = (int)(progress * 100.0);
        if (totalProgress != prevProgress_)
        {
            prevProgress_ = totalProgress;
        }
    }

    private IEnumerator downloadInitialPackEmbeded()
    {
        // The method has no yield, so the exception is thrown as soon as DownloadInitialPack makes
        // this call in embedded mode.
        throw new Exception("OBB is enable for only windows or android!");
    }
}
