using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// How Browser opens a page: the caller's settings, and the "?k=v&amp;..." query of the URL, which the
/// Get*Param getters read. A value that does not parse reads as the default. A missing parameter reads as the default,
/// or, with none given, as null where the URL has a query and as "" where it has none (the title page, opened with a
/// query, tells "no scene" by null; the gallery, opened without one, "no character" by "").
/// </summary>
public class PageOption
{
    public object Param;
    public bool Fade = false;
    public bool ClearHistory = false;
    public bool ShowBackButton = true;
    public Color FadeColor = Color.black;
    public Color BackgroundColor;
    public float FadeDuration = 0.5f;

    private Dictionary<string, string> params_;

    /// <summary>
    /// Keeps the query of the URL and returns the name before it.
    /// </summary>
    public string SetUrl(string url)
    {
        var index = url.IndexOf('?');
        if (index < 0)
        {
            return url;
        }
        params_ = new Dictionary<string, string>();
        foreach (var pair in url.Substring(index + 1).Split('&'))
        {
            var eq = pair.IndexOf('=');
            if (eq > 0)
            {
                params_[pair.Substring(0, eq)] = pair.Substring(eq + 1);
            }
        }
        return url.Substring(0, index);
    }

    public string GetStringParam(string key, string defaultValue = null)
    {
        string value;
        if (params_ == null)
        {
            return defaultValue ?? "";
        }
        return params_.TryGetValue(key, out value) ? value : defaultValue;
    }

    public int GetIntParam(string key, int defaultValue = 0)
    {
        int value;
        return int.TryParse(GetStringParam(key), out value) ? value : defaultValue;
    }

    public bool GetBoolParam(string key, bool defaultValue = false)
    {
        bool value;
        return bool.TryParse(GetStringParam(key), out value) ? value : defaultValue;
    }

    public float GetFloatParam(string key, float defaultValue = 0f)
    {
        float value;
        return float.TryParse(GetStringParam(key), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
    }
}
