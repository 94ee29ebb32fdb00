using System.Collections;
using RSG;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Full-screen colour over the pages: alpha 1 hides them, 0 shows them. A new fade or SetFader ends
/// the fade before it, whose promise then resolves.
/// </summary>
[RequireComponent(typeof(Image))]
public class Fader : MonoBehaviour
{
    public class Option
    {
        public Color Color;
    }

    public bool IsFading { get; private set; }

    private Image image_;
    private Promise fading_;

    private Image image
    {
        get
        {
            if (image_ == null)
            {
                image_ = GetComponent<Image>();
            }
            return image_;
        }
    }

    public void SetFader(Color color, float alpha)
    {
        var last = stop();
        color.a = alpha;
        image.color = color;
        last?.Resolve();
    }

    /// <summary>
    /// Fades from the current alpha, in the option's colour or else the current one, over time
    /// seconds of unscaled time.
    /// </summary>
    public IPromise FadeTo(float alpha, float time, Option option)
    {
        var last = stop();
        var color = option != null ? option.Color : image.color;
        color.a = image.color.a;
        image.color = color;

        var promise = new Promise();
        if (time > 0f && gameObject.activeInHierarchy)
        {
            fading_ = promise;
            StartCoroutine(fade(alpha, time, promise));
        }
        else
        {
            color.a = alpha;
            image.color = color;
            promise.Resolve();
        }
        last?.Resolve();
        return promise;
    }

    private IEnumerator fade(float alpha, float time, Promise promise)
    {
        IsFading = true;
        var from = image.color.a;
        for (var t = 0f; t < time; t += Time.unscaledDeltaTime)
        {
            setAlpha(Mathf.Lerp(from, alpha, t / time));
            yield return null;
        }
        setAlpha(alpha);
        IsFading = false;
        fading_ = null;
        promise.Resolve();
    }

    private void setAlpha(float alpha)
    {
        var color = image.color;
        color.a = alpha;
        image.color = color;
    }

    private Promise stop()
    {
        StopAllCoroutines();
        IsFading = false;
        var last = fading_;
        fading_ = null;
        return last;
    }
}
