using System.Collections.Generic;

/// <summary>
/// Per-clip loudness correction for voices, applied on top of the voice volume settings.
/// </summary>
public static class VoiceManager
{
    /// <summary>
    /// Clips recorded louder or quieter than the rest, by clip name. Clips not listed play as
    /// mixed.
    /// </summary>
    private static readonly Dictionary<string, float> voiceMultipliers = new Dictionary<string, float>();

    public static float GetVoiceMultiplier(string clipName)
    {
        float multiplier;
        return voiceMultipliers.TryGetValue(clipName, out multiplier) ? multiplier : 1.0f;
    }
}
