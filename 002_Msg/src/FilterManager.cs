/*
 * Turns script filter requests into visual effects on BugWorldEffectManager. None stops both named
 * effects, WaveLine starts its effect with PlayEffect, and SandStorm starts its effect with
 * PlayOnce.
 */
using UnityEngine;
using Game;
public class FilterManager : SerializedMonoSingleton<FilterManager>
{
    public void ResvMessage(Msg.SuccessScriptCommandFilterRequest mes)
    {
        switch( mes.Kind )
        {
            // 効果解除
            case Msg.SuccessScriptCommandFilterRequest.Types.Kind.None:
                // Both effects are stopped whichever one is running, so None clears any active
                // filter.
                BugWorldEffectManager.Instance.StopEffect(WaveLineName);
                BugWorldEffectManager.Instance.StopEffect(SandStormName);
                break;
            // ☆波線
            case Msg.SuccessScriptCommandFilterRequest.Types.Kind.WaveLine:
                BugWorldEffectManager.Instance.PlayEffect(WaveLineName);
                break;
            // ☆砂嵐
            case Msg.SuccessScriptCommandFilterRequest.Types.Kind.SandStorm:
                // Kind values not listed in this switch do nothing.
                BugWorldEffectManager.Instance.PlayOnce(SandStormName);
                break;
        }
    }

    /// <summary>
    /// 波線のしてい名
    /// </summary>
    public readonly string WaveLineName = "SceneTransitionUISetter";
    /// <summary>
    /// 砂嵐のしてい名
    /// </summary>
    public readonly string SandStormName = "CRT";
}
