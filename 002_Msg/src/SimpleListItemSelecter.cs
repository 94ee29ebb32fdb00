/*
 * Keeps a selected list item in view: on selection outside touch mode it plays the cursor sound,
 * fires SelectEvent and moves Container vertically so the item sits near a chosen fraction of the
 * Viewport height. On Start it can register its own UIPlayable with a
 * SimplePlatformSubUiController, which then drives its select and deselect animations.
 */
using RSG;
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public class SimpleListItemSelecter : MonoBehaviour
{
    public string SPSCGroupKey;
    public SimplePlatformSubUiController SPSC;
    public bool listItemAutoStart;
    public RectTransform Self;
    public RectTransform Viewport;
    public RectTransform Container;
    public UnityEvent SelectEvent;
    public Scrollbar Scrollbar;
    public bool AutoPlaySelectSe = true;

    /// <summary>
    /// Fraction of the viewport height used both as the scroll threshold and as the target offset;
    /// with 0.5, items placed more than half a viewport from the top trigger a scroll.
    /// </summary>
    [Range(0, 1)]
    public float AutoAncherYOffset = 0.5f;

    public void Start()
    {
        // An empty group key skips registration with the controller.
        if (SPSC != null && SPSCGroupKey.Length > 0)
            SPSC.AddUiLowLevelUI(SPSCGroupKey, GetComponent<UIPlayable>(), listItemAutoStart);
    }

    public void OnSelect()
    {
        if (GameSetting.IsTouchMode)
            return;

        // The select sound plays only when SelectEvent is set, but the view is repositioned either
        // way.
        if (SelectEvent != null)
        {
            PlaySelectSe();
            SelectEvent.Invoke();
        }

        SetViewPosition();
    }

    public void SetViewPosition()
    {
        // A scrollbar handle larger than 97% of its track means the content nearly fits, so no
        // scroll is done.
        if (Scrollbar != null && Scrollbar.size > 0.97)
            return;

        if (Mathf.Abs(Self.anchoredPosition.y) > Viewport.rect.height * AutoAncherYOffset)
        {
            // fxH caps the scroll: a 1000-high container in a 400-high viewport gives 600, while a
            // 300-high container gives the viewport height, 400.
            var fxH = Container.rect.height > Viewport.rect.height ? Container.rect.height - Viewport.rect.height : Viewport.rect.height;
            // Example: viewport 400, offset 0.5, item y -500, height 80 gives |200 - 500 - 80| =
            // 380, then clamped to fxH.
            float y = Mathf.Min(Mathf.Abs(Viewport.rect.height * AutoAncherYOffset + Self.rectTransform().anchoredPosition.y - Self.rectTransform().rect.height), fxH);
            Container.DOLocalMoveY(y, 0.3f);
        }
        else
        {
            Container.DOLocalMoveY(0, 0.3f);
        }
    }

    /// <summary>
    /// Computes the same target as SetViewPosition but applies it at once, with no tween and no
    /// scrollbar check.
    /// </summary>
    public void SetScrollToCurrentPosition()
    {
        if (GameSetting.IsTouchMode)
            return;

        var fxH = Container.rect.height > Viewport.rect.height ? Container.rect.height - Viewport.rect.height : Viewport.rect.height;
        float y = Mathf.Min(Mathf.Abs(Viewport.rect.height * AutoAncherYOffset + Self.rectTransform().anchoredPosition.y - Self.rectTransform().rect.height), fxH);

        if (Mathf.Abs(Self.anchoredPosition.y) > Viewport.rect.height * AutoAncherYOffset)
        {
            Container.localPosition = new Vector3(Container.localPosition.x, y, Container.localPosition.z);
        }
        else
        {
            Container.localPosition = new Vector3(Container.localPosition.x, 0, Container.localPosition.z);
        }
    }

    public void PlaySelectSe()
    {
        if (GameSetting.IsTouchMode)
            return;

        if (AutoPlaySelectSe)
            AudioSystem.DefaultCursorSelectSe();
    }
}
