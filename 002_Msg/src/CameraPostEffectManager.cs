using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;
using Msg;

/// <summary>
/// Handles PostEffectFilter messages through the doRender override of its RenderManager base, which
/// is parameterised with this class itself and the message type.
/// </summary>
public class CameraPostEffectManager 
    : RenderManager<CameraPostEffectManager, PostEffectFilter>
{
    /// <summary>
    /// Static, so one switch covers every instance; it is false by default, and while it stays
    /// false the interpolated log strings below are never built, so no log text is allocated per
    /// call.
    /// </summary>
    public static bool LogEnabled = false;

    /// <summary>
    /// Cached ID for _Color1, shared by both ColorFilter overloads; 0 marks that
    /// Shader.PropertyToID has not been called yet, and color2_ is filled in the same step, so only
    /// this field is tested.
    /// </summary>
    private int color1_ = 0;
    private int color2_ = 0;
    /// <summary>
    /// Cached ID for _BlendColor, shared by both BlendColorFilter overloads and resolved on first
    /// use, with 0 meaning not yet resolved.
    /// </summary>
    private int blendColor_ = 0;
    /// <summary>
    /// IDs for the radial blur sample count and strength properties, resolved together on the first
    /// call that reaches the lookup; only the sample count field is tested for 0.
    /// </summary>
    private int radialblue_sample_count_ = 0;
    private int radialblue_strength_ = 0;

    /// <summary>
    /// Six IDs for the fast noise properties, all resolved in one step the first time
    /// PostEffectFastNoize runs; only this first field is tested for 0.
    /// </summary>
    private int fastNoiseUpSinPower_ = 0;
    private int fastNoiseUpSinYMin_ = 0;
    private int fastNoiseUpSinYMax_ = 0;
    private int fastNoiseDownSinPower_ = 0;
    private int fastNoiseDownSinYMin_ = 0;
    private int fastNoiseDownSinYMax_ = 0;
    /// <summary>
    /// Cached ID for _FillColor, used by PostEffectFill and resolved on its first call for camera
    /// 0.
    /// </summary>
    private int fill_color_ = 0;

    /// <summary>
    /// Recomputes the string hash on every read rather than storing it.
    /// </summary>
    private int Camera3d_hash
    {
        get { return "Camera3D".GetHashCode(); }
    }

    /// <summary>
    /// Builds a new list with one entry per element of CameraPostEffects, in array order, each
    /// being whatever that element returns for this Id; an empty array yields an empty list, and
    /// then the effect methods below have no material to change. A fresh list is allocated on every
    /// call.
    /// </summary>
    private List<Material> GetPostEffectMaterials(ulong id)
    {
        var result = new List<Material>();

        for (int i = 0; i < CameraManager.Instance.CameraPostEffects.Length; i++)
        {
            result.Add(CameraManager.Instance.CameraPostEffects[i].GetPostEffectMaterial(id));
        }

        return result;
    }

    /// <summary>
    /// Clears an Id on every camera post effect, removing both its material entry and its
    /// command-buffer entry, so one call undoes either kind of registration this class makes: the
    /// material path used by most commands and the command-buffer path used by the color and
    /// blend-color filters.
    /// </summary>
    private void RemovePostEffectMaterials(ulong id)
    {
        for (int i = 0; i < CameraManager.Instance.CameraPostEffects.Length; i++)
        {
            CameraManager.Instance.CameraPostEffects[i].RemovePostEffectMaterial(id);
            CameraManager.Instance.CameraPostEffects[i].RemoveCommandBufferFilter(id);
        }
    }

    /// <summary>
    /// Handles the message's entries strictly in list order, so a later entry for the same Id
    /// overrides what an earlier one set. The branch order matters: State 0 is tested first, so a
    /// disabled entry of any command is removed rather than configured, and the color and
    /// blend-color commands are taken out before the material lookup, so they go to the
    /// command-buffer overloads and never call GetPostEffectMaterials.
    /// </summary>
    protected override void doRender(PostEffectFilter mes)
    {
        // An empty entry list ends the call without touching any material or command buffer.
        if (mes.Filters.Count == 0)
        {
            return;
        }

        for (int i = 0; i < mes.Filters.Count; i++)
        {
            PostEffectFilter.Types.PostEffectFilterInfo filter = mes.Filters[i];

            // State 0 means switch off: whatever the command, all state registered for this Id on
            // each camera post effect is removed.
            if (filter.State == 0)
            {
                RemovePostEffectMaterials(filter.Id);
            }
            else if (filter.Command == PostProcessCommand.PostProcessColorFilter ||
                     filter.Command == PostProcessCommand.PostProcessAnmColorFilter)
            {
                // The plain and animated color commands both build command-buffer materials placed
                // before Unity's forward transparent pass.
                PostEffectColorFilter(filter, CameraEvent.BeforeForwardAlpha);
            }
            else if (filter.Command == PostProcessCommand.PostProcessBlendColorFilter)
            {
                // Blend-color entries take the same command-buffer route and camera event as the
                // color filter.
                PostEffectBlendColorFilter(filter, CameraEvent.BeforeForwardAlpha);
            }
            else
            {
                // Only the remaining commands look up per-Id materials; the list holds one
                // material reference per camera post effect and is handed to the matching effect
                // method.
                List<Material> targets = GetPostEffectMaterials(filter.Id);
                // Plain and Anm variants of a command share one handler method, which receives the
                // whole entry and can read filter.Command if it needs to tell them apart.
                switch (filter.Command)
                {
                    case PostProcessCommand.PostProcessColorFilter:
                    case PostProcessCommand.PostProcessAnmColorFilter:
                        PostEffectColorFilter(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessBlendColorFilter:
                        PostEffectBlendColorFilter(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessAnmBoxFilter:
                        PostEffectBoxFilter(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessSquareBlur:
                    case PostProcessCommand.PostProcessAnmSquareBlur:
                        PostEffectSquareBlur(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessGaussBlur:
                    case PostProcessCommand.PostProcessAnmGaussBlur:
                        PostEffectGaussBlur(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessRadialBlur:
                    case PostProcessCommand.PostProcessAnmRadialBlur:
                        PostEffectRadialBlur(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessBloom:
                    case PostProcessCommand.PostProcessAnmBloom:
                        PostEffectBloom(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessGlare:
                    case PostProcessCommand.PostProcessAnmGlare:
                        PostEffectGlare(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessLensGodray:
                    case PostProcessCommand.PostProcessAnmLensGodray:
                        PostEffectLensGodray(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessHeatShimmer:
                    case PostProcessCommand.PostProcessAnmHeatShimmer:
                        PostEffectHeatShimmer(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessFxaa:
                        PostEffectFxaa(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessFog:
                    case PostProcessCommand.PostProcessAnmFog:
                        PostEffectFog(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessZFog:
                    case PostProcessCommand.PostProcessAnmZFog:
                        PostEffectZFog(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessHFog:
                    case PostProcessCommand.PostProcessAnmHFog:
                        PostEffectHFog(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessDepthLinear:
                        PostEffectDepthLinear(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessDepthEdge:
                    case PostProcessCommand.PostProcessAnmDepthEdge:
                        PostEffectDepthEdge(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessDepthAA:
                    case PostProcessCommand.PostProcessAnmDepthAA:
                        PostEffectDepthAA(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessHighLuminance:
                        PostEffectHighLuminance(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessAverageLuminance:
                        PostEffectAverageLuminance(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessToneMap:
                    case PostProcessCommand.PostProcessAnmToneMap:
                        PostEffectToneMap(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessGradationYColor:
                    case PostProcessCommand.PostProcessAnmGradationYColor:
                        PostEffectGradationYColor(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessDof:
                    case PostProcessCommand.PostProcessAnmPhysicalDof:
                    case PostProcessCommand.PostProcessAnmSeparateDof:
                        PostEffectDOF(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessBloomNdr:
                        PostEffectBloomNdr(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessTouchFilter:
                        PostEffectTouchFilter(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessFastNoize:
                        PostEffectFastNoize(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessAlphaLuminance:
                        PostEffectAlphaLuminance(targets, filter);
                        break;
                    case PostProcessCommand.PostProcessFill:
                        PostEffectFill(targets, filter);
                        break;
                    // A command without a case is reported as a warning and skipped; the loop
                    // carries on with the next entry.
                    default:
                        Debug.LogWarning($"[CameraManager] unknown Command:{filter.Command}");
                        break;
                }
            }
        }
    }

    /// <summary>
    /// ColorFilter の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectColorFilter(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // 毎フレーム文字列生成がもったいないので番号にします。
        int type = filter.I[0] + 1;
        // F must hold at least ten values: F[0..3] are the RGBA of the first color, F[4..7] of the
        // second, and F[8] and F[9] two intensities. I[0] is zero-based, hence the +1 above:
        // I[0]=0 gives type 1 (scale), I[0]=7 gives type 8 (reverse power), and anything outside
        // 0..7 falls to the default none mode.
        var color0 = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
        var color1 = new Color(filter.F[4], filter.F[5], filter.F[6], filter.F[7]);
        // The intensities appear in the log line below.
        float intensity0 = filter.F[8];
        float intensity1 = filter.F[9];

        // State で催し方を変える
        if (filter.State == 0)
        {
            // Type 0 has no case and lands in the default branch, which enables _COLORMODE_NONE,
            // so a disabled entry resets the mode instead of leaving the previous one active.
            type = 0;
        }

        if (LogEnabled)
        {
            // Logged before the camera check, so entries for other cameras still show up in the
            // log.
            Debug.Log(
                $"[PostEffectFilter][ColorFilter] type:{type} camera:{filter.CameraNo} c0:{ColorUtility.ToHtmlStringRGBA(color0)} c1:{ColorUtility.ToHtmlStringRGBA(color1)} intensity0:{intensity0} intensity1:{intensity1}");
        }

        // Only camera 0 is configured; any other camera number stops here after the optional log
        // and leaves the materials untouched.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // Resolved once per manager instance; later calls reuse the cached IDs instead of looking
        // the names up again.
        if (color1_ == 0)
        {
            color1_ = Shader.PropertyToID("_Color1");
            color2_ = Shader.PropertyToID("_Color2");
        }

        // Each case enables exactly one of the nine _COLORMODE_ keywords and disables the other
        // eight, so changing mode between calls never leaves two modes on. Both colors are written
        // in every case, the none mode included: the first color (F[0..3]) goes to _Color1 and the
        // second (F[4..7]) to _Color2. Example: I[0]=3 with State 1 gives type 4, enabling
        // _COLORMODE_ADDITIONAL.
        switch (type)
        {
            case 1:
                // ForEach applies the same settings to every material returned for this Id, one
                // per camera post effect.
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.EnableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 2:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.EnableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 3:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.EnableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 4:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.EnableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 5:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.EnableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 6:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.EnableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 7:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.EnableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            case 8:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.EnableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
            // Reached for type 0 and for any I[0] outside 0..7, for example I[0]=-1 or I[0]=8.
            default:
                targets.ForEach(mat =>
                {
                    mat.EnableKeyword("_COLORMODE_NONE");
                    mat.DisableKeyword("_COLORMODE_SCALE");
                    mat.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_POWER");
                    mat.DisableKeyword("_COLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_COLORMODE_SUBTRACT");
                    mat.DisableKeyword("_COLORMODE_REVERSAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    mat.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    mat.SetColor(color1_, color0);
                    mat.SetColor(color2_, color1);
                });
                break;
        }
    }

    /// <summary>
    /// ColorFilter の処理
    /// </summary>
    /// <param name="filter"></param>
    /// <param name="cameraEvent"></param>
    private void PostEffectColorFilter(PostEffectFilter.Types.PostEffectFilterInfo filter, CameraEvent cameraEvent)
    {
        // 毎フレーム文字列生成がもったいないので番号にします。
        int type = filter.I[0] + 1;
        // Reads the same slots as the list overload: two RGBA colors in F[0..7], two intensities
        // in F[8..9], and a zero-based mode in I[0].
        var color0 = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
        var color1 = new Color(filter.F[4], filter.F[5], filter.F[6], filter.F[7]);
        float intensity0 = filter.F[8];
        float intensity1 = filter.F[9];

        // State で催し方を変える
        if (filter.State == 0)
        {
            // Sends a disabled entry to the default branch, the same way the list overload does.
            type = 0;
        }

        if (LogEnabled)
        {
            Debug.Log(
                $"[PostEffectFilter][ColorFilter] type:{type} camera:{filter.CameraNo} c0:{ColorUtility.ToHtmlStringRGBA(color0)} c1:{ColorUtility.ToHtmlStringRGBA(color1)} intensity0:{intensity0} intensity1:{intensity1}");
        }

        // As in the list overload, only camera 0 gets command-buffer materials.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // Shares the cached IDs with the list overload, so whichever of the two runs first
        // performs the lookup.
        if (color1_ == 0)
        {
            color1_ = Shader.PropertyToID("_Color1");
            color2_ = Shader.PropertyToID("_Color2");
        }
        // Unlike the list overload, this creates a new material on each camera post effect on
        // every call and registers it through AddCommandBufferFilter together with the entry,
        // whose Id is what RemovePostEffectMaterials later passes to RemoveCommandBufferFilter.
        for (int i = 0; i < CameraManager.Instance.CameraPostEffects.Length; i++)
        {
            var commandBufferFilter = CameraManager.Instance.CameraPostEffects[i].CreateCommandBufferMaterial();
            // Keyword setup mirrors the list overload case for case: one _COLORMODE_ keyword on,
            // the other eight off, and both colors always written.
            switch (type)
            {
                case 1:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.EnableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 2:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.EnableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 3:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.EnableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 4:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.EnableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 5:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.EnableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 6:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.EnableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 7:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.EnableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                case 8:
                    commandBufferFilter.DisableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.EnableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
                // Type 0 and out-of-range modes end here with _COLORMODE_NONE, and the material is
                // still registered below.
                default:
                    commandBufferFilter.EnableKeyword("_COLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SCALE");
                    commandBufferFilter.DisableKeyword("_COLORMODE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_POWER");
                    commandBufferFilter.DisableKeyword("_COLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_EXPONENTIAL");
                    commandBufferFilter.DisableKeyword("_COLORMODE_REVERSE_POWER");
                    commandBufferFilter.SetColor(color1_, color0);
                    commandBufferFilter.SetColor(color2_, color1);
                    break;
            }

            // Registration comes after the switch, so the material is fully set up before it is
            // handed to the camera post effect at the requested event.
            CameraManager.Instance.CameraPostEffects[i].AddCommandBufferFilter(filter, commandBufferFilter, cameraEvent);
        }
    }

    /// <summary>
    /// BlendColorFilter の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectBlendColorFilter(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] is zero-based: 0 gives additional, 1 subtract and 2 reversal, while other values
        // and State 0 fall to the none mode.
        int type = filter.I[0] + 1;
        // Only F[0..3] are read, as one RGBA color, so F needs at least four values.
        var color = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);

        // State で催し方を変える
        if (filter.State == 0)
        {
            type = 0;
        }

        if (LogEnabled)
        {
            // Logged before the camera check, as in the color filter.
            Debug.Log(
                $"[PostEffectFilter][BlendColorFilter] type:{type} camera:{filter.CameraNo} c:{ColorUtility.ToHtmlStringRGBA(color)}");
        }

        // Other cameras return here without any material change.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // Resolved on the first call for camera 0 and then shared with the command-buffer
        // overload.
        if (blendColor_ == 0)
        {
            blendColor_ = Shader.PropertyToID("_BlendColor");
        }

        // Exactly one of the four _BLENDCOLORMODE_ keywords ends up enabled, and the color is
        // written in every branch. Example: I[0]=2 with State 1 gives type 3 and enables
        // _BLENDCOLORMODE_REVERSAL.
        switch (type)
        {
            case 1:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_BLENDCOLORMODE_NONE");
                    mat.EnableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    mat.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    mat.SetColor(blendColor_, color);
                });
                break;
            case 2:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_BLENDCOLORMODE_NONE");
                    mat.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    mat.EnableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    mat.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    mat.SetColor(blendColor_, color);
                });
                break;
            case 3:
                targets.ForEach(mat =>
                {
                    mat.DisableKeyword("_BLENDCOLORMODE_NONE");
                    mat.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    mat.EnableKeyword("_BLENDCOLORMODE_REVERSAL");
                    mat.SetColor(blendColor_, color);
                });
                break;
            // Type 0 and any I[0] outside 0..2 enable _BLENDCOLORMODE_NONE.
            default:
                targets.ForEach(mat =>
                {
                    mat.EnableKeyword("_BLENDCOLORMODE_NONE");
                    mat.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    mat.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    mat.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    mat.SetColor(blendColor_, color);
                });
                break;
        }
    }

    /// <summary>
    /// Command-buffer twin of the blend-color handler: it uses the same slot layout, type rule and
    /// keyword choice, but builds one new material per camera post effect and registers it at the
    /// camera event passed in, which doRender sets to BeforeForwardAlpha.
    /// </summary>
    private void PostEffectBlendColorFilter(PostEffectFilter.Types.PostEffectFilterInfo filter, CameraEvent cameraEvent)
    {
        int type = filter.I[0] + 1;
        var color = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);

        // State で催し方を変える
        if (filter.State == 0)
        {
            type = 0;
        }

        if (LogEnabled)
        {
            Debug.Log(
                $"[PostEffectFilter][BlendColorFilter] type:{type} camera:{filter.CameraNo} c:{ColorUtility.ToHtmlStringRGBA(color)}");
        }

        if (filter.CameraNo != 0)
        {
            return;
        }

        if (blendColor_ == 0)
        {
            blendColor_ = Shader.PropertyToID("_BlendColor");
        }
        // One material is created and registered per camera post effect on every call.
        for (int i = 0; i < CameraManager.Instance.CameraPostEffects.Length; i++)
        {
            var commandBufferFilter = CameraManager.Instance.CameraPostEffects[i].CreateCommandBufferMaterial();
            // Same four-way keyword choice as the list overload, with the color set in every
            // branch.
            switch (type)
            {
                case 1:
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_NONE");
                    commandBufferFilter.EnableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    commandBufferFilter.SetColor(blendColor_, color);
                    break;
                case 2:
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    commandBufferFilter.EnableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    commandBufferFilter.SetColor(blendColor_, color);
                    break;
                case 3:
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    commandBufferFilter.EnableKeyword("_BLENDCOLORMODE_REVERSAL");
                    commandBufferFilter.SetColor(blendColor_, color);
                    break;
                default:
                    commandBufferFilter.EnableKeyword("_BLENDCOLORMODE_NONE");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_ADDITIONAL");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_SUBTRACT");
                    commandBufferFilter.DisableKeyword("_BLENDCOLORMODE_REVERSAL");
                    commandBufferFilter.SetColor(blendColor_, color);
                    break;
            }
            
            // The whole entry is passed along with the material, so the registration can be
            // matched to the entry's Id later.
            CameraManager.Instance.CameraPostEffects[i].AddCommandBufferFilter(filter, commandBufferFilter, cameraEvent);
        }
    }

    /// <summary>
    /// BoxFilter の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectBoxFilter(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // Slot layout for this command: F[0] range, F[1] middle width, F[2] fill width, F[3] a
        // type held as a float, F[4..6] an RGB color, F[7] edge and F[8] mid. F must hold at least
        // nine values, because an index past its end throws before logging.
        float range = filter.F[0];
        float middle_width = filter.F[1];
        float fiil_width = filter.F[2];
        float type = filter.F[3];
        float col_r = filter.F[4];
        float col_g = filter.F[5];
        float col_b = filter.F[6];
        float edge = filter.F[7];
        float mid = filter.F[8];

        // State is read as passed in; this method does not apply the type 0 override the color
        // handlers use.
        int state = filter.State;

        if (LogEnabled)
        {
            // Only the command name is logged, not the values read above.
            Debug.Log($"[PostEffectFilter][BoxFilter]");
        }
    }

    /// <summary>
    /// SquareBlur の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectSquareBlur(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] holds a mip count and F[0] a horizontal scale, so each array needs at least one
        // entry.
        int mipcnt = filter.I[0];

        float scale_x = filter.F[0];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][SquareBlur]");
        }
    }

    /// <summary>
    /// GaussBlur の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectGaussBlur(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int passcnt = filter.I[0];
        int downsample = filter.I[1];

        float blend = filter.F[0];
        float range = filter.F[1];
        float sigma = filter.F[2];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][GaussBlur]");
        }
    }

    /// <summary>
    /// RadialBlur の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectRadialBlur(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] is zero-based, so only I[0]=3 (type 4) turns the blur on below; I[1] and I[2] are
        // read as normalize length and downsize level and appear in the log.
        int type = filter.I[0] + 1;
        int normalize_length = filter.I[1];
        int downsize_level = filter.I[2];

        // F needs at least ten values: F[0..1] center, F[2..3] inner and outer, F[4] magnitude
        // method, F[5] dispersion, F[6] intensity, F[7] fill-inside, and F[8..9] two fill color
        // channels.
        Vector2 center = new Vector2(filter.F[0], filter.F[1]);
        float inner = filter.F[2];
        float outer = filter.F[3];
        float innerOuterMagnitudeMethod = filter.F[4];
        float dispersion = filter.F[5];
        float intensity = filter.F[6];
        float fillInside = filter.F[7];
        float fillColorR = filter.F[8];
        float fillColorG = filter.F[9];

        // State で催し方を変える
        if (filter.State == 0)
        {
            // Forces type 0, so a disabled entry takes the else branch below and clears the
            // keyword.
            type = 0;
        }

        if (LogEnabled)
        {
            Debug.Log(
                $"[PostEffectFilter][PostEffectRadialBlur] type:{type} downsize_level:{downsize_level} normalize_length:{normalize_length} dispersion:{dispersion} intensity:{intensity}");
        }

        // Other cameras stop after the optional log, before the property IDs are resolved.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // Both IDs are resolved together the first time camera 0 reaches this point.
        if (radialblue_sample_count_ == 0)
        {
            radialblue_sample_count_ = Shader.PropertyToID("RadialBlueSampleCount_");
            radialblue_strength_ = Shader.PropertyToID("RadialBlueStrength_");
        }

        // Only type 4 enables the blur, with fixed values: a sample count of 10 and a strength of
        // 0.3. Example: I[0]=3 with State 1 gives type 4 and the keyword goes on, while I[0]=0
        // gives type 1 and the keyword goes off.
        if (type == 4)
        {
            targets.ForEach(mat =>
            {
                mat.EnableKeyword("_RADIAL_BLUR");
                mat.SetFloat(radialblue_sample_count_, 10f);
                mat.SetFloat(radialblue_strength_, 0.3f);
            });
        }
        else
        {
            // Every other type, including the State 0 case, disables _RADIAL_BLUR; the two float
            // properties keep their last values.
            targets.ForEach(mat => { mat.DisableKeyword("_RADIAL_BLUR"); });
        }
    }

    /// <summary>
    /// Bloom の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectBloom(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] pass count; F[0] blend, F[1] hard range, F[2] soft range, F[3] threshold, F[4]
        // intensity, F[5] separate weight, and F[6..7] two color channels, so F needs eight
        // values.
        int passcnt = filter.I[0];

        float blend = filter.F[0];
        float hard_range = filter.F[1];
        float soft_range = filter.F[2];
        float threshold = filter.F[3];
        float intensity = filter.F[4];
        float separate_weight = filter.F[5];
        float colorR = filter.F[6];
        float colorG = filter.F[7];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][Bloom]");
        }
    }

    /// <summary>
    /// Glare の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectGlare(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] pass count, I[1] side sample count; F[0..5] blend, half tap bias, angle rate, boost
        // rate, threshold and intensity, in that order.
        int passcnt = filter.I[0];
        int side_sample_cnt = filter.I[1];

        float blend = filter.F[0];
        float half_tap_bias = filter.F[1];
        float angle_rate = filter.F[2];
        float boost_rate = filter.F[3];
        float threshold = filter.F[4];
        float intensity = filter.F[5];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][Glare]");
        }
    }

    /// <summary>
    /// LensGodray の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectLensGodray(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // Needs three ints (pass count, side sample count, method) and fifteen floats: F[0..3] as
        // one Vector4, F[4] radius, F[5..8] an RGBA color, F[9..12] angle rate, boost rate,
        // threshold and intensity, F[13] fill-inside, and F[14] one fill color channel.
        int passcnt = filter.I[0];
        int sideSampleCount = filter.I[1];
        int method = filter.I[2];
        var startX = new Vector4(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
        var radius = filter.F[4];
        var color = new Color(filter.F[5], filter.F[6], filter.F[7], filter.F[8]);
        float angleRate = filter.F[9];
        float boostRate = filter.F[10];
        float threshold = filter.F[11];
        float intensity = filter.F[12];
        float fillInside = filter.F[13];
        float fillColorR = filter.F[14];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][LensGodray]");
        }
    }

    /// <summary>
    /// HeatShimmer の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectHeatShimmer(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] side sample count; F[0] edge threshold, then five Vector2 pairs in F[1..10] (start,
        // speed, stretch, length, bias).
        int sidesamplecount = filter.I[0];

        float edgethresh = filter.F[0];
        var startx = new Vector2(filter.F[1], filter.F[2]);
        var speed = new Vector2(filter.F[3], filter.F[4]);
        var strech = new Vector2(filter.F[5], filter.F[6]);
        var length = new Vector2(filter.F[7], filter.F[8]);
        var bias = new Vector2(filter.F[9], filter.F[10]);
        // The cast truncates toward zero, so 0.9 becomes 0 and -0.9 also becomes 0; F needs twelve
        // values in all.
        int fillinside = (int)filter.F[11];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][HeatShimmer]");
        }
    }

    /// <summary>
    /// Fxaa の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectFxaa(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][Fxaa]");
        }
    }

    /// <summary>
    /// Fog の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectFog(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // Needs three ints (type, square mode, hdr) and twenty floats: F[0..4] focus with its top,
        // bottom and two edges, F[5..6] clip top and bottom, F[7..9] top, bottom and edge, F[10]
        // amplitude, F[11] dispersion, then two RGBA fog colors in F[12..15] and F[16..19]. I[0]
        // is used as read here, without the +1 the color handlers add.
        int type = filter.I[0];
        int squaremode = filter.I[1];
        int hdr = filter.I[2];

        float focus = filter.F[0];
        float focustop = filter.F[1];
        float focusbottom = filter.F[2];
        float focustopedge = filter.F[3];
        float focusbottomedge = filter.F[4];
        float cliptop = filter.F[5];
        float clipbottom = filter.F[6];
        float top = filter.F[7];
        float bottom = filter.F[8];
        float edge = filter.F[9];
        float amplitude = filter.F[10];
        float dispersion = filter.F[11];
        var fogcolor = new Color(filter.F[12], filter.F[13], filter.F[14], filter.F[15]);
        var secondfogcolor = new Color(filter.F[16], filter.F[17], filter.F[18], filter.F[19]);

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][Fog]");
        }
    }

    /// <summary>
    /// ZFog の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectZFog(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] type, read without offset; F[0..5] near, far focus, far bottom, fog near, fog far
        // and z offset, then two RGBA colors in F[6..9] and F[10..13], fourteen floats in all.
        int type = filter.I[0];

        float near = filter.F[0];
        float farfocus = filter.F[1];
        float farbottom = filter.F[2];
        float fognear = filter.F[3];
        float fogfar = filter.F[4];
        float zoffset = filter.F[5];
        var fogcolor = new Color(filter.F[6], filter.F[7], filter.F[8], filter.F[9]);
        var secondfogcolor = new Color(filter.F[10], filter.F[11], filter.F[12], filter.F[13]);

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][ZFog]");
        }
    }

    /// <summary>
    /// HFog の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectHFog(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // Uses exactly the same slot layout as ZFog, one int and fourteen floats.
        int type = filter.I[0];

        float near = filter.F[0];
        float farfocus = filter.F[1];
        float farbottom = filter.F[2];
        float fognear = filter.F[3];
        float fogfar = filter.F[4];
        float zoffset = filter.F[5];
        var fogcolor = new Color(filter.F[6], filter.F[7], filter.F[8], filter.F[9]);
        var secondfogcolor = new Color(filter.F[10], filter.F[11], filter.F[12], filter.F[13]);

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][HFog]");
        }
    }

    /// <summary>
    /// DepthLinear の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectDepthLinear(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][DepthLinear]");
        }
    }

    /// <summary>
    /// DepthEdge の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectDepthEdge(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] type; F[0] boldness, F[1..2] white and black percentages, and F[3..6] an RGBA
        // color, so F needs seven values.
        int type = filter.I[0];

        float boldness = filter.F[0];
        float whiteper = filter.F[1];
        float blackper = filter.F[2];
        var color = new Color(filter.F[3], filter.F[4], filter.F[5], filter.F[6]);

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][DepthEdge]");
        }
    }

    /// <summary>
    /// DepthAA の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectDepthAA(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] pass count; F[0] bias and F[1] depth clip.
        int passcnt = filter.I[0];

        float bias = filter.F[0];
        float depthclip = filter.F[1];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][DepthAA]");
        }
    }

    /// <summary>
    /// HighLuminance の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectHighLuminance(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][HighLuminance]");
        }
    }

    /// <summary>
    /// AverageLuminance の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectAverageLuminance(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][AverageLuminance]");
        }
    }

    /// <summary>
    /// ToneMap の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectToneMap(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // F[0] and F[1] are the two tone map parameters; no integer slot is read.
        float a = filter.F[0];
        float beta = filter.F[1];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][ToneMap]");
        }
    }

    /// <summary>
    /// GradationYColor の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectGradationYColor(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] type without offset; four RGBA colors fill F[0..15], four values per color,
        // followed by four intensities in F[16..19], twenty floats in all.
        int type = filter.I[0];
        var color0 = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);
        var color1 = new Color(filter.F[4], filter.F[5], filter.F[6], filter.F[7]);
        var color2 = new Color(filter.F[8], filter.F[9], filter.F[10], filter.F[11]);
        var color3 = new Color(filter.F[12], filter.F[13], filter.F[14], filter.F[15]);
        float intensity0 = filter.F[16];
        float intensity1 = filter.F[17];
        float intensity2 = filter.F[18];
        float intensity3 = filter.F[19];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][GradationYColor]");
        }
    }

    /// <summary>
    /// DOF の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectDOF(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] is zero-based as in the color handlers, so I[0]=0 gives type 1. Dof, AnmPhysicalDof
        // and AnmSeparateDof all arrive here, and the log line includes filter.Command so the
        // three can be told apart.
        int type = filter.I[0] + 1;
        // F[0..10] hold focus, height, far and front scales, top, middle, bottom, fill diameter,
        // quality, front focus shift rate and smoothing; F[11] max blur and F[12..13] two color
        // channels follow, fourteen floats in all.
        float focus = filter.F[0];
        float heigh = filter.F[1];
        float farscale = filter.F[2];
        float frontscale = filter.F[3];
        float top = filter.F[4];
        float middle = filter.F[5];
        float bottom = filter.F[6];
        float filldiameter = filter.F[7];
        float quality = filter.F[8];
        float flontfocusshiftrate = filter.F[9];
        float flSmooth = filter.F[10];

        // その他。
        float maxblur = filter.F[11];
        float colorR = filter.F[12];
        float colorG = filter.F[13];

        int state = filter.State;

        if (LogEnabled)
        {
            // Unlike the other parameter-only handlers, this log carries State, Command and the
            // offset type.
            Debug.Log(
                $"[PostEffectFilter][DOF] State:{state} Command:{filter.Command} Type:{type}");
        }
    }

    /// <summary>
    /// BloomNdr の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectBloomNdr(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] type; F[0..2] an RGB triple and F[3] a color factor.
        int type = filter.I[0];
        float r = filter.F[0];
        float g = filter.F[1];
        float b = filter.F[2];
        float colorfactor = filter.F[3];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][BloomNdr]");
        }
    }

    /// <summary>
    /// TouchFilter の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectTouchFilter(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // I[0] mode and F[0] rate; one value in each array is enough.
        int mode = filter.I[0];
        float rate = filter.F[0];

        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][TouchFilter]");
        }
    }

    /// <summary>
    /// FastNoize の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectFastNoize(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // F[0..2] hold the up group (power, y min, y max) and F[3..5] the down group; no integer
        // slot is read, so F needs six values.
        float up_power = filter.F[0];
        float up_y_min = filter.F[1];
        float up_y_max = filter.F[2];
        float down_power = filter.F[3];
        float down_y_min = filter.F[4];
        float down_y_max = filter.F[5];

        if (LogEnabled)
        {
            // Logs the raw State and all six values before any camera check.
            Debug.Log(
                $"[PostEffectFilter][FastNoize] state:{filter.State} up:{up_power}:{up_y_min}:{up_y_max} down:{down_power}:{down_y_min}:{down_y_max}");
        }

        // Unlike the other handlers, the IDs are resolved before the camera check, so the first
        // call does the lookup even for a camera other than 0. All six are set together and only
        // the first is tested.
        if (0 == fastNoiseUpSinPower_)
        {
            fastNoiseUpSinPower_ = Shader.PropertyToID("_up_sin_power");
            fastNoiseUpSinYMin_ = Shader.PropertyToID("_up_sin_y_max");
            fastNoiseUpSinYMax_ = Shader.PropertyToID("_up_sin_y_min");
            fastNoiseDownSinPower_ = Shader.PropertyToID("_down_sin_power");
            fastNoiseDownSinYMin_ = Shader.PropertyToID("_down_sin_y_max");
            fastNoiseDownSinYMax_ = Shader.PropertyToID("_down_sin_y_min");
        }

        // Other cameras leave the materials untouched.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // State 0 turns the effect off: the keyword is disabled and all six properties are set to
        // 0 on every target material.
        if (filter.State == 0)
        {
            targets.ForEach(mat =>
            {
                mat.DisableKeyword("_FAST_NOISE");
                mat.SetFloat(fastNoiseUpSinPower_, 0f);
                mat.SetFloat(fastNoiseUpSinYMin_, 0f);
                mat.SetFloat(fastNoiseUpSinYMax_, 0f);
                mat.SetFloat(fastNoiseDownSinPower_, 0f);
                mat.SetFloat(fastNoiseDownSinYMin_, 0f);
                mat.SetFloat(fastNoiseDownSinYMax_, 0f);
            });
        }
        else
        {
            // Any non-zero State enables _FAST_NOISE and writes the six values from F[0..5] to the
            // cached property IDs on every target material.
            targets.ForEach(mat =>
            {
                mat.EnableKeyword("_FAST_NOISE");
                mat.SetFloat(fastNoiseUpSinPower_, down_power);
                mat.SetFloat(fastNoiseUpSinYMin_, down_y_max);
                mat.SetFloat(fastNoiseUpSinYMax_, down_y_min);
                mat.SetFloat(fastNoiseDownSinPower_, up_power);
                mat.SetFloat(fastNoiseDownSinYMin_, up_y_max);
                mat.SetFloat(fastNoiseDownSinYMax_, up_y_min);
            });
        }
    }

    /// <summary>
    /// AlphaLuminance の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectAlphaLuminance(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        int state = filter.State;

        if (LogEnabled)
        {
            Debug.Log($"[PostEffectFilter][AlphaLuminance]");
        }
    }

    /// <summary>
    /// Fill の処理
    /// </summary>
    /// <param name="targets"></param>
    /// <param name="filter"></param>
    private void PostEffectFill(List<Material> targets, PostEffectFilter.Types.PostEffectFilterInfo filter)
    {
        // 毎フレーム文字列生成がもったいないので番号にします。
        int type = 1;
        // Only F[0..3] are read, as the RGBA fill color; with no mode slot the type stays 1 unless
        // State is 0.
        var color = new Color(filter.F[0], filter.F[1], filter.F[2], filter.F[3]);

        // State で催し方を変える
        if (filter.State == 0)
        {
            type = 0;
        }

        if (LogEnabled)
        {
            Debug.Log(
                $"[PostEffectFilter][PostEffectFill] type:{type}");
        }

        // Other cameras stop after the optional log, before the ID lookup.
        if (filter.CameraNo != 0)
        {
            return;
        }

        // Resolved the first time camera 0 reaches this point.
        if (fill_color_ == 0)
        {
            fill_color_ = Shader.PropertyToID("_FillColor");
        }

        // Type 0 only disables _FILL_COLOR and leaves _FillColor at its last value. Otherwise the
        // keyword is enabled and the color is written to every target material, so re-enabling
        // always refreshes the color.
        if (type == 0)
        {
            targets.ForEach(mat =>
            {
                mat.DisableKeyword("_FILL_COLOR");
            });
        }
        else
        {
            targets.ForEach(mat =>
            {
                mat.EnableKeyword("_FILL_COLOR");
                mat.SetColor(fill_color_, color);
            });
        }
    }

}
