/*
 * Picks the audio file and asset bundle for voice clips, and sets per-clip playback values from a
 * media message. GenFilePath can swap a requested clip for another clip listed in
 * monokumaVoiceHashMap before passing the path to the base class and building the bundle name.
 * UpdateParam copies pause, pitch and pan from the message and computes volume from the
 * AudioSystem settings and VoiceManager.
 */
using System.Collections.Generic;
using UnityEngine;
using Msg;

public class AudioTypeVoice : AudioType
{
    /// <summary>
    /// The swap happens before the base call and before the bundle name is built, so both use the
    /// replacement path.
    /// </summary>
    protected override void GenFilePath(string filePath)
    {
        // All three checks must pass: Japanese voice language, the Ohyama voice type, and an entry
        // in the map. Any path not in the map, or any other language or voice type, keeps its
        // original value.
        if (AudioSystem.VoiceLang == AudioSystem.VoiceLangs.Jp
            && AudioSystem.MonokumaVoiceType == AudioSystem.MonokumaVoiceTypes.Ohyama
            && monokumaVoiceHashMap.TryGetValue(filePath, out var ohyamaPath))
        {
            // The log shows the original and replacement names only when AudioManager logging is
            // on.
            if (AudioManager.LogEnabled)
            {
                Debug.Log(filePath + "(TARAKO) -> " + ohyamaPath + "(Ohyama)");
            }
            filePath = ohyamaPath;
        }
        base.GenFilePath(filePath);
        // This is the last write to bundleName_ in this method, so it holds after the base call.
        // For example, with Jp and Ohyama, "vic_monok_99_134" becomes
        // "jp/sound/voice/vic_monokuma_99_001". The "us" prefix is used only outside Jp, where no
        // swap happens, so that branch always keeps the original path.
        bundleName_ = string.Format("{0}/sound/voice/{1}", AudioSystem.VoiceLang == AudioSystem.VoiceLangs.Jp ? "jp" : "us", filePath);
    }

    protected override void UpdateParam(MediaList.Types.MediaInfo mes)
    {
        pause_ = mes.Pause;
        // Volume is rebuilt from scratch on each call, so multipliers from earlier calls don't
        // build up.
        volume_ = MonoSingleton<AudioSystem>.Instance.VoiceVolume * MonoSingleton<AudioSystem>.Instance.defaultV3_VoiceVolume;
        pitch_ = mes.Pitch;
        panpot2d_ = mes.Panpot2d;
        // The per-clip multiplier is looked up by the message's own FilePath, not by any
        // replacement chosen in GenFilePath. For example, 0.8 × 1.0 × 1.5 gives 1.2, with no
        // clamping here.
        volume_ *= VoiceManager.GetVoiceMultiplier(mes.FilePath);
    }

    /// <summary>
    /// Maps a requested clip name to the clip played in its place. Only keys are looked up, and a
    /// key may map to an identical name.
    /// </summary>
    private readonly Dictionary<string, string> monokumaVoiceHashMap = new Dictionary<string, string>()
    {
        {"vic_monok_99_134","vic_monokuma_99_001" },
        {"vic_monok_99_062","vic_monokuma_99_005" },
        {"vic_monok_99_019","vic_monokuma_99_006" },
        {"vic_monok_99_018","vic_monokuma_99_007" },
        {"vic_monok_99_015","vic_monokuma_99_010" },
        {"vic_monok_99_132","vic_monokuma_99_012" },
        {"vic_monok_99_133","vic_monokuma_99_014" },
        {"vic_monok_99_074","vic_monokuma_99_021" },
        {"vic_monok_99_075","vic_monokuma_99_025" },
        {"vic_monok_99_140","vic_monokuma_99_029" },
        {"vic_monok_99_143","vic_monokuma_99_031" },
        {"vic_monok_99_142","vic_monokuma_99_032" },
        {"vic_monok_99_096","vic_monokuma_99_033" },
        {"vic_monok_99_095","vic_monokuma_99_036" },
        {"vic_monok_99_138","vic_monokuma_99_038" },
        {"vic_monok_99_039","vic_monokuma_99_039" },
        {"vic_monok_99_099","vic_monokuma_99_041" },
        {"vic_monok_99_088","vic_monokuma_99_045" },
        {"vic_monok_99_089","vic_monokuma_99_046" },
        {"vic_monok_99_146","vic_monokuma_99_051" },
        {"vic_monok_99_060","vic_monokuma_99_052" },
        {"vic_monok_99_051","vic_monokuma_99_058" },
        {"vic_monok_99_016","vic_monokuma_99_059" },
        {"vic_monok_99_006","vic_monokuma_99_060" },
        {"vic_monok_99_007","vic_monokuma_99_062" },
        {"vic_monok_99_008","vic_monokuma_99_064" },
        {"vic_monok_99_009","vic_monokuma_99_063" },
        {"vic_monok_99_114","vic_monokuma_99_070" },
        {"vic_monok_99_013","vic_monokuma_99_074" },
        {"vic_monok_99_023","vic_monokuma_99_079" },
        {"vic_monok_99_092","vic_monokuma_99_087" },
        {"vic_monok_99_113","vic_monokuma_99_088" },
        {"vic_monok_99_077","vic_monokuma_99_097" },
        {"vic_monok_99_061","vic_monokuma_99_107" },
{"vic_monok_99_097","vic_monokuma_99_114" },
{"vic_monok_99_059","vic_monokuma_99_121" },
{"vic_monok_99_055","vic_monokuma_99_403" },
{"vic_monok_99_073","vic_monokuma_99_405" },
{"vic_monok_99_066","vic_monokuma_99_406" },
{"vic_monok_99_103","vic_monokuma_99_408" },
{"vic_monok_99_063","vic_monokuma_99_409" },
{"vic_monok_99_035","vic_monokuma_99_414" },
{"vic_monok_99_033","vic_monokuma_99_417" },
{"vic_monok_99_036","vic_monokuma_99_421" },
{"vic_monok_99_139","vic_monokuma_99_425" },
{"vic_monok_99_098","vic_monokuma_99_426" },
{"vic_monok_99_037","vic_monokuma_99_428" },
{"vic_monok_99_104","vic_monokuma_99_430" },
{"vic_monok_99_079","vic_monokuma_99_431" },
{"vic_monok_99_056","vic_monokuma_99_448" },
{"vic_monok_99_076","vic_monokuma_99_449" },
{"vic_monok_99_070","vic_monokuma_99_454" },
{"vic_monok_99_090","vic_monokuma_99_458" },
{"vic_monok_99_057","vic_monokuma_99_461" },
{"vic_monok_99_069","vic_monokuma_99_464" },
{"vic_monok_99_004","vic_monokuma_99_467" },
{"vic_monok_99_091","vic_monokuma_99_471" },
{"vic_monok_99_117","vic_monokuma_99_473" },
{"vic_monok_99_064","vic_monokuma_99_474" },
{"vic_monok_99_118","vic_monokuma_99_475" },
{"vic_monok_99_115","vic_monokuma_99_480" },
{"vic_monok_99_058","vic_monokuma_99_486" },
{"vic_monok_99_105","vic_monokuma_99_495" },
{"vic_monok_99_144","vic_monokuma_99_035" },
{"vic_monok_99_141","vic_monokuma_99_034" },
{"vic_monok_99_034","vic_monokuma_99_113" },
{"vic_monok_99_032","vic_monokuma_99_066" },
{"vic_monok_99_127","vic_monokuma_99_108" },
{"vic_monok_99_010","vic_monokuma_99_068" },
        {"vic_monok_99_083","vic_monokuma_99_002" },
        {"vic_monok_99_130","vic_monokuma_99_013" },
        {"vic_monok_99_029","vic_monokuma_99_003" },
        {"vic_monok_99_068","vic_monokuma_99_015" },
    };
}
