using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Named countdowns, in seconds of game time (or unscaled time) or in frames. A key never set, or
/// removed, has not ended: a caller that wants an ended timer sets one of length 0.
/// </summary>
public class Timer<T>
{
    class Entry
    {
        public bool Frames;
        public bool Unscaled;
        public float Start;
        public float Length;
    }

    readonly Dictionary<T, Entry> entries_ = new Dictionary<T, Entry>();

    static float now(Entry e)
    {
        if (e.Frames)
        {
            return Time.frameCount;
        }
        return e.Unscaled ? Time.unscaledTime : Time.time;
    }

    public void SetTimer(T key, float startTime, float seconds)
    {
        entries_[key] = new Entry { Start = startTime, Length = seconds };
    }

    public void SetTimerWithSeconds(T key, float seconds, bool unscaledTime = false)
    {
        var e = new Entry { Unscaled = unscaledTime, Length = seconds };
        e.Start = now(e);
        entries_[key] = e;
    }

    public void SetFrame(T key, int frames)
    {
        entries_[key] = new Entry { Frames = true, Start = Time.frameCount, Length = frames };
    }

    /// <summary>
    /// Starts the key's countdown again from now, with the length it was set with.
    /// </summary>
    public void ResetTimer(T key)
    {
        Entry e;
        if (entries_.TryGetValue(key, out e))
        {
            e.Start = now(e);
        }
    }

    public bool Contains(T key)
    {
        return entries_.ContainsKey(key);
    }

    public void RemoveTime(T key)
    {
        entries_.Remove(key);
    }

    public bool IsEndTime(T key)
    {
        return entries_.ContainsKey(key) && GetTimeProgress(key) <= 0f;
    }

    public bool IsEndFrame(T key)
    {
        return IsEndTime(key);
    }

    /// <summary>
    /// What is left of the countdown (seconds or frames), 0 once it has ended.
    /// </summary>
    public float GetTimeProgress(T key)
    {
        Entry e;
        if (!entries_.TryGetValue(key, out e))
        {
            return 0f;
        }
        return Mathf.Max(0f, e.Length - (now(e) - e.Start));
    }
}
