/*
 * Full-screen transition effect that renders the camera image through a material that takes a
 * transition texture, a step and a smooth step.
 */
using System;
using UnityEngine;

public class SceneTransition : MonoBehaviour
{
    public Shader shader;

    public Texture TransitionTexture;

    [Range(0f, 1f)]
    public float Step;

    [Range(0f, 1f)]
    public float SmoothStep;

    public bool TransitionTextureRevert = true;

    public bool UseMainTextureColor = true;

    private Material material;

    public bool DoUpdate;

    public bool DoRender;

    public AnimationCurve StepAnim;

    public AnimationCurve SmoothStepAnim;

    private void Start()
    {
        // Booleans are passed to the shader as 0 or 1 floats. SmoothStep is not set here, so it
        // reaches the material only once DoUpdate has been raised.
        material = new Material(shader);
        if (GameSetting.UseSceneAssetbundle)
        {
            material.shader = Shader.Find(shader.name);
        }
        material.SetTexture("_TransitionTexture", TransitionTexture);
        material.SetFloat("_TransitionTextureRevert", Convert.ToInt64(TransitionTextureRevert));
        material.SetFloat("_UseMainTextureColor", Convert.ToInt64(UseMainTextureColor));
    }

    private void OnRenderImage(RenderTexture src, RenderTexture dest)
    {
        if (DoRender)
        {
            // One-shot refresh: raising DoUpdate pushes the texture, smooth step and flags once
            // and then clears itself, so later edits need it raised again.
            if (DoUpdate)
            {
                DoUpdate = false;
                material.SetTexture("_TransitionTexture", TransitionTexture);
                material.SetFloat("_SmoothStep", SmoothStep);
                material.SetFloat("_TransitionTextureRevert", Convert.ToInt64(TransitionTextureRevert));
                material.SetFloat("_UseMainTextureColor", Convert.ToInt64(UseMainTextureColor));
            }
            // Step is pushed every frame so it can be animated directly.
            material.SetFloat("_Step", Step);
            Graphics.Blit(src, dest, material);
        }
        else
        {
            // With DoRender off, the image is copied unchanged.
            Graphics.Blit(src, dest);
        }
    }
}
