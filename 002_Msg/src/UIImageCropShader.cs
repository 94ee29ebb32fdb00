/*
 * In Awake, sets a texture and tiling on the base class's material, then pushes Offset every fixed
 * update unless the base reports an error.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Rendering;
using UnityEngine.UI.Extensions;

/// <summary>
/// UIImageCropShaderを設定出来るようにするスクリプト
/// </summary>
public class UIImageCropShader : UiShaderValueSetterBase
{
    public Texture2D texture = null;
    public Vector2 Tiling;
    public Vector2 Offset;
    public override void Awake()
    {
        base.Awake();
        // Texture and tiling are applied once, only when both image and texture are set; later
        // Tiling edits are not reapplied.
        if (image != null && texture != null)
        {
            material.SetTexture("_MainTex", texture);
            material.SetTextureScale("_MainTex", Tiling);
        }
    }
    
    private void FixedUpdate()
    {
        if (isError)
        {
            return;
        }
        // Runs at the physics timestep, so Offset changes land per fixed step, not per rendered
        // frame.
        SetTextureOffset(Offset,"_MainTex");
    }
}
