/*
 * Base for components that drive UI shader values: it finds the Image, gives it its own material
 * built from the shader, and exposes setters that write to that material.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiShaderValueSetterBase : MonoBehaviour
{
    public bool isError;
    public Shader shader;

    [HideInInspector]
    public Material material;

    public Image image;

    public virtual void Awake()
    {
        // Falls back to an Image on the same GameObject.
        if (image == null)
        {
            image = GetComponent<Image>();
        }
        if (image == null)
        {
            // With no Image, isError stays set and every setter becomes a no-op; subclasses check
            // it too.
            isError = true;
            return;
        }
        material = new Material(shader);
        if (GameSetting.UseSceneAssetbundle)
        {
            material.shader = Shader.Find(shader.name);
        }
        // Each instance owns its own material, so values set here do not reach other Images.
        image.material = material;
    }

    public void SetFloatValue(string name, float value)
    {
        if (!isError)
        {
            material.SetFloat(name, value);
        }
    }

    public void SetTexture(Texture texture, string targetName = "_MainTex")
    {
        if (!isError)
        {
            material.SetTexture(targetName, texture);
        }
    }

    public void SetTextureTilling(Vector2 tillingScale, string targetImage = "_MainTex")
    {
        if (!isError)
        {
            material.SetTextureScale(targetImage, tillingScale);
        }
    }

    public void SetTextureOffset(Vector2 offset, string targetImage = "_MainTex")
    {
        if (!isError)
        {
            material.SetTextureOffset(targetImage, offset);
        }
    }
}
