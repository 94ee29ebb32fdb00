using System;
using System.Collections.Generic;
using System.Globalization;
using TMPro;
using UnityEngine;

/// <summary>
/// The pad button guide of the page or modal in front: the items its guide data lists
/// (DraGuideDataManager), each the child object named by its key, labelled with the GamePad text of
/// its value. A locked page or modal shows no guide until it is unlocked.
/// </summary>
public class SimpleGuideController : MonoSingleton<SimpleGuideController>
{
    public class GuideItem
    {
        public GameObject Container;
    }

    public static bool isShowGuide { get; private set; }

    public Dictionary<string, GuideItem> GuideIndexCache = new Dictionary<string, GuideItem>();

    private Dictionary<string, List<string>> animations_ = new Dictionary<string, List<string>>();
    private readonly HashSet<string> locked_ = new HashSet<string>();
    private string target_;
    private bool skipShow_;
    private bool skipHide_;

    /// <summary>
    /// The guide is for pads: touch screens show none.
    /// </summary>
    public void CheckPlatform()
    {
        gameObject.SetActive(!GameSetting.IsTouchMode);
    }

    /// <summary>
    /// Rows of the guide animation sheet by item key: the key, then the state each item plays when
    /// shown.
    /// </summary>
    public void SetupUiPlayableAnimations(Dictionary<string, List<string>> animations)
    {
        animations_ = animations;
        foreach (var key in animations.Keys)
        {
            item(key);
        }
    }

    private GuideItem item(string key)
    {
        GuideItem guide;
        if (!GuideIndexCache.TryGetValue(key, out guide))
        {
            var child = transform.Find(key);
            guide = new GuideItem { Container = child != null ? child.gameObject : new GameObject(key) };
            guide.Container.transform.SetParent(transform, false);
            guide.Container.SetActive(false);
            GuideIndexCache[key] = guide;
        }
        return guide;
    }

    public void ShowGudieByPageOrModalChange(string target)
    {
        target_ = target;
        ShowGuide();
    }

    /// <summary>
    /// Shows the guide of the last page or modal named; one without guide data (or with no guide sheet
    /// loaded at all) shows none. A row set "hide" only labels its items: the page's code shows them.
    /// </summary>
    public void ShowGuide()
    {
        if (skipShow_)
        {
            skipShow_ = false;
            return;
        }
        if (target_ == null || locked_.Contains(target_))
        {
            return;
        }
        hideItems();
        var data = DataConvertBase<DraGuideDataManager>.Instance?.GetTargetPageOrModalGuideData(target_);
        isShowGuide = data != null;
        if (data == null)
        {
            return;
        }
        foreach (var pair in data.Keys)
        {
            var guide = item(pair.Key);
            guide.Container.SetActive(data.Setting != "hide");
            var label = guide.Container.GetComponentInChildren<TMP_Text>(true);
            if (label != null)
            {
                label.text = DataConvertBase<CommonTextManager>.Instance.GetLanguageDataByGroupAndKey(LanguageDataGroup.GamePad, pair.Value);
            }
            List<string> row;
            var playable = guide.Container.GetComponent<UIPlayable>();
            if (playable != null && animations_.TryGetValue(pair.Key, out row) && row.Count > 1)
            {
                playable.Play(row[1]);
            }
        }
    }

    public void HideGuide()
    {
        if (skipHide_)
        {
            skipHide_ = false;
            return;
        }
        hideItems();
        isShowGuide = false;
    }

    private void hideItems()
    {
        foreach (var guide in GuideIndexCache.Values)
        {
            guide.Container.SetActive(false);
        }
    }

    public void SkipShowGuideOnce()
    {
        skipShow_ = true;
    }

    public void SkipHideGuideOnce()
    {
        skipHide_ = true;
    }

    public void LockTargetPageOrModal(string target)
    {
        locked_.Add(target);
    }

    public void UnlockTargetPageOrModal(string target)
    {
        locked_.Remove(target);
    }

    /// <summary>
    /// Reads up to count numbers from a cell such as "12.5|-30" (also split by '/', ':' or
    /// spaces, brackets ignored); what is missing or unreadable is 0.
    /// </summary>
    public static Vector4 stringToVecter4Checker(string text, int count)
    {
        var parts = text.Trim('(', ')', ' ').Split(new[] { '|', '/', ':', ' ' }, StringSplitOptions.RemoveEmptyEntries);
        var v = Vector4.zero;
        for (int i = 0; i < Mathf.Min(count, Mathf.Min(parts.Length, 4)); i++)
        {
            float f;
            if (float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            {
                v[i] = f;
            }
        }
        return v;
    }
}
