/*
 * Virtualizes a vertical list or grid inside a ScrollRect, so only items whose rows fall in the
 * viewport, widened by ItemExtent, have live GameObjects. Those objects are made and released
 * through the IScrollListOwner found on Owner in Awake. SetItems replaces the data and releases
 * old objects. Each Update then works out the visible index range, creates or deletes objects to
 * match it, and resizes the content height. The items_ list is the only shared state, and an item
 * whose Obj is null has no live object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ScrollListBehaviour : MonoBehaviour
{
    /// <summary>
    /// Vertical pitch of one row is ItemHeight + Margin, used the same way by positioning,
    /// visibility and content sizing.
    /// </summary>
    public int ItemHeight = 200;
    /// <summary>
    /// Must be at least 1, because every row and column computation divides by it.
    /// </summary>
    public int ColumnNum = 1;
    public int ItemWidth = 200;

    public GameObject Owner;
    public ScrollRect ScrollRect;
    public GameObject EmptyText;

    public int MarginTop;
    public int MarginBottom;
    public int MarginLeft;
    public int MarginRight;
    public int Margin;
    /// <summary>
    /// Extra pixels added above and below the viewport, so items are created shortly before they
    /// scroll into view and kept shortly after.
    /// </summary>
    public int ItemExtent;
    public int ColumnMargin;

    /// <summary>
    /// Last height written to the content; sizeDelta is assigned only when the computed height
    /// differs from it.
    /// </summary>
    private float cachedContentHeight_;
    /// <summary>
    /// Stays null when Owner is unset or has no IScrollListOwner, and redraw calls it as soon as
    /// any item is in range.
    /// </summary>
    private IScrollListOwner listOwner_ = null;
    public IList<ScrollItem> Items => items_;

    /// <summary>
    /// One data entry. Index is its position from SetItems, and Obj is null whenever no GameObject
    /// exists for it.
    /// </summary>
    public class ScrollItem
    {
        public int Index;
        public object Data;
        public GameObject Obj = null;
    }

    /// <summary>
    /// CreateItem must return an object with a RectTransform; redraw parents, anchors, positions
    /// and activates it. DeleteItem is called while item.Obj still holds the object, and the field
    /// is cleared only afterwards.
    /// </summary>
    public interface IScrollListOwner
    {
        GameObject CreateItem(ScrollItem item);
        void DeleteItem(ScrollItem item);
    }

    public List<ScrollItem> items_ = new List<ScrollItem>();

    public void Awake()
    {
        if (Owner != null) {
            listOwner_ = Owner.GetComponent<IScrollListOwner>();
        }
    }

    public void Update()
    {
        // Visibility is reconciled before sizing on every frame, so scrolling needs no event hook.
        redraw();
        resize();
    }

    /// <summary>
    /// Releasing every live object first makes the following redraw recreate and reposition all
    /// items currently in range.
    /// </summary>
    public void RedrawAll()
    {
        clearAllItems();
        redraw();
        resize();

    }

    /// <summary>
    /// Objects are released before items_ is cleared so the owner still gets DeleteItem for them.
    /// New indexes run from 0 in enumeration order, and nothing is created until the next Update or
    /// RedrawAll.
    /// </summary>
    public void SetItems(IEnumerable<object> items)
    {
        clearAllItems();
        int index = 0;
        items_.Clear();
        foreach (var v in items)
        {
            items_.Add(new ScrollItem{
                Index = index++,
                Data = v,
            });
        }

    }

    /// <summary>
    /// Uses the same layout math as redraw. Example: ColumnNum 3, index 4, ItemHeight 200,
    /// ItemWidth 200, Margin 10, MarginTop 20, MarginLeft 0, ColumnMargin 10 gives row 1 and column
    /// 1, so y = -20 - 210 - 100 = -330 and x = 210 + 100 = 310.
    /// </summary>
    public Vector2 GetItemPosition(int index)
    {
        var row = index / ColumnNum;

        // Y is negative because items hang down from a top anchor, and subtracting half the height
        // (integer division) puts the item's centre in the row.
        var y = -MarginTop - row * (Margin + ItemHeight) - (ItemHeight / 2);

        float posX;
        if (ColumnNum <= 1)
        {
            // In single-column mode redraw anchors items at the horizontal centre, so MarginLeft
            // is an offset from the centre.
            posX = MarginLeft;
        }
        else
        {
            var column = index % ColumnNum;
            posX = MarginLeft + (ColumnMargin + ItemWidth) * column + (ItemWidth / 2);
        }

        return new Vector2(posX , y);
    }

    private void redraw()
    {
        var scrollRct = ScrollRect.GetComponent<RectTransform>().rect;
        // The window runs from the content's top offset to that offset plus the viewport height,
        // padded by ItemExtent on both sides.
        var top = ScrollRect.content.offsetMax.y - ItemExtent;
        var bottom = ScrollRect.content.offsetMax.y +  scrollRct.height + ItemExtent;

        // The top row is floored and the bottom row is ceiled, so partly visible rows count as
        // visible. Example: top 500, bottom 1300, MarginTop 20, pitch 210 gives rows 2 and 7. With
        // two columns, indexes 4 to 13 are in range.
        int topIndexRow = Mathf.FloorToInt((float)(top - MarginTop) / ((float)Margin + ItemHeight));
        int bottomIndexRow = Mathf.CeilToInt((float)(bottom - MarginTop) /  ((float)Margin + ItemHeight));

        int startIndex = topIndexRow * ColumnNum;
        int endIndex = bottomIndexRow * ColumnNum;

        // Every item is checked each frame, so the cost grows with the total item count, not just
        // the visible count.
        foreach (var v in items_)
        {
            if (v.Index >= startIndex && v.Index < endIndex)
            {
                // The position is set only when an object is created, so a live item is never
                // moved by later layout changes.
                if (v.Obj != null) { continue; }
                v.Obj = listOwner_.CreateItem(v);

                // Passing false keeps the object's local values, so the anchor and position
                // written next are in content space.
                v.Obj.transform.SetParent(ScrollRect.content.transform, false);
                var rt = v.Obj.GetComponent<RectTransform>();
                var row = v.Index / ColumnNum;
                var column = v.Index % ColumnNum;

                var y = - MarginTop - row * (Margin + ItemHeight) - (ItemHeight / 2);
                float x = 0;
                if (ColumnNum <= 1)
                {
                    rt.anchorMax = new Vector2(0.5f, 1f);
                    rt.anchorMin = new Vector2(.5f, 1f);

                    x = MarginLeft;
                } else
                {
                    // For grids, anchoring at the top-left makes x an offset from the content's
                    // left edge.
                    rt.anchorMax = new Vector2(0f, 1f);
                    rt.anchorMin = new Vector2(0f, 1f);

                    x = MarginLeft + (ColumnMargin + ItemWidth) * column + (ItemWidth / 2);
                }

                rt.anchoredPosition = new Vector2(x, y);
                v.Obj.SetActive(true);

            }
            else 
            {
                if (v.Obj == null) { continue; }

                // The owner is told before Obj is cleared, so it can still recycle or destroy the
                // object.
                listOwner_.DeleteItem(v);
                v.Obj = null;
            }
        }

        if (EmptyText != null)
        {
            // The empty placeholder is shown only when the data list has no entries, not merely
            // when nothing is in view.
            EmptyText.SetActive(items_.Count <= 0);
        }
    }

    private void resize()
    {
        var scrollRct = ScrollRect.GetComponent<RectTransform>().rect;
        // Example: 5 items, 2 columns, MarginTop and MarginBottom 20, ItemHeight 200, Margin 10
        // gives 3 rows and 20 + 20 + 630 - 10 = 660. The last Margin is removed because no gap
        // follows the final row.
        var rowNum = Mathf.CeilToInt((float)items_.Count / ColumnNum);
        var height = MarginTop + MarginBottom + rowNum * (ItemHeight + Margin) - Margin;
        float contentHeight = height;
        // The content is never shorter than the viewport.
        if (contentHeight < scrollRct.height) { contentHeight = scrollRct.height; }

        if (cachedContentHeight_ != contentHeight)
        {
            cachedContentHeight_ = contentHeight;
            ScrollRect.content.sizeDelta = new Vector2(ScrollRect.content.sizeDelta.x, contentHeight);
        }
    }

    /// <summary>
    /// Only objects are released here, and the data entries stay in items_.
    /// </summary>
    public void clearAllItems()
    {
        foreach (var v in items_)
        {
            if (v.Obj == null) { continue; }
            listOwner_.DeleteItem(v);
            v.Obj = null;
        }
    }

}
