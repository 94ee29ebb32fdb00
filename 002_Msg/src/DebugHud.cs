/*
 * Shows a debug overlay that lists, for each app browser state, which of its back, menu, curtain
 * and exit settings are overridden, colored green or red by their value. The state list is rebuilt
 * every frame. The loaded asset bundle list, the package resource address list and a raycast
 * report on every Selectable and CanvasGroup refresh at most once per second, gated by
 * lastUpdatedAt_. Toggle creates the overlay lazily through ResourceCache and parents it under the
 * browser's page top; later calls only flip its active state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class DebugHud : MonoBehaviour
{
    /// <summary>
    /// Assigned in Toggle's completion callback, so it stays null until the asynchronous creation
    /// finishes.
    /// </summary>
    public static DebugHud Instance;

    public RawImage OffscreenImage;
    public TextMeshProUGUI ViewListText;
    public TextMeshProUGUI FileNameText;
    public TextMeshProUGUI AssetListText;
    public TextMeshProUGUI PkgResourceListText;
    public TextMeshProUGUI RaycastInfoText;

    static public void Toggle()
    {
        if (Instance == null)
        {
            ResourceCache.CreateAsComponent<DebugHud>("DebugHud")
                .Done(
                    (c) =>
                    {
                        Instance = c;
                        // Passing false to SetParent keeps the prefab's local layout relative to
                        // the page top instead of preserving its world position.
                        c.gameObject.transform.SetParent(Browser.Instance.PageTop.transform, false);
                        c.gameObject.SetActive(true);
                    }
                );
        }
        else
        {
            Instance.gameObject.SetActive(!Instance.gameObject.activeSelf);
        }
    }

    void Update()
    {
        var viewList = new List<string>();
        foreach (var item in AppBrowser.Instance.GetStateList())
        {
            var state = item.State;
            // Back uses boolText2 because its value is tested for null rather than true or false:
            // overridden and null shows red, overridden and non-null shows green.
            var backButton = boolText2(state.ShowBackButton, "Back");
            var menuButton = boolText(state.ShowMenuButton, "Menu");
            var curtain = boolText(state.ShowCurtain, "Curtain");
            var exit = boolText(state.ShowExitButton, "Exit");
            viewList.Add(item.Name + " " + backButton + menuButton + curtain + exit);
        }

        ViewListText.text = string.Join("\n", viewList);

        // Starting from 0, the first refresh happens after one second of play; after a refresh at
        // 3.2, the next runs on the first frame where Time.time exceeds 4.2.
        if (Time.time > lastUpdatedAt_ + 1.0f)
        {
            lastUpdatedAt_ = Time.time;
            updateAssetList();
            updatePkgObjectList();
            UpdateRaycastStatus();
        }
    }

    /// <summary>
    /// A value that is not overridden yields an empty string, so only explicitly set flags appear;
    /// each tag ends in a space to separate entries.
    /// </summary>
    static string boolText(Mergeable<bool> m, string text)
    {
        if (m.Overrided)
        {
            if (m.Value)
            {
                return "<color=green>" + text + "</color> ";
            }
            else
            {
                return "<color=red>" + text + "</color> ";
            }
        }
        return string.Empty;
    }

    static string boolText2<T>(Mergeable<T> m, string text)
    {
        if (m.Overrided)
        {
            if (m.Value == null)
            {
                return "<color=red>" + text + "</color> ";
            }
            else
            {
                return "<color=green>" + text + "</color> ";
            }
        }
        return string.Empty;
    }

    void UpdateRaycastStatus()
    {
        // Returning early also skips the FindObjectsOfType scans while the text is hidden.
        if (RaycastInfoText.enabled == false)
        {
            return;
        }

        RaycastInfoText.text = raycastStatus();
    }

    void updateAssetList()
    {
        var list = new List<string>();
        foreach (var v in ResourceCache.Instance.LoadedResources.Values)
        {
            // Only asset bundle resources that are still referenced are listed, each as its name
            // followed by its reference count.
            if (v is ResourceCache.AssetBundleResource && v.RefCount > 0)
            {
                list.Add($"{v.Name} {v.RefCount}");
            }
        }
        AssetListText.text = string.Join("\n", list);
    }

    void updatePkgObjectList()
    {
        PkgResourceListText.text = string.Join("\n", SerializedMonoSingleton<PkgResourceManager>.Instance.GetAddressInfoList());
    }

    float lastUpdatedAt_ = 0;

    static string raycastStatus()
    {
        string boolText(string text, bool k)
        {
            if (k == false)
            {
                return "<color=red>" + text + "</color>";
            }
            else
            {
                return "<color=green>" + text + "</color>";
            }
        }

        string removeCommonString(string path)
        {
            // Strips a shared hierarchy prefix and Unity's "(Clone)" suffix to shorten the
            // displayed paths.
            return path.Replace("Browser/FullScreenRect/", string.Empty)
                .Replace("(Clone)", string.Empty);
        }


        var list = new List<RayCastInfo>();
        foreach (var v in GameObject.FindObjectsOfType<Selectable>())
        {
            list.Add(new RayCastInfo()
            {
                Path = Util.GetHierarchyPath(v.transform) ?? "",
                State = "interactable: " + boolText(v.interactable.ToString(), v.interactable),
            });
        }

        foreach (var v in GameObject.FindObjectsOfType<CanvasGroup>())
        {
            list.Add(new RayCastInfo()
            {
                Path = Util.GetHierarchyPath(v.transform) ?? "",
                State = "interactable: " + boolText(v.interactable.ToString(), v.interactable) + " blocksRaycasts: " + boolText(v.blocksRaycasts.ToString(), v.blocksRaycasts),
            });
        }

        var sb = new StringBuilder();

        // Entries whose path contains DebugMenu are dropped, and the rest are sorted by full path
        // before shortening, so Selectable and CanvasGroup entries on the same object sit next to
        // each other.
        foreach (var v in list.Where(v => !v.Path.Contains("DebugMenu")).OrderBy(v => v.Path))
        {
            sb.AppendLine(removeCommonString(v.Path) + "  " + v.State);
        }

        return sb.ToString();
    }

    class RayCastInfo
    {
        public string Path;
        public string State;
    }
}
