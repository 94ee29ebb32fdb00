/*
 * Works out which masu (board nodes linked up, down, left and right) a character can reach with a
 * given move amount, and marks them with pooled hint objects. A live depth-limited walk
 * (getCurrentMoveableMasuWithMoveStep, getDirections, GetNextMasu) fills
 * nextMovableMasuDictionary, keyed by destination and step count. On the main map, rolls above 15
 * instead read precomputed uid routes from StreamingAssets in CheckMasuPathCache and rebuild them
 * with GetPathData. addCurrentMoveableMasuWithMoveStep then turns that dictionary into the
 * moveable list, hint markers and AutoMoveDictionary routes, which NPC placement also draws from.
 * isOnCalculating is shared by the live calculation and the cache-building coroutines; a
 * calculation requested while it is set is skipped.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RSG;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Random = UnityEngine.Random;
using Debug = UnityEngine.Debug;

/// <summary>
/// Singleton MonoBehaviour. Awake publishes the instance and pre-fills the hint pool, and each
/// calculation resets the route dictionaries before it fills them again.
/// </summary>
public class CharacterMoveDirectionHint : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; if several components awaken, the last one is kept.
    /// </summary>
    public static CharacterMoveDirectionHint Instance;
    public bool allowLog = false;

    public GoDirectionSimpleEvent UpDirection;
    public GoDirectionSimpleEvent DownDirection;
    public GoDirectionSimpleEvent LeftDirection;
    public GoDirectionSimpleEvent RightDirection;
    /// <summary>
    /// Pool for hint markers: AddNewMoveableMasu takes objects from it and RemoveAllHint returns
    /// them.
    /// </summary>
    public PoolBehaviour MoveableHintObject;

    public bool newMoveAction = true;

    /// <summary>
    /// Destinations marked moveable for the current roll, searched by IsHitMoveableMaus.
    /// CheckNewMovableMasu and SetAllMasuMoveable replace the list; the other Set methods append to
    /// it.
    /// </summary>
    private List<moveableMasuInfo> currentMoveableMasuList = new List<moveableMasuInfo>();

    /// <summary>
    /// Key pairs a masu with path.Count, so a masu reached in 3 steps and in 5 steps is stored
    /// twice. Writers check ContainsKey, so the first info stored for a pair is kept.
    /// </summary>
    Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo> nextMovableMasuDictionary =
        new Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo>();

    /// <summary>
    /// Every hint object currently taken from the pool; RemoveAllHint releases them and starts a
    /// new list.
    /// </summary>
    List<GameObject> allHints = new List<GameObject>();
    public Texture unSelectMarkSprite, onSelectMarkSprite;
    /// <summary>
    /// Destination masu mapped to its step list for auto-walking. The first route stored for a masu
    /// is kept, except that AddSpecialPath overwrites it.
    /// </summary>
    private Dictionary<Masu, List<moveableMasuInfo>> AutoMoveDictionary = new Dictionary<Masu, List<moveableMasuInfo>>();

    [Serializable]
    public class moveableMasuInfo
    {
        public GoDirection goDirectionFromCharacter;
        public Masu masu;
        public moveableMasuInfo lastMasu;

        public List<moveableMasuInfo> path = new List<moveableMasuInfo>();

        /// <summary>
        /// Copies the three scalar fields into a new info whose path is a fresh empty list;
        /// lastMasu still refers to the same object.
        /// </summary>
        public moveableMasuInfo CloneWithOutPath()
        {
            return new moveableMasuInfo()
            {
                goDirectionFromCharacter = goDirectionFromCharacter,
                masu = masu,
                lastMasu = lastMasu,
            };
        }
    }

    /// <summary>
    /// While true, AddNewMoveableMasu records destinations without spawning markers;
    /// CheckNewMovableMasu sets it back to false after its pass.
    /// </summary>
    public bool skipSpawnHint = false;

    /// <summary>
    /// Starts at 6 before any calculation; ReCalcuateNextMoveableMasu reruns with the stored value.
    /// </summary>
    public int lastCalculateMasuAmount = 6; // 上次算幾格


    /// <summary>
    /// Starts the cache build only when no calculation or build is in progress.
    /// </summary>
    public void CaculateAllMasuMovePaths()
    {
        if (!isOnCalculating)
        {
            StartCoroutine(caculatePathForCacheData());
        }
    }

    /// <summary>
    /// Starts refilling empty amount tables in masuCacheDic, again only when idle.
    /// </summary>
    public void FixBorkenData()
    {
        if (!isOnCalculating)
        {
            StartCoroutine(fixZeroData());
        }
    }

    /// <summary>
    /// Busy flag. CalculateNextMovableMasu and both cache coroutines set it and clear it when they
    /// finish; DoCalculateNextMovableMasu waits for it to drop.
    /// </summary>
    public bool isOnCalculating = false;

    /// <summary>
    /// For every start uid in masuCacheDic, and each move amount whose route list is empty, reruns
    /// the full recursive walk with exactly that depth. It appends every reach whose step count
    /// equals the amount, then writes that start's whole table to PathDataFix/{uid}.dat. Only
    /// starts already in masuCacheDic are processed.
    /// </summary>
    private IEnumerator fixZeroData()
    {
        isOnCalculating = true;
        Debug.Log($"!!!!!!!!!!!! Start Calculating !!!!!!!!!!!!");

        var allMasus = MasuSelecter.Instance.AllMasuList;

        foreach (var data in masuCacheDic)
        {
            var fileName = Path.Combine("PathDataFix", $"{data.Key}.dat");
            // The start uid must exist in AllMasuList; First throws InvalidOperationException
            // otherwise.
            var targetMasu = allMasus.Where(i => i.uId == data.Key).First();
            foreach (var iData in data.Value)
            {
                if (iData.Value.Count == 0)
                {
                    // A fresh list for each amount keeps reaches from an earlier walk out of this
                    // one.
                    dnextDic = new List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>>();
                    debugCurrentMoveAmount = iData.Key;
                    var currentMasuInfo = new moveableMasuInfo()
                    {
                        masu = targetMasu,
                        lastMasu = null,
                        path = new List<moveableMasuInfo>(),
                        goDirectionFromCharacter = GoDirection.None,
                    };

                    // The walk records every intermediate reach, not only those at the full depth,
                    // which is why the loop below filters on the step count.
                    debugMasuWithMoveStep(currentMasuInfo, null, debugCurrentMoveAmount);


                    foreach (var newMasu in dnextDic)
                    {
                        // Key.Value is the step count, so for amount 18 only reaches that took
                        // exactly 18 steps are appended.
                        if (newMasu.Key.Value == iData.Key)
                        {
                            var path = newMasu.Value;
                            iData.Value.Add(new KeyValuePair<int, int[]>(newMasu.Key.Key.uId,
                                newMasu.Value.path.Select(i => i.masu.uId).ToArray()));
                        }
                    }


                    Debug.Log(
                        $"!!!!!!!!!!!! FIX : {data.Key} |move amount:{iData.Key} |New Length =>{iData.Value.Count} !!!!!!!!!!!!");
                    // Yielding between amounts spreads the recursive walks across frames.
                    yield return new WaitForSeconds(0.01f);
                }
            }

            // Written once per start uid after all its amounts, including the amounts that needed
            // no repair.
            SimpleSaveTextFile.SaveFileBase(fileName, new MasuCaculateData().Set(data.Value).ToJson(),
                SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);
        }

        isOnCalculating = false;
        Debug.Log($"!!!!!!!!!!!! End Calculating !!!!!!!!!!!!");
        yield return null;
    }

    /// <summary>
    /// Builds PathData/{uid}.dat for each masu. It walks 30 steps collecting every reach, keeps
    /// amounts 16 to 30, and adds Entrance destinations found within each amount. It then trims
    /// each destination to a few routes and saves. The file layout is what CheckMasuPathCache reads
    /// back.
    /// </summary>
    private IEnumerator caculatePathForCacheData()
    {
        isOnCalculating = true;
        Debug.Log($"!!!!!!!!!!!! Start Calculating !!!!!!!!!!!!");
        yield return new WaitForSeconds(1);
        var allMasus = MasuSelecter.Instance.AllMasuList;
        var counter = 0;
        var total = allMasus.Count;
        foreach (var masu in allMasus)
        {
            // Inactive masu, and masu outside forceCheckMasuList when that list is non-empty, are
            // skipped but still counted toward progress.
            if (!masu.gameObject.activeInHierarchy ||
                (forceCheckMasuList.Count > 0 && !forceCheckMasuList.Contains(masu.uId)))
            {
                counter++;
                continue;
            }

            var fileName = Path.Combine("PathData", $"{masu.uId}.dat");
            // The island id later indexes currentCheckList, which has six entries, so it is
            // expected to be 0 to 5.
            int masuIsland = masu.GetIslandID();
            debugMovableMasuDictionary = new Dictionary<int, List<KeyValuePair<int, int[]>>>();

            dnextDic = new List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>>();

            // 30 is the largest amount stored, and a 30-deep walk also records every shorter count
            // along the way.
            debugCurrentMoveAmount = 30;
            var currentMasuInfo = new moveableMasuInfo()
            {
                masu = masu,
                lastMasu = null,
                path = new List<moveableMasuInfo>(),
                goDirectionFromCharacter = GoDirection.None,
            };

            debugMasuWithMoveStep(currentMasuInfo, null, debugCurrentMoveAmount);

            foreach (var newMasu in dnextDic)
            {
                var moveAmount = newMasu.Key.Value;
                // Only amounts above 15 are cached; shorter rolls always run live in
                // CalculateNextMovableMasu. The same destination can appear many times with
                // different routes here, and all of them are kept and grouped later.
                if (moveAmount > 15)
                {
                    var path = newMasu.Value;

                    if (debugMovableMasuDictionary.ContainsKey(moveAmount))
                    {
                        var targetAmount = debugMovableMasuDictionary[moveAmount];
                        targetAmount.Add(new KeyValuePair<int, int[]>(newMasu.Key.Key.uId,
                            newMasu.Value.path.Select(i => i.masu.uId).ToArray()));
                    }
                    else
                    {
                        debugMovableMasuDictionary.Add(moveAmount, new List<KeyValuePair<int, int[]>>()
                        {
                            new KeyValuePair<int, int[]>(newMasu.Key.Key.uId,
                                newMasu.Value.path.Select(i => i.masu.uId).ToArray())
                        });
                    }
                }
            }

            //先以大獎終點為優先
            for (var lootAmount = 16; lootAmount < 31; lootAmount++)
            {
                // Collects into dTargetNextDic the Entrance-type masu reachable within lootAmount
                // steps. Each one is filed under lootAmount whatever its own step count, since the
                // walk ends on entering an entrance.
                debugFindTargetMasuWithMoveStep(currentMasuInfo, null, lootAmount, "Entrance");

                if (dTargetNextDic.Count > 0)
                {
                    foreach (var newMasu in dTargetNextDic)
                    {
                        var targetInfo = newMasu.Value;

                        if (debugMovableMasuDictionary.ContainsKey(lootAmount))
                        {
                            // An entrance route is added only when no route to the same
                            // destination uid exists yet for this amount, so exact-count routes
                            // found earlier take precedence.
                            var isHit = false;
                            foreach (var oldMasu in debugMovableMasuDictionary[lootAmount])
                            {
                                if (oldMasu.Key == newMasu.Key.Key.uId)
                                {
                                    isHit = true;
                                    break;
                                }
                            }

                            if (!isHit)
                            {
                                debugMovableMasuDictionary[lootAmount].Add(new KeyValuePair<int, int[]>(
                                    newMasu.Key.Key.uId,
                                    newMasu.Value.path.Select(i => i.masu.uId).ToArray())
                                );
                            }
                        }
                        else
                        {
                            debugMovableMasuDictionary.Add(lootAmount, new List<KeyValuePair<int, int[]>>()
                            {
                                new KeyValuePair<int, int[]>(newMasu.Key.Key.uId,
                                    newMasu.Value.path.Select(i => i.masu.uId).ToArray())
                            });
                        }
                    }

                    // Cleared only after a non-empty pass, so results from one lootAmount are not
                    // filed under the next.
                    dTargetNextDic = new List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>>();
                }
            }


            // Second pass: for each amount, routes are grouped by destination and reduced to a
            // small kept set.
            var newValidPathData = new Dictionary<int, List<KeyValuePair<int, int[]>>>();
            foreach (var item in debugMovableMasuDictionary)
            {
                var pathgroup = new List<KeyValuePair<int, int[]>>();
                // templatePaths groups the routes by destination uid, keeping their order.
                var templatePaths = new Dictionary<int, List<KeyValuePair<int, int[]>>>();
                foreach (var itemPath in item.Value)
                {
                    if (templatePaths.ContainsKey(itemPath.Key))
                    {
                        templatePaths[itemPath.Key].Add(itemPath);
                    }
                    else
                    {
                        templatePaths.Add(itemPath.Key, new List<KeyValuePair<int, int[]>>() { itemPath });
                    }
                }

                foreach (var itemTemplatePaths in templatePaths)
                {
                    // Each pattern is tested as a substring of the comma-joined route uids. A
                    // matching route is kept and its pattern is removed, so each pattern admits at
                    // most one route per destination. The list is rebuilt for every destination.
                    var originFreePass = new List<string>()
                    {
                        "89,90", "90,89", "86,19", "19,86", "95,96",
                        "96,95", "127,144", "144,127", "126,143", "143,126", ",25",
                        ",56", ",113", ",139", ",160"
                    };

                    var defaultPaths = new List<KeyValuePair<int, int[]>>();
                    var validPaths = new List<KeyValuePair<int, int[]>>();
                    foreach (var originPath in itemTemplatePaths.Value)
                    {
                        var pathString = string.Join(",", originPath.Value);

                        var isIgnore = false;
                        var ignoreData = "";
                        foreach (var origin in originFreePass)
                        {
                            if (pathString.Contains(origin))
                            {
                                isIgnore = true;
                                ignoreData = origin;
                                break;
                            }
                        }

                        if (isIgnore)
                        {
                            validPaths.Add(originPath);
                            originFreePass.Remove(ignoreData);
                        }
                        else
                        {
                            defaultPaths.Add(originPath);
                        }
                    }

                    // The conflict pattern tied to the start masu's island is removed. For
                    // example, island 2 gives currentCheckList[2] = "86", leaving "95", "126" and
                    // "127". Islands 0 and 1 map to "-1", which removes nothing.
                    var confictPass = new List<string>() { "86", "95", "126", "127" };

                    var currentCheckList = new List<string>() { "-1", "-1", "86", "95", "127", "126" };

                    var currentFreePass = currentCheckList[masuIsland];

                    confictPass.RemoveAll(i => i == currentFreePass);

                    //只有沒有入場問題的才能取一組加入

                    foreach (var path in defaultPaths)
                    {
                        // The loop breaks after the first default route that contains none of the
                        // remaining conflict patterns, so at most one such route is added per
                        // destination. If every default route conflicts, only the pattern-matched
                        // routes remain.
                        var pathString = string.Join(",", path.Value);
                        var isHitConflict = false;
                        foreach (var conflict in confictPass)
                        {
                            if (pathString.Contains(conflict))
                            {
                                isHitConflict = true;
                                break;
                            }
                        }

                        if (!isHitConflict && !validPaths.Contains(path))
                        {
                            validPaths.Add(path);
                            break;
                        }
                    }

                    // Kept routes for all destinations are concatenated; a destination whose
                    // routes were all rejected disappears from this amount.
                    pathgroup = pathgroup.Concat(validPaths).ToList();
                }

                newValidPathData.Add(item.Key, pathgroup);
            }

            // Saved through the nested JSON classes at the bottom of the class, replacing any
            // earlier file for this start.
            SimpleSaveTextFile.SaveFileBase(fileName, new MasuCaculateData().Set(newValidPathData).ToJson(),
                SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);

            counter++;
            Debug.Log($"!!!!!!!!!!!! {counter}/{total} Calculating !!!!!!!!!!!!");
            // A short wait per start masu keeps the editor responsive during the long build.
            yield return new WaitForSeconds(0.05f);
        }

        Debug.Log($"!!!!!!!!!!!! End Calculating !!!!!!!!!!!!");
        isOnCalculating = false;
        yield return null;
    }

    /// <summary>
    /// Power set by bitmask: each index from 0 to 2^n - 1 selects the elements whose bit is set.
    /// For {a, b, c} that gives 8 arrays; index 5 (binary 101) yields [a, c] and index 0 yields an
    /// empty array. 1 &lt;&lt; n is an int shift, so this holds for up to 30 elements. A null
    /// source returns null rather than an empty sequence.
    /// </summary>
    public static IEnumerable<T[]> Combinations<T>(IEnumerable<T> source)
    {
        if (source == null)
        {
            return null;
        }

        var data = source.ToArray();
        return Enumerable.Range(0, 1 << (data.Length)).Select(index =>
            data.Where((v, i) => ((index & (1 << i)) != 0)).ToArray());
    }

    /// <summary>
    /// Rewrites each cached start's table to PathData, keeping only amounts above 15 and logging
    /// every amount's route count. It runs synchronously and does not check isOnCalculating.
    /// </summary>
    public void ConvertDataToSimpleData()
    {
        foreach (var data in masuCacheDic)
        {
            var fileName = Path.Combine("PathData", $"{data.Key}.dat");

            var temp = new Dictionary<int, List<KeyValuePair<int, int[]>>>();
            foreach (var itemData in data.Value)
            {
                Debug.Log($"{itemData.Key} | {itemData.Value.Count}");
                if (itemData.Key > 15)
                {
                    temp.Add(itemData.Key, itemData.Value);
                }
            }

            SimpleSaveTextFile.SaveFileBase(fileName, new MasuCaculateData().Set(temp).ToJson(),
                SimpleDirRoot.StreamingAssetsPath, SimpleFileActionTypes.Byte);
        }
    }

    /// <summary>
    /// Depth of the most recent cache-building walk, set by both build coroutines.
    /// </summary>
    public int debugCurrentMoveAmount;

    /// <summary>
    /// Amount mapped to a list of (destination uid, route uids), rebuilt for each start masu during
    /// the build.
    /// </summary>
    private Dictionary<int, List<KeyValuePair<int, int[]>>> debugMovableMasuDictionary =
        new Dictionary<int, List<KeyValuePair<int, int[]>>>();


    /// <summary>
    /// Same recursion as getCurrentMoveableMasuWithMoveStep, but every reach is appended to
    /// dnextDic without removing duplicates. Each recursion level adds one step, and LootCount 0
    /// stops the branch.
    /// </summary>
    private void debugMasuWithMoveStep(moveableMasuInfo startMasu, moveableMasuInfo FromMasu, int LootCount)
    {
        if (LootCount == 0)
            return;
        var tempNewList =
            getDirections(startMasu, FromMasu?.masu);

        for (var index = 0; index < tempNewList.Count; index++)
        {
            debugAddNextMovableMasu(tempNewList[index]);

            debugMasuWithMoveStep(tempNewList[index], tempNewList[index].lastMasu, LootCount - 1);
        }
    }

    private void debugAddNextMovableMasu(moveableMasuInfo masuInfo)
    {
        if (masuInfo != null)
        {
            // Keyed like nextMovableMasuDictionary, but because dnextDic is a list, repeated
            // (masu, count) pairs with different routes all survive.
            var key = new KeyValuePair<Masu, int>(masuInfo.masu, masuInfo.path.Count);

            dnextDic.Add(new KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>(key, masuInfo));
        }
    }

    private List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>> dnextDic =
        new List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>>();

    /// <summary>
    /// Depth-limited search for a masu type. When one child of a node matches, it is recorded and
    /// the search of that node returns, so the node's remaining children are neither explored nor
    /// recorded. The parent level carries on with its own remaining children.
    /// </summary>
    private void debugFindTargetMasuWithMoveStep(moveableMasuInfo startMasu, moveableMasuInfo FromMasu, int LootCount,
        string targetMasuType)
    {
        if (LootCount == 0)
            return;
        var tempNewList =
            getDirections(startMasu, FromMasu?.masu);

        for (var index = 0; index < tempNewList.Count; index++)
        {
            if (debugAddTargetNextMovableMasu(tempNewList[index], targetMasuType))
            {
                return;
            }

            debugFindTargetMasuWithMoveStep(tempNewList[index], tempNewList[index].lastMasu, LootCount - 1,
                targetMasuType);
        }
    }

    private bool debugAddTargetNextMovableMasu(moveableMasuInfo masuInfo, string targetMasuType)
    {
        if (masuInfo != null)
        {
            // Matching is a substring test on the enum name, so "Entrance" accepts every member
            // whose name contains that text. The method returns true only when something was
            // recorded.
            var type = masuInfo.masu.masuType.ToString();
            if (!type.Contains(targetMasuType))
                return false;

            var key = new KeyValuePair<Masu, int>(masuInfo.masu, masuInfo.path.Count);

            dTargetNextDic.Add(new KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>(key, masuInfo));
            return true;
        }

        return false;
    }

    private List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>> dTargetNextDic =
        new List<KeyValuePair<KeyValuePair<Masu, int>, moveableMasuInfo>>();

    /// <summary>
    /// When non-empty, limits the cache build to these masu uids.
    /// </summary>
    public List<int> forceCheckMasuList = new List<int>();

    /// <summary>
    /// Start uid mapped to move amount, then to a list of (destination uid, route uids). A route
    /// lists the steps after the start and ends at the destination.
    /// </summary>
    public Dictionary<int, Dictionary<int, List<KeyValuePair<int, int[]>>>> masuCacheDic =
        new Dictionary<int, Dictionary<int, List<KeyValuePair<int, int[]>>>>();

    /// <summary>
    /// Parsed cache file per start uid. It survives LoadCacheData, which resets only masuCacheDic.
    /// </summary>
    public Dictionary<int, MasuCaculateData> masuCacheCaculateData = new Dictionary<int, MasuCaculateData>();

    /// <summary>
    /// Raw file text per uid, filled by DoDataParse.
    /// </summary>
    public Dictionary<int, string> masuRawDataCache = new Dictionary<int, string>();

    /// <summary>
    /// Re-entry guard for LoadCacheData; DoDataParse also clears it.
    /// </summary>
    public bool IsOnLoadingCaculateData;
    public bool UseQuickCaculateData;

    /// <summary>
    /// Only discards masuCacheDic. The next CheckMasuPathCache for a start reads its file again but
    /// reuses the parsed data already in masuCacheCaculateData. The loading flag is set and cleared
    /// within this one call.
    /// </summary>
    public void LoadCacheData()
    {
        if (IsOnLoadingCaculateData)
        {
            return;
        }

        IsOnLoadingCaculateData = true;
        masuCacheDic = new Dictionary<int, Dictionary<int, List<KeyValuePair<int, int[]>>>>();

        IsOnLoadingCaculateData = false;
    }


    /// <summary>
    /// Reads PathData/{uid}.dat from StreamingAssets and resolves the promise with (uid, text).
    /// </summary>
    private IEnumerator load_single_rawData(Promise<KeyValuePair<int, string>> promise, int targetDataId)
    {
        var fileName = Path.Combine("PathData", $"{targetDataId}.dat");

        // On Android, StreamingAssets sit inside the package and are read through UnityWebRequest
        // rather than file IO; Switch takes the same path.
        if (Application.platform == RuntimePlatform.Android ||
            Application.platform == RuntimePlatform.Switch)
        {
            var finalPath = Path.Combine(Application.streamingAssetsPath, fileName);
            if (Application.platform == RuntimePlatform.Switch)
            {
                finalPath = "file:///" + finalPath.Replace("/rom:/", "rom:/");
            }

            using var webRequest = UnityWebRequest.Get($"{finalPath}");

            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            // The downloaded text is resolved as it stands; the request result is not inspected.
            var currentValue = new KeyValuePair<int, string>(targetDataId, webRequest.downloadHandler.text);
            promise.Resolve(currentValue);
        }
        else
        {
            // Other platforms read the file synchronously, and the promise resolves without any
            // yield.
            var data = SimpleSaveTextFile.ReadFileBase(fileName, SimpleDirRoot.StreamingAssetsPath,
                SimpleFileActionTypes.Byte);

            var currentValue = new KeyValuePair<int, string>(targetDataId, data);
            promise.Resolve(currentValue);
        }
    }


    /// <summary>
    /// Fetches a URL and resolves (masuUid, text) once the request has finished.
    /// </summary>
    private IEnumerator loadCache_promise(Promise<KeyValuePair<int, string>> promise, int masuUid, string fileName)
    {
        using (var webRequest = UnityWebRequest.Get(fileName))
        {
            // Request and wait for the desired page.
            yield return webRequest.SendWebRequest();
            var currentValue = new KeyValuePair<int, string>(masuUid, webRequest.downloadHandler.text);
            promise.Resolve(currentValue);
        }

        yield return null;
    }

    /// <summary>
    /// Copies the loaded pairs into masuRawDataCache and ends the loading state. Dictionary.Add
    /// throws if a uid is already present.
    /// </summary>
    private IEnumerator DoDataParse(IEnumerable<KeyValuePair<int, string>> data)
    {
        foreach (var keyValuePair in data)
        {
            masuRawDataCache.Add(keyValuePair.Key, keyValuePair.Value);
        }

        IsOnLoadingCaculateData = false;

        yield return null;
    }


    /// <summary>
    /// Resolves with true at once; nothing is built.
    /// </summary>
    private IEnumerator makeCache(Promise<bool> promise, int masuId)
    {
        promise.Resolve(true);

        yield return null;
    }

    /// <summary>
    /// Publishes the singleton before anything else runs, then starts pre-filling the hint pool.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        StartCoroutine(createDefaultHints());
    }

    /// <summary>
    /// Creates 150 hidden markers, one every 0.005 s (at least 0.75 s in all), then releases them
    /// all, so the pool holds ready objects for AddNewMoveableMasu.
    /// </summary>
    IEnumerator createDefaultHints()
    {
        int amount = 150;
        var tmp = new List<GameObject>();

        for (int i = 0; i < amount; i++)
        {
            var newObj = MoveableHintObject.LoadOrCreate();
            newObj.SetActive(false);
            tmp.Add(newObj);
            yield return new WaitForSeconds(0.005f);
        }

        for (int i = 0; i < amount; i++)
        {
            MoveableHintObject.Release(tmp[i]);
        }
    }

    /// <summary>
    /// Switches the camera to its explore-map state. When allowLog is on, it logs each
    /// AutoMoveDictionary route as one character per step direction; steps with None add nothing.
    /// </summary>
    public void ShowDirectionsByMasu()
    {
        DRAGameMaster.Instance.mainGameCameraStateMachine.ChangeToExploreMapState();

        if (allowLog)
            Debug.Log("----------------------");
        foreach (var MoveMasu in AutoMoveDictionary.Keys)
        {
            string path = "";
            foreach (moveableMasuInfo masuInfo in AutoMoveDictionary[MoveMasu])
            {
                switch (masuInfo.goDirectionFromCharacter)
                {
                    case GoDirection.Up:
                        path += "上";
                        break;
                    case GoDirection.Down:
                        path += "下";
                        break;
                    case GoDirection.Left:
                        path += "左";
                        break;
                    case GoDirection.Right:
                        path += "右";
                        break;
                    default:
                        break;
                }
            }

            if (allowLog)
                Debug.Log(MoveMasu.gameObject.name + "||" + path);
        }
    }

    /// <summary>
    /// Does nothing when no hints exist. Otherwise it shows off-screen arrows pointing at every
    /// hint transform, or clears them, and toggles the hint objects themselves.
    /// </summary>
    public void EnableShowDirections(bool enable)
    {
        if (allHints.Count > 0)
        {
            if (OffScreenArrowMarker.Instance)
            {
                if (enable)
                    OffScreenArrowMarker.Instance.ShowArrowMarker(allHints.Select(item => item.transform).ToList());
                else
                    OffScreenArrowMarker.Instance.CloearAllArrowMarker();
            }

            foreach (GameObject hintObj in allHints)
                hintObj.SetActive(enable);
        }
    }

    /// <summary>
    /// Returns a copy so callers can change the list without touching AutoMoveDictionary; returns
    /// null when the masu has no route.
    /// </summary>
    public List<moveableMasuInfo> GetTargetAutoMovePath(Masu hitMasu)
    {
        if (AutoMoveDictionary.ContainsKey(hitMasu))
        {
            return AutoMoveDictionary[hitMasu].ToList();
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Rolls of 16 to 30 show a "calculating" modal, run the calculation and close the modal once
    /// it ends. Other amounts calculate straight away.
    /// </summary>
    public IEnumerator DoCalculateNextMovableMasu(int moveAmount)
    {
        if (moveAmount > 15 && moveAmount <= 30)
        {
            var currentLanguage = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(
                LanguageDataGroup.IkuseiAll
                , "calculating");
            Browser.ShowModal($"SimpleMessageModal?Message={currentLanguage}",
                null);
            // moveAmount / 30 is integer division, so rolls of 16 to 29 give 0 and wait 0.15 s,
            // while 30 gives 1 and waits 0.5 s.
            yield return new WaitForSeconds(Mathf.Max(0.5f * (moveAmount / 30), 0.15f));
            // The calculation runs on the player's moveDirectionHint, while the wait polls this
            // instance's isOnCalculating.
            DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(moveAmount);
            yield return new WaitUntil(() => !isOnCalculating);
            SimpleMessageModal.Instance.DoClose();
            SimpleGuideController.Instance.SkipHideGuideOnce();
        }
        else
        {
            DRAGameMaster.Instance.Player.moveDirectionHint.CalculateNextMovableMasu(moveAmount);
        }
    }

    /// <summary>
    /// Uses nextMovableMasuDictionary as the last calculation left it and does no walk of its own,
    /// so a calculation must have run first.
    /// </summary>
    public void CheckNewStopMasuAndShowDirection()
    {
        RemoveAllHint();
        CheckNewMovableMasu(DRAGameMaster.Instance.canMoveAmount);
        ShowDirectionsByMasu();
    }


    /// <summary>
    /// Rebuilds the moveable list from the stored routes, drops null entries, and re-enables marker
    /// spawning for the next pass.
    /// </summary>
    public void CheckNewMovableMasu(int checkMoveAmount)
    {
        currentMoveableMasuList = new List<moveableMasuInfo>();

        addCurrentMoveableMasuWithMoveStep(checkMoveAmount);

        currentMoveableMasuList.RemoveAll(item => item == null);
        skipSpawnHint = false;
    }

    /// <summary>
    /// Fills nextMovableMasuDictionary for a roll of maxLootCount from startMasu, or from the
    /// player's current stop. replaceLast controls whether lastCalculateMasuAmount is updated. A
    /// call made while another calculation is running returns without doing anything.
    /// </summary>
    public void CalculateNextMovableMasu(int maxLootCount, bool replaceLast = true, Masu startMasu = null)
    {
        if (isOnCalculating)
        {
            return;
        }

        isOnCalculating = true;
        // Refreshes the masu list before walking; the returned list is not used here.
        MasuSelecter.Instance.GetAllMasuList();

        if (replaceLast)
        { 
            lastCalculateMasuAmount = maxLootCount;
        }


        var startup = startMasu == null ? DRAGameMaster.Instance.Player.currentStopMasu : startMasu;

        // Both dictionaries are reset before choosing a branch, so routes from an earlier roll
        // never mix with this one.
        AutoMoveDictionary = new Dictionary<Masu, List<moveableMasuInfo>>();

        nextMovableMasuDictionary = new Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo>();

        var currentMasuInfo = new moveableMasuInfo()
        {
            masu = startup,
            lastMasu = null,
            path = new List<moveableMasuInfo>(),
            goDirectionFromCharacter = GoDirection.None,
        };

        // Only on the main map are long rolls read from the cache. Everywhere else, and for
        // rolls of 15 or less, the full walk runs live. isOnCalculating is cleared by the
        // coroutine, not here.
        if (maxLootCount > 15 &&
            DRAGameMaster.Instance.mapLoader.CurrentMapName == MapName.MainMap)
        {
            StartCoroutine(CheckMasuPathCache(startup, maxLootCount));
            return;
        }

        // The live walk is synchronous, so the flag can be cleared right after it.
        getCurrentMoveableMasuWithMoveStep(currentMasuInfo, null, maxLootCount);
        isOnCalculating = false;
    }

    /// <summary>
    /// True when the current cached destination is a boss type; GetPathData reads it to decide
    /// whether a route through a boss is kept.
    /// </summary>
    private bool doCheckBossMasu;

    /// <summary>
    /// Loads the start's cache file on a miss, then rebuilds each destination's first legal route
    /// into nextMovableMasuDictionary and clears isOnCalculating at the end.
    /// </summary>
    private IEnumerator CheckMasuPathCache(Masu masu, int maxLootCount)
    {
        // On a miss the file is fetched through a promise, and the coroutine waits until the Done
        // callback has stored the text.
        if (!masuCacheDic.ContainsKey(masu.uId))
        {
            KeyValuePair<int, string> rawData = new KeyValuePair<int, string>();
            var onLoadRaw = true;
            {
                var getDataOperator = new Promise<KeyValuePair<int, string>>();
                PromiseEx.AsPromise(load_single_rawData(getDataOperator, masu.uId));
                getDataOperator.Done((res) =>
                {
                    rawData = res;
                    onLoadRaw = false;
                });
            }

            yield return new WaitUntil(() => !onLoadRaw);

            if (!masuCacheCaculateData.ContainsKey(masu.uId))
            {
                masuCacheCaculateData.Add(masu.uId,
                    JsonUtility.FromJson<MasuCaculateData>(rawData.Value));
            }
        }

        // Index maxLootCount - 16 assumes the file holds one entry per amount from 16 upward, in
        // order; a roll of 20 reads element 4.
        var currentMasuResult =
            new PathCaculateData().Load(masuCacheCaculateData[masu.uId]
                .AllMoveamountResult[maxLootCount - 16]);
        if (currentMasuResult.Key != -1)
        {
            if (!masuCacheDic.ContainsKey(masu.uId))
            {
                masuCacheDic.Add(masu.uId, new Dictionary<int, List<KeyValuePair<int, int[]>>>());
                masuCacheDic[masu.uId].Add(currentMasuResult.Key, currentMasuResult.Value);
            }
            else
            {
                if (!masuCacheDic[masu.uId].ContainsKey(currentMasuResult.Key))
                {
                    masuCacheDic[masu.uId].Add(currentMasuResult.Key, currentMasuResult.Value);
                }
            }
        }

        yield return new WaitForSeconds(0.01f);
        Debug.Log($"Masu uId:{masu.uId} | Check Move Amout:{maxLootCount}");
        // The amount must be in masuCacheDic by now. When the entry above had Key -1, nothing was
        // added and this lookup throws KeyNotFoundException.
        var maxCount = masuCacheDic[masu.uId][maxLootCount].Count;

        // Routes are grouped by destination uid in file order, so the first route for a
        // destination is tried first.
        var paths = new Dictionary<int, List<int[]>>();
        var tempKeyID = 0;
        for (var index = 0; index < maxCount; index++)
        {
            tempKeyID = masuCacheDic[masu.uId][maxLootCount][index].Key;
            if (!paths.ContainsKey(tempKeyID))
            {
                paths.Add(tempKeyID, new List<int[]>()
                {
                    masuCacheDic[masu.uId][maxLootCount][index].Value
                });
            }
            else
            {
                paths[tempKeyID].Add(masuCacheDic[masu.uId][maxLootCount][index].Value);
            }
        }

        var allMoveableMasuUids = paths.Keys.ToList();

        // The filter removes each uid when it matches, so only the first masu with a given uid is
        // used. The lazy query is enumerated once, by the foreach below.
        var availableMasus =
            MasuSelecter.Instance.AllMasuList.Where(i =>
                {
                    if (allMoveableMasuUids.Contains(i.uId))
                    {
                        allMoveableMasuUids.Remove(i.uId);
                        return true;
                    }

                    return false;
                });

        var oldList = new List<int>();

        foreach (var iteratorMasu in availableMasus)
        {
            var pathKey = iteratorMasu.uId;

            // Destination types from BattleBoss_1 through BattleBoss_60 count as bosses.
            doCheckBossMasu =
                isIncludeParticularMasu(iteratorMasu.masuType, MasuType.BattleBoss_1, MasuType.BattleBoss_60);


            foreach (var path in paths[pathKey])
            {
                var goal = iteratorMasu;
                // Once a destination has a non-empty route, its remaining routes are skipped.
                if (oldList.Contains(goal.uId))
                {
                    break;
                }

                if (IsPathDataContainIllegalMasu(
                        iteratorMasu.masuType, path.ToList()))
                {
                    continue;
                }

                // A fresh start info is created per route because GetPathData appends every step
                // into its path list.
                var currentMasuInfo = new moveableMasuInfo()
                {
                    masu = masu,
                    lastMasu = null,
                    path = new List<moveableMasuInfo>(),
                    goDirectionFromCharacter = GoDirection.None,
                };


                // path.ToList gives GetPathData a copy to consume from the front, leaving the
                // cached array intact.
                var finalData = GetPathData(currentMasuInfo, path.ToList()
                    , currentMasuInfo.path);
                finalData.masu = goal;

                // With more than one step, the direction and lastMasu come from the final step.
                // With exactly one step they stay as GetPathData returned them: direction None and
                // no lastMasu.
                if (finalData.path.Count > 1)
                {
                    finalData.goDirectionFromCharacter = finalData.path.Last().goDirectionFromCharacter;
                    finalData.lastMasu = finalData.path[finalData.path.Count - 1];
                }


                if (finalData.path.Count > 0)
                {
                    oldList.Add(pathKey);
                }

                // The key carries the step count. A 20-step route becomes (goal, 20), which
                // addCurrentMoveableMasuWithMoveStep(20) accepts outright; a shorter route is
                // accepted there only for Entrance or BattleBoss destinations.
                var newKey = new KeyValuePair<Masu, int>(goal, finalData.path.Count);
                if (!nextMovableMasuDictionary.ContainsKey(newKey))
                {
                    nextMovableMasuDictionary.Add(newKey, finalData);
                }
            }
        }

        isOnCalculating = false;
    }

    /// <summary>
    /// Returns true when the route passes through a uid with no masu, through any entrance, or
    /// through a boss of a different type from the destination.
    /// </summary>
    private bool IsPathDataContainIllegalMasu(MasuType moveableMasuType, List<int> pathData)
    {
        var masuPath = pathData.Select(i =>
            DRAGameMaster.Instance.mapLoader.masuSelecter.AllMasuList.Find(x =>
            {
                return x.uId == i;
            })).ToArray();

        MasuSelecter.Instance.GetUnlockIslands();

        // i starts at Length - 1, so every element except the last is checked. For 5 uids, indices
        // 0 to 3 are tested and the destination is exempt; a single-uid route tests nothing.
        for (int i = masuPath.Length - 1, iLength = 0; iLength < i; iLength++)
        {
            var item = masuPath[iLength];
            if (item == null)
            {
                return true;
            }

            var isHit = item.masuType == moveableMasuType;

            var isMeetBoss = isIncludeParticularMasu(item.masuType, MasuType.BattleBoss_1, MasuType.BattleBoss_60);
            var isMeetEntrance = isIncludeParticularMasu(item.masuType, MasuType.Entrance_1, MasuType.Entrance_5);

            // Parsed as (isMeetBoss && !isHit) || isMeetEntrance: an intermediate boss passes only
            // when its type equals the destination's, while any intermediate entrance rejects the
            // route.
            if (isMeetBoss && !isHit || isMeetEntrance)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Inclusive comparison on enum values, so it depends on the declaration order of MasuType.
    /// </summary>
    private bool isIncludeParticularMasu(MasuType start, MasuType min, MasuType max)
    {
        return start >= min && start <= max;
    }

    /// <summary>
    /// Same live walk as CalculateNextMovableMasu, but it takes no busy flag, never uses the cache,
    /// leaves lastCalculateMasuAmount unchanged and runs on any map.
    /// </summary>
    public void CalculateAllNextMovableMasu(int maxLootCount,
        Masu startMasu = null)
    {
        var startup = startMasu == null ? DRAGameMaster.Instance.Player.currentStopMasu :
            startMasu; //startMasu == null => use target Masu to calculate
        AutoMoveDictionary = new Dictionary<Masu, List<moveableMasuInfo>>();
        nextMovableMasuDictionary = new Dictionary<KeyValuePair<Masu, int>, moveableMasuInfo>();

        var currentMasuInfo = new moveableMasuInfo()
        {
            masu = startup,
            lastMasu = null,
            path = new List<moveableMasuInfo>(),
            goDirectionFromCharacter = GoDirection.None,
        };

        getCurrentMoveableMasuWithMoveStep(currentMasuInfo, null, maxLootCount);
    }

    /// <summary>
    /// Depth-first walk limited to LootCount steps. Each child is recorded before recursing, so
    /// every intermediate step count is stored too. The child's lastMasu (the road node before it,
    /// if any) becomes the from-masu that blocks turning back.
    /// </summary>
    public void getCurrentMoveableMasuWithMoveStep(moveableMasuInfo startMasu, moveableMasuInfo FromMasu, int LootCount)
    {
        if (LootCount == 0)
            return;
        var tempNewList =
            getDirections(startMasu, FromMasu == null ? null : FromMasu.masu);

        for (var index = 0; index < tempNewList.Count; index++)
        {
            AddNextMovableMasu(tempNewList[index]);

            getCurrentMoveableMasuWithMoveStep(tempNewList[index], tempNewList[index].lastMasu, LootCount - 1);
        }
    }

    public List<moveableMasuInfo> getDirections(moveableMasuInfo startMasu, Masu FromMasu)
    {
        List<moveableMasuInfo> nextInfo = new List<moveableMasuInfo>();

        // Expansion stops at a boss, and at an entrance unless it is the walk's start (FromMasu
        // null), so routes end on entering these types while a walk that begins on an entrance
        // still fans out.
        if (startMasu != null)
            if (startMasu.masu.masuType.ToString().Contains("BattleBoss") ||
                (FromMasu != null && startMasu.masu.masuType.ToString().Contains("Entrance")))
            {
                return nextInfo;
            }

        // A neighbour equal to FromMasu is skipped, which blocks immediate reversal only; longer
        // loops remain possible but are bounded by the depth.
        if (startMasu.masu.upPath != null && startMasu.masu.upPath != FromMasu)
        {
            // Each direction copies the parent's path, so sibling branches never share a list.
            var directionMasuList = startMasu.path.ToList();

            moveableMasuInfo tmp = new moveableMasuInfo();
            // A road neighbour is passed through by GetNextMasu and does not count as a step; if
            // the road dead-ends, GetNextMasu returns null and the direction is dropped.
            if (startMasu.masu.upPath.GetMasuType() == MasuType.Road)
                tmp =
                    GetNextMasu(startMasu.masu.upPath, GoDirection.Up, startMasu);
            else
            {
                tmp.masu = startMasu.masu.upPath;
                tmp.goDirectionFromCharacter = GoDirection.Up;
                tmp.lastMasu = startMasu;
            }

            if (tmp != null)
            {
                directionMasuList.Add(tmp);
                tmp.path = directionMasuList;
                nextInfo.Add(tmp);
            }
        }

        if (startMasu.masu.downPath != null && startMasu.masu.downPath != FromMasu)
        {
            var directionMasuList = startMasu.path.ToList();
            moveableMasuInfo tmp = new moveableMasuInfo();
            if (startMasu.masu.downPath.GetMasuType() == MasuType.Road)
                tmp =
                    GetNextMasu(startMasu.masu.downPath, GoDirection.Down, startMasu);
            else
            {
                tmp.masu = startMasu.masu.downPath;
                tmp.goDirectionFromCharacter = GoDirection.Down;
                tmp.lastMasu = startMasu;
            }

            if (tmp != null)
            {
                directionMasuList.Add(tmp);
                tmp.path = directionMasuList;
                nextInfo.Add(tmp);
            }
        }

        if (startMasu.masu.leftPath != null && startMasu.masu.leftPath != FromMasu)
        {
            var directionMasuList = startMasu.path.ToList();
            moveableMasuInfo tmp = new moveableMasuInfo();
            if (startMasu.masu.leftPath.GetMasuType() == MasuType.Road)
                tmp =
                    GetNextMasu(startMasu.masu.leftPath, GoDirection.Left, startMasu);
            else
            {
                tmp.masu = startMasu.masu.leftPath;
                tmp.goDirectionFromCharacter = GoDirection.Left;
                tmp.lastMasu = startMasu;
            }

            if (tmp != null)
            {
                directionMasuList.Add(tmp);
                tmp.path = directionMasuList;
                nextInfo.Add(tmp);
            }
        }

        if (startMasu.masu.rightPath != null && startMasu.masu.rightPath != FromMasu)
        {
            var directionMasuList = startMasu.path.ToList();
            moveableMasuInfo tmp = new moveableMasuInfo();
            if (startMasu.masu.rightPath.GetMasuType() == MasuType.Road)
                tmp =
                    GetNextMasu(startMasu.masu.rightPath, GoDirection.Right, startMasu);
            else
            {
                tmp.masu = startMasu.masu.rightPath;
                tmp.goDirectionFromCharacter = GoDirection.Right;
                tmp.lastMasu = startMasu;
            }

            if (tmp != null)
            {
                directionMasuList.Add(tmp);
                tmp.path = directionMasuList;
                nextInfo.Add(tmp);
            }
        }

        return nextInfo;
    }

    /// <summary>
    /// The first info stored for a (masu, step count) pair wins. getDirections tries up, down,
    /// left, right in that order, so the earliest route found in that order is the one kept.
    /// </summary>
    private void AddNextMovableMasu(moveableMasuInfo masuInfo)
    {
        var key = new KeyValuePair<Masu, int>(masuInfo.masu, masuInfo.path.Count);

        if (masuInfo != null && !nextMovableMasuDictionary.ContainsKey(key))
        {
            nextMovableMasuDictionary.Add(key, masuInfo);
        }
    }

    /// <summary>
    /// Rebuilds a route of moveableMasuInfo steps from a list of uids by matching each uid against
    /// the current masu's neighbours. It consumes pathUids from the front and recurses until none
    /// remain. The end result has direction None and its path is the shared data list.
    /// </summary>
    public moveableMasuInfo GetPathData(moveableMasuInfo startMasu, List<int> pathUids, List<moveableMasuInfo> data)
    {
        if (pathUids.Count > 0)
        {
            Masu dirMasu = startMasu.masu;
            var id = pathUids[0];
            var newStartMasu = new moveableMasuInfo() { lastMasu = startMasu };
            pathUids.RemoveAt(0);
            var isHit = false;
            // Neighbours are resolved through getDirectionMasu so road runs are skipped, as in the
            // live walk; the first direction in the order up, down, left, right that resolves to
            // the uid wins.
            if (dirMasu.upPath != null)
            {
                var tmp = getDirectionMasu(startMasu.masu.upPath, GoDirection.Up);

                if (tmp != null && tmp.uId == id)
                {
                    isHit = true;
                    dirMasu = tmp;
                    newStartMasu.goDirectionFromCharacter = GoDirection.Up;
                }
            }

            if (dirMasu.downPath != null && !isHit)
            {
                var tmp = getDirectionMasu(startMasu.masu.downPath, GoDirection.Down);

                if (tmp != null && tmp.uId == id)
                {
                    isHit = true;
                    dirMasu = tmp;
                    newStartMasu.goDirectionFromCharacter = GoDirection.Down;
                }
            }

            if (dirMasu.leftPath != null && !isHit)
            {
                var tmp = getDirectionMasu(startMasu.masu.leftPath, GoDirection.Left);

                if (tmp != null && tmp.uId == id)
                {
                    isHit = true;
                    dirMasu = tmp;
                    newStartMasu.goDirectionFromCharacter = GoDirection.Left;
                }
            }

            if (dirMasu.rightPath != null && !isHit)
            {
                var tmp = getDirectionMasu(startMasu.masu.rightPath, GoDirection.Right);

                if (tmp != null && tmp.uId == id)
                {
                    isHit = true;
                    dirMasu = tmp;
                    newStartMasu.goDirectionFromCharacter = GoDirection.Right;
                }
            }

            // Every step is added to the same data list, so each step's path is the complete route
            // once the recursion ends. When no neighbour matches the uid, the step keeps the
            // current masu.
            data.Add(newStartMasu);
            newStartMasu.masu = dirMasu;
            newStartMasu.path = data;

            // Leaving a boss ends the route after this step. Unless the destination is itself a
            // boss (doCheckBossMasu), data is swapped for an empty list, so the returned route is
            // empty and the caller does not lock in this destination.
            if (startMasu != null && startMasu.masu.masuType.ToString().Contains("BattleBoss"))
            {
                pathUids.Clear();
                if (!doCheckBossMasu)
                {
                    data = new List<moveableMasuInfo>();
                }
            }

            return GetPathData(newStartMasu, pathUids, data);
        }
        else
        {
            return new moveableMasuInfo() { goDirectionFromCharacter = GoDirection.None, path = data };
        }
    }

    /// <summary>
    /// Follows a road from start in direction dir until it reaches a non-road masu. A non-road
    /// start is returned as is, and null comes back when every direction is exhausted.
    /// </summary>
    public Masu getDirectionMasu(Masu start, GoDirection dir, bool isChangeDir = false)
    {
        Masu returnMasu = null;
        if (start == null)
            return null;
        if (start.masuType != MasuType.Road)
            return start;

        List<GoDirection> dirList = new List<GoDirection>
        {
            GoDirection.Up,
            GoDirection.Down,
            GoDirection.Left,
            GoDirection.Right
        };


        while (true)
        {
            if (dirList.Count == 0)
            {
                return null;
            }

            switch (dir)
            {
                case GoDirection.Down:
                    if (start.downPath != null)
                        return getDirectionMasu(start.downPath, GoDirection.Down);
                    else
                    {
                        // The first blocked turn also removes the reverse direction, so the walk
                        // never doubles back. For example, moving Down with no downPath removes Up
                        // and Down, then tries Left and then Right. The flag is not passed into
                        // the recursion, so each new road node allows one fresh change of
                        // direction.
                        if (!isChangeDir)
                        {
                            dirList.Remove(GoDirection.Up);
                            isChangeDir = true;
                        }

                        dirList.Remove(dir);
                        if (dirList.Count > 0) dir = dirList[0];
                    }

                    break;
                case GoDirection.Up:
                    if (start.upPath != null)
                        return getDirectionMasu(start.upPath, GoDirection.Up);
                    else
                    {
                        if (!isChangeDir)
                        {
                            dirList.Remove(GoDirection.Down);
                            isChangeDir = true;
                        }

                        dirList.Remove(dir);
                        if (dirList.Count > 0) dir = dirList[0];
                    }

                    break;
                case GoDirection.Left:
                    if (start.leftPath != null)
                        return getDirectionMasu(start.leftPath, GoDirection.Left);
                    else
                    {
                        if (!isChangeDir)
                        {
                            dirList.Remove(GoDirection.Right);
                            isChangeDir = true;
                        }

                        dirList.Remove(dir);
                        if (dirList.Count > 0) dir = dirList[0];
                    }

                    break;
                case GoDirection.Right:
                    if (start.rightPath != null)
                        return getDirectionMasu(start.rightPath, GoDirection.Right);
                    else
                    {
                        if (!isChangeDir)
                        {
                            dirList.Remove(GoDirection.Left);
                            isChangeDir = true;
                        }

                        dirList.Remove(dir);
                        if (dirList.Count > 0) dir = dirList[0];
                    }

                    break;
                // None, or any other value, returns null.
                default:
                    return returnMasu;
            }
        }
    }


    /// <summary>
    /// Turns stored routes into moveable destinations. With LootCount 4, a route of exactly 4 steps
    /// is accepted, a route of 2 steps is accepted only when it ends on an Entrance or BattleBoss
    /// masu, and a route of 5 steps is ignored. An entry with zero steps is never accepted as a
    /// shorter route.
    /// </summary>
    private void addCurrentMoveableMasuWithMoveStep(int LootCount)
    {
        #region local var

        bool isMeetingBoss;

        #endregion

        foreach (var moveableMasu in nextMovableMasuDictionary)
        {
            var pathCount = moveableMasu.Key.Value;
            var goalMasuInfo = moveableMasu.Value;


            if (pathCount <= LootCount)
            {
                if (pathCount == LootCount)
                {
                    AddNewMoveableMasu(goalMasuInfo);

                    // AutoMoveDictionary keeps the first route seen for each masu, in dictionary
                    // enumeration order.
                    if (!AutoMoveDictionary.ContainsKey(goalMasuInfo.masu))
                    {
                        AutoMoveDictionary.Add(goalMasuInfo.masu, goalMasuInfo.path);
                    }
                }
                else
                {
                    var type = goalMasuInfo.masu.masuType.ToString();
                    isMeetingBoss = type.Contains("BattleBoss");
                    if ((type.Contains("Entrance") || isMeetingBoss) && pathCount > 0)
                    {
                        AddNewMoveableMasu(goalMasuInfo);

                        if (!AutoMoveDictionary.ContainsKey(goalMasuInfo.masu))
                        {
                            AutoMoveDictionary.Add(goalMasuInfo.masu, goalMasuInfo.path);
                        }
                    }
                }
            }
        }
    }

    public void ReCalcuateNextMoveableMasu()
    {
        RemoveAllHint();
        CalculateNextMovableMasu(lastCalculateMasuAmount);
    }

    /// <summary>
    /// Picks masuCnt distinct destinations for NPCs from the stored routes. Each comes with its
    /// route and its step count as the distance to the player. dicePower is used as a modulus
    /// divisor, so it must be non-zero.
    /// </summary>
    public List<MapDataLoader.NowActiveNpcInfo> GetRandomNPCMasu(int masuCnt, int dicePower = 1)
    {
        var masuSelector = DRAGameMaster.Instance.mapLoader.masuSelecter;
        List<Masu> goalMasuList = new List<Masu>();
        List<MapDataLoader.NowActiveNpcInfo> paths = new List<MapDataLoader.NowActiveNpcInfo>();

        for (int i = 0; i < masuCnt; i++)
        {
            int changeRoleIndex = 0;
            Masu rolePisition = null;
            // Candidates must allow NPCs by type, not already be chosen, not be the player's stop,
            // and not have "npcchallenge" in their name. Their step count must also be a multiple
            // of dicePower (dicePower 2 keeps 2, 4, 6 and so on). They are sorted by step count,
            // shortest first.
            List<KeyValuePair<Masu, int>> keyPosis = nextMovableMasuDictionary.Keys
                .Where(x => masuSelector.GetMasuDataByMasuType(x.Key.masuType).AllowSetNpc).Where(x =>
                    !goalMasuList.Contains(x.Key))
                .Where(x => DRAGameMaster.Instance.Player.currentStopMasu != x.Key).Where(x =>
                    !x.Key.name.Contains("npcchallenge")).Where(x => nextMovableMasuDictionary[x].path.Count % dicePower == 0).ToList().OrderBy(x => x.Value).ToList();

            List<KeyValuePair<Masu, int>> finalList = new List<KeyValuePair<Masu, int>>();
            foreach (var item in keyPosis)
            {
                // Masu on an island whose fog object exists and is active are excluded. Only the
                // first, and so shortest, entry of each masu is kept.
                if (!DRAGameMaster.Instance.mapLoader.fogCache.ContainsKey(item.Key.GetIslandID())||!DRAGameMaster.Instance.mapLoader.fogCache[item.Key.GetIslandID()].activeSelf)
                {
                    if (!finalList.Select(x => x.Key).Contains(item.Key))
                    {
                        finalList.Add(item);    
                    }
                }
            }
            
            // Random.Range with ints excludes its upper bound. With no candidates it returns 0,
            // which equals the count, so this pick is skipped with a warning and fewer than
            // masuCnt entries come back.
            changeRoleIndex = Random.Range(0, finalList.Count);
            if (changeRoleIndex >= finalList.Count)
            {
                Debug.LogWarning("NPC BUGGGGGGGGGGGG!!!");
                continue;
            }

            rolePisition = finalList
                .ElementAt(changeRoleIndex).Key;
            goalMasuList.Add(rolePisition);
            paths.Add(new MapDataLoader.NowActiveNpcInfo()
            {
                currentMasu = rolePisition,
                path = nextMovableMasuDictionary[finalList[changeRoleIndex]].path,
                distanceToPlayer = nextMovableMasuDictionary[finalList[changeRoleIndex]].path.Count
            });
        }

        return paths;
    }

    /// <summary>
    /// For each requested uid that appears in the stored routes, takes the first key with that uid,
    /// whatever its step count. The output follows the request order, and uids with no route are
    /// left out.
    /// </summary>
    public List<MapDataLoader.NowActiveNpcInfo> GetTargetMasuList(List<int> targetMasuIdList)
    {
        List<KeyValuePair<Masu, int>> path = new List<KeyValuePair<Masu, int>>();
        for (int i = 0; i < targetMasuIdList.Count; i++)
        {
            if (nextMovableMasuDictionary.Keys.Select(x => x.Key.uId).Contains(targetMasuIdList[i]))
            {
                path.Add(nextMovableMasuDictionary.Keys.Where(x => x.Key.uId == targetMasuIdList[i]).First());
            }
        }

        List<MapDataLoader.NowActiveNpcInfo> returnData = new List<MapDataLoader.NowActiveNpcInfo>();
        for (int i = 0; i < path.Count; i++)
        {
            returnData.Add(new MapDataLoader.NowActiveNpcInfo()
            {
                currentMasu = path[i].Key,
                path = nextMovableMasuDictionary[path[i]].path,
                distanceToPlayer = nextMovableMasuDictionary[path[i]].path.Count
            });
        }

        return returnData;
    }

    /// <summary>
    /// Chooses NPC destinations from the current routes and hands them to the map loader to move
    /// the NPCs.
    /// </summary>
    public void MoveNPCToRandomMasu(int NPCCnt, int dicePower = 1)
    {
        var npcMasu = GetRandomNPCMasu(NPCCnt, dicePower);
        DRAGameMaster.Instance.mapLoader.ChangeNPCMasu(npcMasu);
    }


    /// <summary>
    /// Marks only routes of exactly lootCount steps as moveable, yet adds every stored route, of
    /// any length, to AutoMoveDictionary (first route per masu wins).
    /// </summary>
    public void CheckMoveableMasuWithMoveStep(int lootCount)
    {
        foreach (var moveableMasu in nextMovableMasuDictionary)
        {
            var masu = moveableMasu.Key.Key;
            var goalMasuInfo = moveableMasu.Value;

            if (goalMasuInfo.path.Count == lootCount)
            {
                AddNewMoveableMasu(goalMasuInfo);
            }

            if (!AutoMoveDictionary.ContainsKey(goalMasuInfo.masu))
            {
                AutoMoveDictionary.Add(goalMasuInfo.masu, goalMasuInfo.path);
            }
        }
    }

    /// <summary>
    /// Unlike the other writers, this replaces any route already stored for the masu.
    /// </summary>
    public void AddSpecialPath(Masu targetMasu, List<moveableMasuInfo> path)
    {
        if (AutoMoveDictionary.ContainsKey(targetMasu))
        {
            AutoMoveDictionary[targetMasu] = path;
        }
        else
        {
            AutoMoveDictionary.Add(targetMasu, path);
        }
    }

    public List<moveableMasuInfo> GetMoveableMasuList()
    {
        return currentMoveableMasuList;
    }

    public void ClearMoveableMasuList()
    {
        currentMoveableMasuList.Clear();
    }

    /// <summary>
    /// Returns false and does nothing for null. Otherwise it records the destination and, unless
    /// skipSpawnHint is set, places a pooled marker at the masu's position and stores it as the
    /// masu's HintMark.
    /// </summary>
    public bool AddNewMoveableMasu(moveableMasuInfo masuInfo)
    {
        if (masuInfo != null)
        {
            currentMoveableMasuList.Add(masuInfo);

            if (!skipSpawnHint)
            {
                GameObject createdMarkObj = MoveableHintObject.LoadOrCreate();
                createdMarkObj.transform.position = masuInfo.masu.GetPosition();
                masuInfo.masu.HintMark = createdMarkObj;

                allHints.Add(createdMarkObj);
            }


            return true;
        }

        return false;
    }

    /// <summary>
    /// Clears off-screen arrows and returns every marker to the pool.
    /// </summary>
    public void RemoveAllHint()
    {
        if (allHints.Count > 0)
        {
            if (OffScreenArrowMarker.Instance)
            {
                OffScreenArrowMarker.Instance.CloearAllArrowMarker();
            }

            for (int i = 0; i < allHints.Count; i++)
            {
                // The marker texture is reset to the unselected one before release, so a reused
                // marker starts unselected.
                allHints[i].transform.GetChild(0).GetChild(0).GetComponent<MeshRenderer>().materials[0]
                    .SetTexture("_MainTex", unSelectMarkSprite);
                MoveableHintObject.Release(allHints[i]);
            }

            allHints = new List<GameObject>();
        }
    }

    /// <summary>
    /// Follows a chain of road masu from nextDirectionMasu and returns the first non-road masu as a
    /// step whose lastMasu is the last road node. It returns null when the road dead-ends or the
    /// direction is None.
    /// </summary>
    public moveableMasuInfo GetNextMasu(Masu nextDirectionMasu, GoDirection nextDirection, moveableMasuInfo thisMasu)
    {
        if (nextDirectionMasu == null)
        {
            return null;
        }

        if (nextDirectionMasu.GetMasuType() != MasuType.Road)
        {
            return new moveableMasuInfo()
            {
                goDirectionFromCharacter = nextDirection,
                masu = nextDirectionMasu,
                lastMasu = thisMasu
            };
        }

        // It keeps going straight when it can, otherwise turns; it never reverses. Moving Up, it
        // tries up, then left, then right. Moving Left, it tries left, then up, then down.
        switch (nextDirection)
        {
            case GoDirection.Up:
                if (nextDirectionMasu.upPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = nextDirection, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.upPath, nextDirection, tmp);
                }
                else if (nextDirectionMasu.leftPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Left, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.leftPath, GoDirection.Left, tmp);
                }
                else if (nextDirectionMasu.rightPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Right, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.rightPath, GoDirection.Right, tmp);
                }

                break;
            case GoDirection.Down:
                if (nextDirectionMasu.downPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = nextDirection, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.downPath, nextDirection, tmp);
                }
                else if (nextDirectionMasu.leftPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Left, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.leftPath, GoDirection.Left, tmp);
                }
                else if (nextDirectionMasu.rightPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Right, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.rightPath, GoDirection.Right, tmp);
                }

                break;
            case GoDirection.Left:
                if (nextDirectionMasu.leftPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = nextDirection, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.leftPath, nextDirection, tmp);
                }
                else if (nextDirectionMasu.upPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Up, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.upPath, GoDirection.Up, tmp);
                }
                else if (nextDirectionMasu.downPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Down, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.downPath, GoDirection.Down, tmp);
                }

                break;
            case GoDirection.Right:
                if (nextDirectionMasu.rightPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = nextDirection, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.rightPath, nextDirection, tmp);
                }
                else if (nextDirectionMasu.upPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Up, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.upPath, GoDirection.Up, tmp);
                }
                else if (nextDirectionMasu.downPath)
                {
                    var tmp = new moveableMasuInfo()
                        { goDirectionFromCharacter = GoDirection.Down, masu = nextDirectionMasu };
                    return GetNextMasu(nextDirectionMasu.downPath, GoDirection.Down, tmp);
                }

                break;
        }

        return null;
    }

    /// <summary>
    /// Linear search of the current moveable list by masu reference.
    /// </summary>
    public bool IsHitMoveableMaus(Masu masu)
    {
        foreach (moveableMasuInfo masuInfo in currentMoveableMasuList)
        {
            if (masuInfo.masu == masu)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Marks every masu on unlocked islands as moveable with an empty route, appending to the
    /// existing list.
    /// </summary>
    public void SetUnlockIslandMasuMoveable()
    {
        MasuSelecter.Instance.GetUnlockIslandMasu().ForEach(x =>
        {
            AddNewMoveableMasu(new moveableMasuInfo() { masu = x });
        });
    }

    /// <summary>
    /// Replaces the moveable list with every masu, each with an empty route; hint markers follow
    /// skipSpawnHint.
    /// </summary>
    public void SetAllMasuMoveable()
    {
        currentMoveableMasuList = new List<moveableMasuInfo>();
        MasuSelecter.Instance.GetAllMasuList().ForEach(x =>
        {
            AddNewMoveableMasu(new moveableMasuInfo() { masu = x });
        });
    }

    /// <summary>
    /// Appends every shop masu to the moveable list with an empty route.
    /// </summary>
    public void SetShopMasuMoveable()
    {
        MasuSelecter.Instance.GetAllShopMasuList().ForEach(x =>
        {
            AddNewMoveableMasu(new moveableMasuInfo() { masu = x });
        });
    }

    /// <summary>
    /// Cache file root. JsonUtility cannot serialize Dictionary or KeyValuePair, so each level is
    /// stored as an array of JSON strings: one PathCaculateData per amount, each holding one
    /// MasuToPathData per route.
    /// </summary>
    [Serializable]
    public class MasuCaculateData
    {
        public string[] AllMoveamountResult;

        /// <summary>
        /// Array order follows the dictionary's enumeration order; CheckMasuPathCache indexes the
        /// array by amount - 16.
        /// </summary>
        public MasuCaculateData Set(Dictionary<int, List<KeyValuePair<int, int[]>>> data)
        {
            AllMoveamountResult = data.Select(item => new PathCaculateData().Set(item.Key, item.Value).ToJson())
                .ToArray();
            return this;
        }

        // 将对象转换为JSON字符串
        public string ToJson()
        {
            return JsonUtility.ToJson(this);
        }

        /// <summary>
        /// Parses the root and every amount entry, skipping entries whose Moveamount is -1.
        /// </summary>
        public Dictionary<int, List<KeyValuePair<int, int[]>>> Load(string data)
        {
            var result = new Dictionary<int, List<KeyValuePair<int, int[]>>>();
            var submitData = JsonUtility.FromJson<MasuCaculateData>(data);
            if (submitData != null)
            {
                foreach (var itemData in submitData.AllMoveamountResult)
                {
                    var tempData = new PathCaculateData().Load(itemData);
                    if (tempData.Key != -1)
                    {
                        result.Add(tempData.Key, tempData.Value);
                    }
                }
            }

            submitData = null;
            return result;
        }
    }

    /// <summary>
    /// One move amount with its routes; Moveamount -1 marks an entry that failed or was never set.
    /// </summary>
    [Serializable]
    private class PathCaculateData
    {
        public int Moveamount = -1;
        public string[] Paths;

        public PathCaculateData Set(int moveamount, List<KeyValuePair<int, int[]>> paths)
        {
            Moveamount = moveamount;
            Paths = paths.Select(item => new MasuToPathData().Set(item).ToJson()).ToArray();
            return this;
        }

        // 将对象转换为JSON字符串
        public string ToJson()
        {
            return JsonUtility.ToJson(this);
        }

        /// <summary>
        /// The fallback result uses this instance's own Moveamount, which is -1 on a fresh
        /// instance. A successful load also overwrites that field, and routes whose MasuId is -1
        /// are dropped.
        /// </summary>
        public KeyValuePair<int, List<KeyValuePair<int, int[]>>> Load(string data)
        {
            var result = new KeyValuePair<int, List<KeyValuePair<int, int[]>>>(Moveamount,
                new List<KeyValuePair<int, int[]>>());

            var submitData = JsonUtility.FromJson<PathCaculateData>(data);
            if (submitData.Moveamount != -1)
            {
                var tempList = new List<KeyValuePair<int, int[]>>();
                foreach (var tempItem in submitData.Paths)
                {
                    var tempData = new MasuToPathData().Load(tempItem);
                    if (tempData.Key != -1)
                    {
                        tempList.Add(tempData);
                    }
                }

                Moveamount = submitData.Moveamount;

                submitData = null;
                return new KeyValuePair<int, List<KeyValuePair<int, int[]>>>(Moveamount, tempList);
            }

            return result;
        }
    }

    /// <summary>
    /// One route: destination uid plus the route's uids, with -1 as the unset id.
    /// </summary>
    [Serializable]
    private class MasuToPathData
    {
        public int MasuId = -1;
        public int[] PathIds;

        public MasuToPathData Set(KeyValuePair<int, int[]> data)
        {
            MasuId = data.Key;
            // ToArray stores a separate array, so later changes to the caller's array do not reach
            // the saved data.
            PathIds = data.Value.ToArray();
            return this;
        }

        // 将对象转换为JSON字符串
        public string ToJson()
        {
            return JsonUtility.ToJson(this);
        }

        /// <summary>
        /// Returns (-1, empty array) when parsing yields null.
        /// </summary>
        public KeyValuePair<int, int[]> Load(string data)
        {
            var submitData = JsonUtility.FromJson<MasuToPathData>(data);
            if (submitData != null)
            {
                return new KeyValuePair<int, int[]>(submitData.MasuId, submitData.PathIds);
            }

            return new KeyValuePair<int, int[]>(-1, new int[] { });
        }
    }
}
