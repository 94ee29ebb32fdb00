/*
 * UI version of the scene transition that uses the Image's own texture as the transition texture
 * and pushes its values every frame.
 */
using System;
using UnityEngine;

public class SceneTransitionUISetter : UiShaderValueSetterBase
{
    public const string transitionTextureName = "_TransitionTexture";

    [Range(0f, 1f)]
    public float Step;

    [Range(0f, 1f)]
    public float SmoothStep;

    public Vector2 TextureTilling = Vector2.one;

    public Vector2 TextureOffset = Vector2.zero;

    public bool TransitionTextureRevert;

    public bool UseMainTextureColor;

    public override void Awake()
    {
        base.Awake();
        if (image != null)
        {
            // The Image's main texture becomes the transition texture.
            SetTexture(image.mainTexture, "_TransitionTexture");
        }
        // Tiling is applied only here, so later changes to TextureTilling have no effect; the
        // offset is sent every frame in Update.
        SetTextureTilling(TextureTilling, "_TransitionTexture");
    }

    public void Update()
    {
        if (!isError)
        {
            SetFloatValue("_Step", Step);
            SetFloatValue("_SmoothStep", SmoothStep);
            // The flags go to the shader as 0 or 1.
            SetFloatValue("_TransitionTextureRevert", Convert.ToInt32(TransitionTextureRevert));
            SetFloatValue("_UseMainTextureColor", Convert.ToInt32(UseMainTextureColor));
            SetTextureOffset(TextureOffset, "_TransitionTexture");
        }
    }
}
