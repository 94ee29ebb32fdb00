/*
 * Manages one downloadable content pack on local storage. The constructor derives a folder under
 * persistent data from the pack type and title, places two marker files beside it, and fixes the
 * list of pack files. CreateDownloader and IsDownloaded first compare the stored version mark with
 * InitialPackVersion and wipe an outdated pack. The downloader fetches only listed files, and its
 * finish callback writes the marker that IsDownloaded checks. DeletePack removes the folder and
 * both markers.
 */
using UnityEngine;
using System.IO;
using System.Linq;
using System;

public class PackDownloadHelper
{
    private Cfs.CfsDownloader downloader_;
    private PackageType type_;
    private string platform_;
    private string title_;
    private string downloadDir_;
    private string versionMarkPath_;
    private string finishMarkPath_;
    private string[] files_;

    public string[] Files { get { return files_; } }

    public PackDownloadHelper(PackageType type)
    {
        type_ = type;
        platform_ = ResourceCache.PlatformDir().ToLowerInvariant();
        title_ = AppUtil.TitleToDir();
        // For example, type UltimateGallery with title directory t gives the folder
        // ultimategallery-t, with ultimategallery-t.version and ultimategallery-t.finish beside
        // it.
        downloadDir_ = Path.Combine(Application.persistentDataPath, type_.ToString().ToLowerInvariant() + "-" + title_);
        versionMarkPath_ = downloadDir_ + ".version";
        finishMarkPath_ = downloadDir_ + ".finish";
        files_ = GetFileList(type_, platform_, title_);
    }

    /// <summary>
    /// Maps a language to its additional pack; any other language throws ArgumentException.
    /// </summary>
    public static PackageType AdditionalPackageTypeFromLang(Master.LangType lang)
    {
        switch (lang)
        {
            case Master.LangType.Ja:
                return PackageType.AdditionalJp;
            case Master.LangType.Us:
                return PackageType.AdditionalUs;
            case Master.LangType.ZhTw:
                return PackageType.AdditionalZh;
            default:
                throw new System.ArgumentException();
        }
    }

    public enum PackageType
    {
        Initialpack,
        UltimateGallery,
        ChracterGallery,
        AdditionalJp,
        AdditionalUs,
        AdditionalZh
    }

    private static string[] GetFileList(PackageType type, string platform, string title)
    {
        // With platform p and title t the stem is p-t-, so AdditionalUs lists p-t-additional_us.tp
        // and p-t-additional_all.tp. Names starting with common- carry no platform.
        string commonStem = platform + "-" + title + "-";

        switch (type)
        {
            case PackageType.Initialpack:
                return new string[] {
                    "common-" + title + "-all.tp",
                    "common-" + title + "-drv3_data.tp",
                    commonStem + "all.tp",
                    commonStem + "jp.tp",
                    commonStem + "zh.tp",
                    commonStem + "us.tp"
                };
            case PackageType.ChracterGallery:
                return new string[] {
                    "common-" + title + "-character_g.tp"
                };
            case PackageType.UltimateGallery:
                return new string[] {
                    "common-" + title + "-ultimate_g.tp"
                };
            case PackageType.AdditionalJp:
                return new string[] {
                    commonStem + "additional_jp.tp", commonStem + "additional_all.tp"
                };
            case PackageType.AdditionalUs:
                return new string[] {
                    commonStem + "additional_us.tp", commonStem + "additional_all.tp"
                };
            case PackageType.AdditionalZh:
                return new string[] {
                    commonStem + "additional_zh.tp", commonStem + "additional_all.tp"
                };
            default:
                throw new Exception();
        }
    }

    public Cfs.CfsDownloader CreateDownloader()
    {
        validateVersionMark();
        return new Cfs.CfsDownloader(
            new Cfs.CfsDownloader.DownloadParam
            {
                LocalRoot = downloadDir_,
                Tag = GameSetting.CfsTag + "-initialpack",
                BaseUrl = GameSetting.CfsUrl,
                FilenameFilter = (f) => files_.Contains(f),
                FinishCallback = finish,
                Downloader = MonoSingleton<Cfs.Downloader>.Instance,
                CacheTagFile = true
            }
        );
    }

    private void finish()
    {
        // An empty file is enough, because only its existence is checked.
        File.WriteAllText(finishMarkPath_, "");
    }

    public bool IsDownloaded
    {
        get
        {
            // Runs the version check first, so a pack left from an older version reads as not
            // downloaded.
            validateVersionMark();
            return File.Exists(finishMarkPath_);
        }
    }

    public void DeletePack()
    {
        if (Directory.Exists(downloadDir_))
        {
            Directory.Delete(downloadDir_, true);
        }
        if (File.Exists(finishMarkPath_))
        {
            File.Delete(finishMarkPath_);
        }
        if (File.Exists(versionMarkPath_))
        {
            File.Delete(versionMarkPath_);
        }
    }

    private void validateVersionMark()
    {
        {
            // A missing or unparsable mark counts as version 0, which is treated as outdated
            // unless InitialPackVersion is 0 or less.
            var savedVersion = 0;
            int version;
            if (File.Exists(versionMarkPath_) && int.TryParse(File.ReadAllText(versionMarkPath_), out version))
            {
                savedVersion = version;
            }
            if (savedVersion >= InitializeDownloadPanel.InitialPackVersion)
            {
                return;
            }

            // The old folder and finish marker are removed so that the next download starts empty.
            if (Directory.Exists(downloadDir_))
            {
                Directory.Delete(downloadDir_, true);
            }
            if (File.Exists(finishMarkPath_))
            {
                File.Delete(finishMarkPath_);
            }
        }
        // Reached only when the mark was outdated; writing the current version makes later checks
        // return early.
        File.WriteAllText(versionMarkPath_, InitializeDownloadPanel.InitialPackVersion.ToString());
    }

}
