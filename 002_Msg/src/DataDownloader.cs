using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Networking;
using System.IO;

/// <summary>
/// All members are static, and the coroutines it returns do nothing until a caller runs them, for
/// example through StartCoroutine.
/// </summary>
public class DataDownloader : MonoBehaviour
{
    /// <summary>
    /// Gates only the OfflineMainData and OfflineSheet path logs; the other Debug calls here do not
    /// check it.
    /// </summary>
    public static bool LogEnabled = true;
    /// <summary>
    /// {0} takes a spreadsheet key, and the export returns that sheet as CSV; TableDownloader
    /// appends &amp;gid= to this URL to pick one tab of the same spreadsheet.
    /// </summary>
    public static string url = "https://docs.google.com/spreadsheets/d/{0}/export?format=csv";
    /// <summary>
    /// Downloader overwrites this on every call from the offline toggle, so setting it directly
    /// only lasts until the next load.
    /// </summary>
    public static bool UseOnlineUrl = true;
    /// <summary>
    /// When true, every fresh download is also written under StreamingAssets at the same
    /// Data/&lt;key&gt;.dat path that the offline readers load, so a later offline load sees it.
    /// </summary>
    public static bool LockOnlineGoogle = true;
    /// <summary>
    /// Holds the main URL at the end of an online load, or the tab URL after each TableDownloader
    /// run; the offline readers leave it unchanged.
    /// </summary>
    public static string currentDownloadTable;
    /// <summary>
    /// UseSaveData, ForceUpdateGoogleData and UpdateEditedDataOnly are reloaded from saved prefs at
    /// the start of each Downloader call and are read by the online readers.
    /// </summary>
    public static bool UseSaveData;
    public static bool ForceUpdateGoogleData;
    public static bool UpdateEditedDataOnly;
    public const bool useLog = false;
    /// <summary>
    /// Accumulates the texts of all rows in the current load through tableData; Downloader resets
    /// it to empty, and the loaders pass the whole string to onCompleted at the end.
    /// </summary>
    private static string lastDownloadData = null;
    /// <summary>
    /// Set true when a loader starts on its rows; the row loops run only while it is true.
    /// </summary>
    private static bool isOnDownloading = false;
    /// <summary>
    /// Relative folder used both under PersistentDataPath for cached copies and under
    /// StreamingAssets for offline copies.
    /// </summary>
    private static string baseRoot
    {
        get
        {
            return "Data";
        }
    }

    /// <summary>
    /// Path format for the offline main list, with {0} filled by the spreadsheet key.
    /// </summary>
    private static string localUrl
    {
        get
        {
            return baseRoot + "/{0}.dat";
        }
    }

    /// <summary>
    /// Extra last column that detachTableKey appends to edited rows; while UpdateEditedDataOnly is
    /// on, a row ending in it is fetched again.
    /// </summary>
    private static string ForceUpdateSign
    {
        get
        {
            return "edited";
        }
    }

    /// <summary>
    /// Shared per-row progress flag. The row loops set it to Downloading, tableData moves it to
    /// DownloadEnd, and the online per-row readers set it to Error on a connection failure.
    /// </summary>
    private static TableDownloadState tableDownloadState = TableDownloadState.Idle;
    //Google Data 換行 是用這個代替
    public static string DetachString = "#|#";

    /// <summary>
    /// Idle means the next row may start. DownloadEnd and Error both advance to the next row, so a
    /// failed row is skipped rather than retried.
    /// </summary>
    public enum TableDownloadState
    {
        Idle, Downloading, DownloadEnd, Error
    }

    /// <summary>
    /// Receives column 0 of each row whose text was obtained, in the order the rows finish;
    /// Downloader replaces it with a new queue for each load.
    /// </summary>
    public static Queue<string> GetDownloadDataQueue;

    /// <summary>
    /// Names and coroutines sit in parallel queues and must be enqueued in pairs, because
    /// DoInitializeDownload dequeues one of each per step.
    /// </summary>
    public static Queue<string> InitializeDownloadQueueName = new Queue<string>();
    public static Queue<IEnumerator> InitializeDownloadQueue = new Queue<IEnumerator>();

    /// <summary>
    /// Runs the queued initialization coroutines in order and reports progress before and after
    /// each one. The counter rises by 3 per step against a maximum of 100, so the first step
    /// reports 0 then 3 and the second reports 3 then 6. With total 3, each message is the text
    /// "1/3".
    /// </summary>
    public static System.Collections.IEnumerator DoInitializeDownload(Action<string, int, int> Call = null, int total = 3)
    {
        int DownloadCounter = 0;

        while (InitializeDownloadQueueName.Count > 0)
        {
            var CurrDownloadName = InitializeDownloadQueueName.Dequeue();
            if (Call != null) Call(string.Format(string.Format("1/{0}", total), CurrDownloadName), DownloadCounter, 100);
            // Yielding the enumerator makes Unity run it as a nested coroutine, so the next entry
            // starts only after this one has finished.
            yield return InitializeDownloadQueue.Dequeue();
            DownloadCounter += 3;
            if (Call != null) Call(string.Format(string.Format("1/{0}", total), CurrDownloadName), DownloadCounter, 100);
        }
        // Replacing both queues also drops any coroutines left over when there were more of them
        // than names.
        InitializeDownloadQueueName = new Queue<string>();
        InitializeDownloadQueue = new Queue<IEnumerator>();
    }

    /// <summary>
    /// Entry point for one load, where sskey is the spreadsheet key of the main list. useSubTable
    /// chooses whether the listed rows are tabs of that same spreadsheet, handled by
    /// TableDownloader, or separate spreadsheets, handled by SheetDownloader. onCompleted receives
    /// lastDownloadData, which joins the texts of all the rows.
    /// </summary>
    internal static IEnumerator Downloader(Action<string> onCompleted, string sskey, bool useSubTable = false)
    {
        // The toggles are re-read here so each load follows the current settings; UseOnlineUrl is
        // the inverse of the offline toggle.
        ForceUpdateGoogleData = InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.ForceUpdateGoogleDataToggle", false);
        UpdateEditedDataOnly = InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.UpdateEditedGoogleDataOnlyToggle", false);
        UseSaveData = InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.AllowGoogleDataCatchToggle", false);

        UseOnlineUrl = !InitializeTitleSelector.GetBoolSavePref("InitializeTitleSelector.UseOfflineDataToggle", false);

        // This reset lets a new load start cleanly. If tableDownloadState were left at DownloadEnd
        // from the last load, the row loop would advance past row 0 without loading it, and old
        // text would stay in lastDownloadData.
        lastDownloadData = "";
        isOnDownloading = false;
        tableDownloadState = TableDownloadState.Idle;

        GetDownloadDataQueue = new Queue<string>();

        string tmpUrl = url;
        if (!UseOnlineUrl)
        {
            tmpUrl = localUrl;
        }

        // For example, key K gives the CSV export URL for K online, or Data/K.dat offline.
        var lastDownloadUrl = string.Format(tmpUrl, sskey);

        yield return new WaitForSeconds(.01f);

        if (UseOnlineUrl)
            yield return OnlineDownloader(onCompleted, lastDownloadUrl, sskey, useSubTable);
        else
            yield return OfflineDownloader(onCompleted, lastDownloadUrl, sskey, useSubTable);
    }

    /// <summary>
    /// Gets the main list from the network or from the cached copy, then loads each listed row one
    /// at a time through SheetDownloader or TableDownloader. onCompleted is called once at the end
    /// in every case, with lastDownloadData left empty if the list could not be used.
    /// </summary>
    private static IEnumerator OnlineDownloader(Action<string> onCompleted, string downloadUrl, string sskey, bool useSubTable = false)
    {
        bool skipFirstDownload = false;
        using (var webRequest = UnityWebRequest.Get(downloadUrl))
        {
            // When cached data is allowed and no refresh is requested, the request is not sent
            // here. It is sent below only if the cache file or its marker is missing.
            if (!UseSaveData || ForceUpdateGoogleData || UpdateEditedDataOnly)
                yield return webRequest.SendWebRequest();
            else
                skipFirstDownload = true;

            // With caching on, this block also runs after a connection error or a deferred
            // request, so the cached list can still be used.
            if (webRequest.result != UnityWebRequest.Result.ConnectionError || UseSaveData)
            {
                isOnDownloading = true;

                string mainDownloadData = "";
                string[] mainData;

                // Without any of the three flags, the live response is used as it is and nothing
                // is saved.
                if (UseSaveData || ForceUpdateGoogleData || UpdateEditedDataOnly)
                {
                    string uKey = sskey;
                    var savePath = Path.Combine(baseRoot, uKey + ".dat");

                    // The cache counts as usable only when both the file and its PlayerPrefs
                    // marker exist; ForceUpdateGoogleData bypasses both checks.
                    if (!SimpleSaveTextFile.CheckFileExistBase(savePath, SimpleDirRoot.PersistentDataPath) //檔案不存在
                        || !PlayerPrefs.HasKey(uKey) //或是版本號不存在
                        || ForceUpdateGoogleData)
                    {
                        if (skipFirstDownload)
                            yield return webRequest.SendWebRequest();

                        mainDownloadData = webRequest.downloadHandler.text;
                        // A failed request's text is not kept, so the copies stay as they were.
                        if (webRequest.result != UnityWebRequest.Result.ConnectionError)
                        {
                            var newData = mainDownloadData;
                            // From save-file version 2 on, stored copies are encrypted with
                            // DraEncoder and every reader here decrypts them, so writers and
                            // readers must agree on the version.
                            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                                newData = DraEncoder.Encrypt(newData);
                            SimpleSaveTextFile.SaveFileBase(savePath, newData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

                            if (LockOnlineGoogle)
                                SimpleSaveTextFile.SaveFileBase(Path.Combine(baseRoot, uKey + ".dat"), newData, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);

                            // The value 1 is only a presence marker; the checks use HasKey, not
                            // the number.
                            PlayerPrefs.SetInt(uKey, 1);
                        }
                    }
                    else
                    {
                        // Compares the cached list with the fresh one so that only changed rows
                        // are fetched again. The fresh list replaces the cached file unless the
                        // request failed.
                        if (UpdateEditedDataOnly)
                        {
                            var oldData = SimpleSaveTextFile.ReadFileBase(savePath, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                                oldData = DraEncoder.Decrypt(oldData);

                            var tmp = webRequest.downloadHandler.text;
                            var tmp2 = tmp;
                            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                                tmp2 = DraEncoder.Encrypt(tmp2);

                            if (webRequest.result != UnityWebRequest.Result.ConnectionError)
                                SimpleSaveTextFile.SaveFileBase(savePath, tmp2, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

                            // Rows are matched on column 1 and compared on the last column. For
                            // example, with a header of three or more columns, old row
                            // "Items,abc,3" and new row "Items,abc,4" give "Items,abc,4,edited"; a
                            // row whose version is -1 is always picked.
                            mainDownloadData = checkEditedDataAndReturn(oldData, tmp);

                            // If nothing changed, the whole cached list is used. Otherwise only
                            // the edited rows are loaded, behind a placeholder "skip" line that
                            // takes the place of the header line the row loop drops.
                            if (mainDownloadData == "")
                            {
                                //微下載到新資料，所以繼續下載
                                mainDownloadData = oldData;
                            }
                            else
                            {
                                //微到新資料，跳過下載，指定更新
                                mainDownloadData = "skip" + "\n" + mainDownloadData;
                                Debug.Log(uKey + " Updated !");
                            }

                        }
                        else
                        {
                            // On a plain cache hit the stored list is read back, and decrypted
                            // when the version calls for it, with no network traffic.
                            mainDownloadData = SimpleSaveTextFile.ReadFileBase(savePath, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                            var tmp = mainDownloadData;
                            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                            {
                                tmp = DraEncoder.Decrypt(tmp);
                                mainDownloadData = tmp;
                            }
                        }
                    }
                }
                else
                {
                    mainDownloadData = webRequest.downloadHandler.text;
                }

                mainData = mainDownloadData.Split('\n');

                var tableIds = new List<string>();
                int downloadPointer = 0;
                for (int i = 1; i < mainData.Length; i++)
                {
                    tableIds.Add(mainData[i]);
                }

                // true loads the rows as tabs of the main spreadsheet by gid; false loads them as
                // separate spreadsheets by key.
                if (useSubTable)
                {
                    // Handles one row at a time: Idle starts a row, and because yielding the
                    // nested enumerator waits for it to finish, the state is normally DownloadEnd
                    // or Error by the next pass. The Downloading branch only waits a frame. Both
                    // end states advance downloadPointer, so with 3 rows the loop breaks after the
                    // third one ends.
                    while (isOnDownloading && tableIds.Count > 0)
                    {
                        if (tableDownloadState == TableDownloadState.Idle)
                        {
                            tableDownloadState = TableDownloadState.Downloading;

                            // tableData is the callback, so the row's text lands in
                            // lastDownloadData and the state moves on; downloadUrl is the base
                            // that the tab gid is appended to.
                            yield return TableDownloader(tableData, tableIds[downloadPointer], downloadUrl);
                        }
                        else if (tableDownloadState == TableDownloadState.Downloading)
                        {
                            yield return null;
                        }
                        else if (tableDownloadState == TableDownloadState.DownloadEnd)
                        {
                            downloadPointer++;
                            if (downloadPointer >= tableIds.Count)
                            {
                                break;
                            }
                            else
                            {
                                tableDownloadState = TableDownloadState.Idle;
                                continue;
                            }
                        }
                        else if (tableDownloadState == TableDownloadState.Error)
                        {
                            downloadPointer++;
                            if (downloadPointer >= tableIds.Count)
                            {
                                break;
                            }
                            else
                            {
                                tableDownloadState = TableDownloadState.Idle;
                                continue;
                            }
                        }
                    }
                }
                else
                {
                    // Same stepping as above, but column 1 of each row is a spreadsheet key
                    // fetched on its own.
                    while (isOnDownloading && tableIds.Count > 0)
                    {
                        if (tableDownloadState == TableDownloadState.Idle)
                        {
                            tableDownloadState = TableDownloadState.Downloading;

                            yield return SheetDownloader(tableData, tableIds[downloadPointer]);
                        }
                        else if (tableDownloadState == TableDownloadState.Downloading)
                        {
                            yield return null;
                        }
                        else if (tableDownloadState == TableDownloadState.DownloadEnd)
                        {
                            downloadPointer++;
                            if (downloadPointer >= tableIds.Count)
                            {
                                break;
                            }
                            else
                            {
                                tableDownloadState = TableDownloadState.Idle;
                                continue;
                            }
                        }
                        else if (tableDownloadState == TableDownloadState.Error)
                        {
                            downloadPointer++;
                            if (downloadPointer >= tableIds.Count)
                            {
                                break;
                            }
                            else
                            {
                                tableDownloadState = TableDownloadState.Idle;
                                continue;
                            }
                        }
                    }
                }
            }
        }

        // Also reached after a connection error on the list without caching; onCompleted then gets
        // an empty string.
        currentDownloadTable = downloadUrl;
        onCompleted(lastDownloadData);
    }

    /// <summary>
    /// Returns the lines of newData whose table version differs from oldData, each tagged by
    /// detachTableKey, or "" when there is nothing to fetch again. Either input without a newline,
    /// a first line of two or fewer columns, or no differing rows all give "".
    /// </summary>
    private static string checkEditedDataAndReturn(string oldData, string newData)
    {
        if (!oldData.Contains('\n') || !newData.Contains('\n'))
        {
            return "";
        }

        var OldCsvDatas = oldData.Split(new char[] { '\n' });
        var NewCsvDatas = newData.Split(new char[] { '\n' });

        var OldCsvDic = new Dictionary<string, string>();
        var NewCsvDic = new Dictionary<string, string>();

        var mDataList = new List<string>();

        if (NewCsvDatas.Length != 0)
        {
            // When the header has two or fewer columns, mDataList stays empty and the final call
            // returns "".
            if (NewCsvDatas[0].Split(new char[] { ',' }).Length > 2) //2以下代表非Table id行
            {
                dataToDic(OldCsvDatas, OldCsvDic);
                dataToDic(NewCsvDatas, NewCsvDic);

                if (NewCsvDic.Count == 0)
                {
                    return "";
                }

                // A key is picked when the old list had no usable rows, when its new version is
                // -1, when the key is new, or when its version changed; keys found only in the old
                // list are ignored.
                foreach (var newPair in NewCsvDic)
                {
                    if (OldCsvDic.Count == 0 || newPair.Value == "-1")
                    {
                        mDataList.Add(newPair.Key);
                    }
                    else if (!OldCsvDic.ContainsKey(newPair.Key))
                    {
                        mDataList.Add(newPair.Key);
                    }
                    else
                    {
                        if (OldCsvDic[newPair.Key] != newPair.Value)
                        {
                            mDataList.Add(newPair.Key);
                        }
                    }
                }

                if (mDataList.Count == 0)
                {
                    return "";
                }
            }
        }

        return detachTableKey(NewCsvDatas, mDataList);
    }

    /// <summary>
    /// 本地端讀取
    /// </summary>
    private static IEnumerator OfflineDownloader(Action<string> onCompleted, string downloadUrl, string sskey, bool useSubTable = false)
    {
        // Reads the main list from the StreamingAssets copy instead of the network and loads the
        // rows the same way as OnlineDownloader, through the offline per-row readers. Nothing is
        // cached or compared here.
        isOnDownloading = true;
        string mainDownloadData = "";

        if (LogEnabled)
            Debug.Log("OfflineMainData:" + downloadUrl);

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.Switch || downloadUrl.Contains("://") || downloadUrl.Contains(":///"))
        {
            if (Application.platform == RuntimePlatform.Android)
                downloadUrl = Path.Combine("jar:file://" + Application.dataPath + "!/assets", downloadUrl);
            else
                downloadUrl = Path.Combine(Application.streamingAssetsPath, downloadUrl);

            if (Application.platform == RuntimePlatform.Switch)
                downloadUrl = "file:///" + downloadUrl.Replace("/rom:/", "rom:/");

            using (var webRequest = UnityWebRequest.Get(downloadUrl))
            {
                yield return webRequest.SendWebRequest();

                mainDownloadData = webRequest.downloadHandler.text;
                if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                    mainDownloadData = DraEncoder.Decrypt(mainDownloadData);
            }
        }
        else
        {
            mainDownloadData = SimpleSaveTextFile.ReadFileBase(downloadUrl, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);
            var tmp = mainDownloadData;
            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
            {
                tmp = DraEncoder.Decrypt(tmp);
                mainDownloadData = tmp;
            }
        }

        var mainData = mainDownloadData.Split('\n');

        var tableIds = new List<string>();
        int downloadPointer = 0;
        for (int i = 1; i < mainData.Length; i++)
        {
            tableIds.Add(mainData[i]);
        }

        if (useSubTable)
        {
            while (isOnDownloading && tableIds.Count > 0)
            {
                if (tableDownloadState == TableDownloadState.Idle)
                {
                    tableDownloadState = TableDownloadState.Downloading;

                    yield return OfflineTableDownloader(tableData, tableIds[downloadPointer], downloadUrl);
                }
                else if (tableDownloadState == TableDownloadState.Downloading)
                {
                    // While a row is still marked Downloading, this loop waits 0.01 s rather than
                    // one frame.
                    yield return new WaitForSeconds(.01f);
                }
                else if (tableDownloadState == TableDownloadState.DownloadEnd)
                {
                    downloadPointer++;
                    if (downloadPointer >= tableIds.Count)
                    {
                        break;
                    }
                    else
                    {
                        tableDownloadState = TableDownloadState.Idle;
                        continue;
                    }
                }
                else if (tableDownloadState == TableDownloadState.Error)
                {
                    downloadPointer++;
                    if (downloadPointer >= tableIds.Count)
                    {
                        break;
                    }
                    else
                    {
                        tableDownloadState = TableDownloadState.Idle;
                        continue;
                    }
                }
            }
        }
        else
        {
            while (isOnDownloading && tableIds.Count > 0)
            {
                if (tableDownloadState == TableDownloadState.Idle)
                {
                    tableDownloadState = TableDownloadState.Downloading;
                    yield return OfflineSheetDownloader(tableData, tableIds[downloadPointer]);
                }
                else if (tableDownloadState == TableDownloadState.Downloading)
                {
                    yield return new WaitForSeconds(.01f);
                }
                else if (tableDownloadState == TableDownloadState.DownloadEnd)
                {
                    downloadPointer++;
                    if (downloadPointer >= tableIds.Count)
                    {
                        break;
                    }
                    else
                    {
                        tableDownloadState = TableDownloadState.Idle;
                        continue;
                    }
                }
                else if (tableDownloadState == TableDownloadState.Error)
                {
                    downloadPointer++;
                    if (downloadPointer >= tableIds.Count)
                    {
                        break;
                    }
                    else
                    {
                        tableDownloadState = TableDownloadState.Idle;
                        continue;
                    }
                }
            }
        }

        onCompleted(lastDownloadData);
    }

    /// <summary>
    /// 本地端讀主檔 在指定ID 的檔
    /// </summary>
    internal static IEnumerator OfflineSheetDownloader(Action<string> onCompleted, string tableRowInfo)
    {
        // Column 1 of the row names the .dat file under Data. The name is enqueued before the
        // read, so it is recorded even if the read returns nothing, and unlike the online readers
        // this never sets the Error state.
        yield return new WaitForSeconds(.01f);

        var downloadData = "";
        var rowInfo = tableRowInfo.Split(',');
        var ssKey = rowInfo[1].TrimEnd();

        var targetTable = Path.Combine(baseRoot, ssKey + ".dat");

        GetDownloadDataQueue.Enqueue(rowInfo.First());
        if (LogEnabled)
            Debug.Log("OfflineSheet:" + targetTable);

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.Switch || targetTable.Contains("://") || targetTable.Contains(":///"))
        {
            if (Application.platform == RuntimePlatform.Android)
                targetTable = Path.Combine("jar:file://" + Application.dataPath + "!/assets", targetTable);
            else
                targetTable = Path.Combine(Application.streamingAssetsPath, targetTable);

            if (Application.platform == RuntimePlatform.Switch)
                targetTable = "file:///" + targetTable.Replace("/rom:/", "rom:/");

            using (var webRequest = UnityWebRequest.Get(targetTable))
            {
                yield return webRequest.SendWebRequest();

                downloadData = webRequest.downloadHandler.text;
                if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                    downloadData = DraEncoder.Decrypt(downloadData);
            }
        }
        else
        {
            downloadData = SimpleSaveTextFile.ReadFileBase(targetTable, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);
            var tmp = downloadData;
            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
            {
                tmp = DraEncoder.Decrypt(tmp);
                downloadData = tmp;
            }
        }

        onCompleted(downloadData);
    }

    /// <summary>
    /// Google線上讀主檔 在指定ID 的檔
    /// </summary>
    internal static IEnumerator SheetDownloader(Action<string> onCompleted, string tableRowInfo)
    {
        // Fetches one separate spreadsheet by the key in column 1, or reads its cached copy. On a
        // connection error it sets Error, enqueues no name and passes "" on; tableData then leaves
        // the state at Error, so the row loop moves to the next row.
        yield return new WaitForSeconds(.01f);

        string downloadData = "";
        var rowInfo = tableRowInfo.Split(',');

        var targetTable = string.Format(url, rowInfo[1].TrimEnd());

        if (UseSaveData || ForceUpdateGoogleData || UpdateEditedDataOnly)
        {
            string uKey = rowInfo[1].TrimEnd();
            Debug.Log(uKey);
            if (uKey == "")
            {
                Debug.LogError(tableRowInfo);
            }
            // A row counts as edited only when its last column is exactly "edited", as
            // detachTableKey appends it, and only while UpdateEditedDataOnly is on.
            bool targetUpdate = rowInfo.Last() == ForceUpdateSign && UpdateEditedDataOnly;

            var savePath = Path.Combine(baseRoot, uKey + ".dat");

            if (!SimpleSaveTextFile.CheckFileExistBase(savePath, SimpleDirRoot.PersistentDataPath) //檔案不存在
                 || !PlayerPrefs.HasKey(uKey) //或是版本號不存在
                 || ForceUpdateGoogleData //或是強制更新
                 || targetUpdate) //或是指定更新
            {
                using (var webRequest = UnityWebRequest.Get(targetTable))
                {
                    yield return webRequest.SendWebRequest();
                    if (webRequest.result == UnityWebRequest.Result.ConnectionError)
                    {
                        Debug.LogError("Net work error !");
                        tableDownloadState = TableDownloadState.Error;
                    }
                    else
                    {
                        GetDownloadDataQueue.Enqueue(rowInfo.First());
                        downloadData = webRequest.downloadHandler.text;
                    }
                }

                // The downloaded text is then cached and its marker set, unless the request
                // failed (the Error state), which leaves the kept copy as it was.
                if (tableDownloadState != TableDownloadState.Error)
                {
                    var newSaveData = downloadData;
                    if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                        newSaveData = DraEncoder.Encrypt(newSaveData);

                    SimpleSaveTextFile.SaveFileBase(savePath, newSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

                    if (LockOnlineGoogle)
                        SimpleSaveTextFile.SaveFileBase(Path.Combine(baseRoot, uKey + ".dat"), newSaveData, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);

                    PlayerPrefs.SetInt(uKey, 1);
                }
            }
            else
            {
                // On a cache hit the name is recorded and the stored copy is read and decrypted;
                // nothing is fetched.
                GetDownloadDataQueue.Enqueue(rowInfo.First());

                downloadData = SimpleSaveTextFile.ReadFileBase(savePath, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                var newSaveData = downloadData;
                if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                {
                    newSaveData = DraEncoder.Decrypt(newSaveData);
                    downloadData = newSaveData;
                }
            }
        }
        else
        {
            using (var webRequest = UnityWebRequest.Get(targetTable))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.result == UnityWebRequest.Result.ConnectionError)
                {
                    Debug.LogError("Net work error !");
                    tableDownloadState = TableDownloadState.Error;
                }
                else
                {
                    GetDownloadDataQueue.Enqueue(rowInfo.First());
                    downloadData = webRequest.downloadHandler.text;
                }
            }
        }


        onCompleted(downloadData);
    }

    /// <summary>
    /// Google線上讀表 在指定ID 的檔
    /// </summary>
    internal static IEnumerator TableDownloader(Action<string> onCompleted, string tableRowInfo, string baseUrl)
    {
        // Fetches one tab of the main spreadsheet, chosen by the gid in column 1, for example
        // baseUrl + "&gid=0". Unlike SheetDownloader, UpdateEditedDataOnly alone does not turn on
        // the cache here; only UseSaveData, a forced update or an edited row do, so an unedited
        // row is fetched live and not saved.
        yield return new WaitForSeconds(.01f);

        string downloadData = "";
        var rowInfo = tableRowInfo.Split(',');
        var targetTable = baseUrl + "&gid=" + rowInfo[1].TrimEnd();
        bool targetUpdate = rowInfo.Last() == ForceUpdateSign && UpdateEditedDataOnly;

        if (UseSaveData || ForceUpdateGoogleData || targetUpdate)
        {
            string uKey = rowInfo[1].TrimEnd();
            if (uKey == "")
            {
                Debug.LogError(tableRowInfo + " ||||| " + baseUrl);
            }

            var savePath = Path.Combine(baseRoot, uKey + ".dat");

            if (!SimpleSaveTextFile.CheckFileExistBase(savePath, SimpleDirRoot.PersistentDataPath) //檔案不存在
                || !PlayerPrefs.HasKey(uKey) //或是版本號不存在
                || ForceUpdateGoogleData //或是強制更新
                || targetUpdate) //或是指定更新
            {
                using (var webRequest = UnityWebRequest.Get(targetTable))
                {
                    yield return webRequest.SendWebRequest();
                    if (webRequest.result == UnityWebRequest.Result.ConnectionError)
                    {
                        Debug.LogError("Net work error !");
                        tableDownloadState = TableDownloadState.Error;
                    }
                    else
                    {
                        GetDownloadDataQueue.Enqueue(rowInfo.First());
                        downloadData = webRequest.downloadHandler.text;
                    }
                }

                if (tableDownloadState != TableDownloadState.Error)
                {
                    var newSaveData = downloadData;
                    if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                        newSaveData = DraEncoder.Encrypt(newSaveData);

                    SimpleSaveTextFile.SaveFileBase(savePath, newSaveData, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);

                    if (LockOnlineGoogle)
                        SimpleSaveTextFile.SaveFileBase(Path.Combine(baseRoot, uKey + ".dat"), newSaveData, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);

                    PlayerPrefs.SetInt(uKey, 1);
                }
            }
            else
            {
                GetDownloadDataQueue.Enqueue(rowInfo.First());

                downloadData = SimpleSaveTextFile.ReadFileBase(savePath, SimpleDirRoot.PersistentDataPath, SimpleFileActionTypes.Byte);
                var newSaveData = downloadData;
                if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                {
                    newSaveData = DraEncoder.Decrypt(newSaveData);
                    downloadData = newSaveData;
                }
            }
        }
        else
        {
            using (var webRequest = UnityWebRequest.Get(targetTable))
            {
                yield return webRequest.SendWebRequest();
                if (webRequest.result == UnityWebRequest.Result.ConnectionError)
                {
                    Debug.LogError("Net work error !");
                    tableDownloadState = TableDownloadState.Error;
                }
                else
                {
                    GetDownloadDataQueue.Enqueue(rowInfo.First());
                    downloadData = webRequest.downloadHandler.text;
                }
            }
        }

        // Records this tab's URL, replacing the value set by earlier rows.
        currentDownloadTable = targetTable;
        onCompleted(downloadData);
    }

    /// <summary>
    /// 本地端讀表 在指定ID 的檔
    /// </summary>
    internal static IEnumerator OfflineTableDownloader(Action<string> onCompleted, string tableRowInfo, string baseUrl)
    {
        // Reads Data/<gid>.dat from StreamingAssets, the same path TableDownloader writes to when
        // LockOnlineGoogle is on, and enqueues the row name before reading.
        yield return new WaitForSeconds(.01f);

        string downloadData = "";
        var rowInfo = tableRowInfo.Split(',');
        var ssKey = rowInfo[1].TrimEnd();

        var targetTable = Path.Combine(baseRoot, ssKey + ".dat");

        GetDownloadDataQueue.Enqueue(rowInfo.First());

        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.Switch || targetTable.Contains("://") || targetTable.Contains(":///"))
        {
            if (Application.platform == RuntimePlatform.Android)
            {
                targetTable = Path.Combine("jar:file://" + Application.dataPath + "!/assets", targetTable);
                Debug.Log("Android Path:" + targetTable);
            }
            else
                targetTable = Path.Combine(Application.streamingAssetsPath, targetTable);

            if (Application.platform == RuntimePlatform.Switch)
                targetTable = "file:///" + targetTable.Replace("/rom:/", "rom:/");

            using (var webRequest = UnityWebRequest.Get(targetTable))
            {
                yield return webRequest.SendWebRequest();

                downloadData = webRequest.downloadHandler.text;
                if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
                    downloadData = DraEncoder.Decrypt(downloadData);
            }
        }
        else
        {
            downloadData = SimpleSaveTextFile.ReadFileBase(targetTable, SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);
            var tmp = downloadData;
            if (SimpleSaveTextFile.SIMPLE_SAVEFILE_VERSION >= 2)
            {
                tmp = DraEncoder.Decrypt(tmp);
                downloadData = tmp;
            }
        }

        onCompleted(downloadData);
    }

    /// <summary>
    /// Maps the trimmed column 1 to the trimmed last column for rows with at least three columns,
    /// skipping rows whose last column is empty. For example, "Items,abc,3" maps abc to 3, and for
    /// values other than -1 a later row with an already mapped key is skipped.
    /// </summary>
    internal static void dataToDic(string[] data, Dictionary<string, string> dic)
    {
        foreach (var rows in data)
        {
            var r = rows.Split(',');
            //因為僅取最後一欄資料，故欄位排除小於3的部分
            if (r.Length >= 3)
            {
                var lastData = r.Last();

                //去除最後版本欄位為空白的情況
                if (lastData == "")
                    continue;

                //當前版本為-1時一律加入
                if (lastData == "-1")
                {
                    dic.Add(r[1].Trim(), lastData.Trim());
                    continue;
                }

                //避免重複鍵值
                if (dic.ContainsKey(r[1].Trim()))
                    continue;

                dic.Add(r[1].Trim(), lastData.Trim());
            }
        }
    }

    /// <summary>
    /// Callback shared by all the per-row readers. Segments after the first are joined with
    /// DetachString once the text is longer than one character, so "A,1" followed by "B,2" gives
    /// "A,1#|#B,2". Only a Downloading state moves to DownloadEnd, so an Error set by the reader
    /// survives and the row loop still advances.
    /// </summary>
    internal static void tableData(string data)
    {
        if (lastDownloadData.Length > 1)
            lastDownloadData = lastDownloadData + DetachString + data;
        else
            lastDownloadData += data;
        if (tableDownloadState == TableDownloadState.Downloading)
        {
            tableDownloadState = TableDownloadState.DownloadEnd;
        }
    }

    /// <summary>
    /// Returns, in source order, each line whose key column (the second, as dataToDic reads it)
    /// equals one of the picked ids, with ",edited" appended. Each id is removed once it has
    /// matched, so it tags at most one line. pickData is emptied as a side effect.
    /// </summary>
    internal static string detachTableKey(string[] source, List<string> pickData)
    {
        string newStr = "";

        foreach (var fileData in source)
        {
            // Stops scanning early once every picked id has been matched.
            if (pickData.Count <= 0)
                break;

            var findKey = "";
            var r = fileData.Split(',');

            foreach (var id in pickData)
            {
                if (r.Length > 1 && r[1].Trim() == id)
                {
                    findKey = id;
                    break;
                }
            }

            if (findKey.Length > 0)
            {
                pickData.Remove(findKey);
                newStr += fileData + "," + ForceUpdateSign + "\n";
            }

        }

        // Only the trailing newline is dropped, so two tagged lines come back as
        // "X,edited\nY,edited".
        return newStr.TrimEnd('\n');
    }
}
