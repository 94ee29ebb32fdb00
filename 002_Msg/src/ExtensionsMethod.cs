/*
 * Small extension helpers for strings, GameObjects, transforms, UI graphics and sequences. Each is
 * a thin wrapper over the Unity or .NET call it uses, with no shared state. ChangeImage also
 * returns the chosen pose's loop routine for the caller to run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class ExtensionsMethod
{
    public static bool IsNullOrEmpty(this string s)
    {
        return string.IsNullOrEmpty(s);
    }

    /// <summary>
    /// An ordinal StartsWith.
    /// </summary>
    public static bool StartsWithFast(this string s, string value)
    {
        // Ordinal comparison uses the raw chars and no culture rules, so 'a' never matches 'A'.
        return s.StartsWith(value, System.StringComparison.Ordinal);
    }

    public static Game.TextMarker D(this string text)
    {
        return Game.Marker.D(text);
    }

    /// <summary>
    /// SetActive that leaves an object already in that state untouched.
    /// </summary>
    public static void SetActiveEx(this GameObject g, bool value)
    {
        // activeSelf is the object's own flag, so an object that is itself active but sits under
        // an inactive parent counts as already active.
        if (g.activeSelf != value)
        {
            g.SetActive(value);
        }
    }

    public static void SetLayer(this GameObject g, int layer, bool includeChildren = false)
    {
        // Children are visited recursively, so with includeChildren the whole hierarchy below gets
        // the layer.
        g.layer = layer;
        if (includeChildren)
        {
            foreach (Transform child in g.transform)
            {
                child.gameObject.SetLayer(layer, true);
            }
        }
    }

    public static RectTransform rectTransform(this Component c)
    {
        // Returns null when the transform is not a RectTransform.
        return c.transform as RectTransform;
    }

    public static void SetSize(this RectTransform t, float x, float y)
    {
        t.sizeDelta = new Vector2(x, y);
    }

    public static void SetSizeX(this RectTransform t, float x)
    {
        t.sizeDelta = new Vector2(x, t.sizeDelta.y);
    }

    public static void SetSizeY(this RectTransform t, float y)
    {
        t.sizeDelta = new Vector2(t.sizeDelta.x, y);
    }

    public static void SetAnchoredPositionX(this RectTransform t, float x)
    {
        t.anchoredPosition = new Vector2(x, t.anchoredPosition.y);
    }

    public static void SetAnchoredPositionY(this RectTransform t, float y)
    {
        t.anchoredPosition = new Vector2(t.anchoredPosition.x, y);
    }

    public static void SetLocalPositonX(this Transform t, float x)
    {
        var p = t.localPosition;
        t.localPosition = new Vector3(x, p.y, p.z);
    }

    public static void SetLocalPositonY(this Transform t, float y)
    {
        var p = t.localPosition;
        t.localPosition = new Vector3(p.x, y, p.z);
    }

    public static void SetPositonX(this Transform t, float x)
    {
        var p = t.position;
        t.position = new Vector3(x, p.y, p.z);
    }

    public static void SetPositonY(this Transform t, float y)
    {
        var p = t.position;
        t.position = new Vector3(p.x, y, p.z);
    }

    public static void AddPosition(this Transform t, float x, float y, float z)
    {
        t.position += new Vector3(x, y, z);
    }

    public static void SetColor(this Graphic g, Color color)
    {
        g.color = color;
    }

    public static void SetAlpha(this Graphic g, float alpha)
    {
        // Color is a struct, so it is copied, changed and written back; assigning g.color.a
        // directly would not compile.
        var c = g.color;
        c.a = alpha;
        g.color = c;
    }

    public static Vector3 GetTranslation(this Matrix4x4 m)
    {
        // Column 3 holds an affine matrix's translation. The Vector4 narrows to a Vector3,
        // dropping w.
        return m.GetColumn(3);
    }

    /// <summary>
    /// Each item with its 0-based index.
    /// </summary>
    public static IEnumerable<(T, int)> Indexed<T>(this IEnumerable<T> items)
    {
        var i = 0;
        foreach (var item in items)
        {
            // The index counts items as they are enumerated, so each new enumeration starts again
            // at 0.
            yield return (item, i++);
        }
    }

    /// <summary>
    /// Shows the pose among the image's poses and hides the others.
    /// </summary>
    public static System.Collections.IEnumerator ChangeImage(this Image image, BattleSpriteAnimation animation)
    {
        // true includes inactive children, so poses hidden earlier are found and can be shown.
        foreach (var pose in image.GetComponentsInChildren<BattleSpriteAnimation>(true))
        {
            pose.gameObject.SetActive(pose == animation);
        }
        // The loop routine is returned but not started; the caller must run it.
        return animation.ActiveLoopAnimation();
    }

    public static void SetImage(this Image image, string spriteName)
    {
        // spriteName is a Resources path. A missing sprite sets a null sprite, and the object is
        // shown anyway.
        image.sprite = Resources.Load<Sprite>(spriteName);
        image.gameObject.SetActive(true);
    }

    public static void ChangeBlacklightColor(this Image image, Color32 color)
    {
        image.color = color;
    }
}
