/*
 * Loads the main game as a sequence of coroutines on a singleton. When GameSetting enables scene
 * asset bundles, the bundle is loaded first from a pack file. Then the main scene and six island
 * object scenes are loaded additively one after another, and finally the placeholder "EmptyScene"
 * is unloaded. ReleaseMainGameAbFile unloads the bundles kept in loadedAbFile.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneLoadManager : MonoSingleton<SceneLoadManager>
{
    public AssetBundle[] loadedAbFile;
    public List<string> shaderCollecter = new List<string>();
    public Dictionary<string, string> cachedScene = new Dictionary<string, string>();
    public IEnumerator LoadTargetScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
    {
#region Use Template Addtiive Scene Load
        yield return sceneLoader(sceneName, mode);
#endregion
    }

    //ランタイムでシェーダー取得ちゃんとできているか確認する
    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Pressing Space logs each distinct shader name from this list and from
            // ResourceCache's list, one per line.
            var shaders = shaderCollecter.Concat(ResourceCache.shaderCollecter).ToList();
            Debug.Log(string.Join("\n", shaders.Distinct().ToArray()));
        }
    }

    /// <summary>
    ///  動作を見るためにめっちゃ細かく分けてます。
    /// </summary>
    public IEnumerator LoadIkuseiMainGame()
    {
        #region Use DRAMainGame

        yield return LoadMainGameAbFile();
        // Scenes load in this order, and each one finishes before the next starts, because each
        // sceneLoader call is awaited.
        string[] sceneGroup = { "DraMainGame", "Island00_Object", "Island01_Object", "Island02_Object", "Island03_Object", "Island04_Object", "Island05_Object" };
        foreach (var sceneName in sceneGroup)
        {
            yield return sceneLoader(sceneName, LoadSceneMode.Additive);
        }
        yield return ReleaseTargetScene("EmptyScene");
        #endregion
    }

    private IEnumerator sceneLoader(string sceneName, LoadSceneMode mode)
    {
        Debug.Log("Load scene " + sceneName);

        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(sceneName, mode);

        // Waits one frame per check until the async load has finished completely.
        while (!asyncLoad.isDone)
        {
            yield return null;
        }
        Debug.Log("Finish load scene");
    }

    public IEnumerator LoadMainGameAbFile()
    {
        if (GameSetting.IsOnUseSceneAssetbundle)
        {
            string[] DRAMainGameAB =
            {
                "maingamescene/3dscenes.ab",
            };
            loadedAbFile = new AssetBundle[DRAMainGameAB.Length];

            var abCounter = 0;
            foreach (var filePath in DRAMainGameAB)
            {
                var fileFullName = $"{ResourceCache.PlatformDir()}/{filePath}";
                // The bundle is stored inside a pack file, so the pack path and the byte offset
                // (Position) are passed to LoadFromFileAsync.
                Game.FileInfo fInfo = RogueFileSystem.Instance.GetFileInfo(fileFullName);
                if (fInfo != null)
                {
                    Debug.Log(fInfo.PackFilePath);
                    var abFile = AssetBundle.LoadFromFileAsync(fInfo.PackFilePath, 0, (ulong)fInfo.Position);
                    yield return abFile;
                    loadedAbFile[abCounter] = abFile.assetBundle;
                }
                else
                {
                    Debug.LogError($"{filePath} ファイルが見つからなかった");
                    // A missing file skips the counter increment, so that array slot stays null
                    // and the next bundle found fills it instead.
                    continue;
                }
                ++abCounter;
            }
        }
    }

    public IEnumerator ReleaseMainGameAbFile()
    {
        if (GameSetting.IsOnUseSceneAssetbundle)
        {
            foreach (var ab in loadedAbFile)
            {
                yield return null;
                // Unload(true) also releases every asset already loaded from the bundle. One
                // bundle is unloaded per frame.
                ab.Unload(true);
            }
        }
    }

    public IEnumerator ReleaseTargetScene(string sceneName)
    {
        Scene sceneToUnload = SceneManager.GetSceneByName(sceneName);
        // An invalid scene, such as one not loaded under that name, is skipped without an error.
        if (sceneToUnload.IsValid())
        {
            yield return SceneManager.UnloadSceneAsync(sceneToUnload);
        }
    }
}
