using UnityEngine;

/// <summary>
/// Its camera draws the models' hit colours (_OffColor) into RenderTexture; the colour read back
/// under a screen point tells which model is there.
/// </summary>
[RequireComponent(typeof(Camera))]
public class TouchMaterialRender : MonoBehaviour
{
    private Camera camera_;
    private Texture2D pixel_;

    public RenderTexture RenderTexture { get; private set; }

    public bool OffscreenEnable
    {
        get { return camera_.enabled; }
        set { camera_.enabled = value; }
    }

    void Awake()
    {
        RenderTexture = new RenderTexture(Screen.width, Screen.height, 24);
        camera_ = GetComponent<Camera>();
        camera_.targetTexture = RenderTexture;
        pixel_ = new Texture2D(1, 1, TextureFormat.RGBA32, false);
    }

    /// <summary>
    /// x and y run from 0 to 1 across the screen.
    /// </summary>
    private Color ReadColor(float x, float y)
    {
        var active = UnityEngine.RenderTexture.active;
        UnityEngine.RenderTexture.active = RenderTexture;
        pixel_.ReadPixels(new Rect(x * RenderTexture.width, y * RenderTexture.height, 1, 1), 0, 0);
        UnityEngine.RenderTexture.active = active;
        return pixel_.GetPixel(0, 0);
    }

    /// <summary>
    /// A model's hit colour under the point gives type 0 and its hit colour number; anything else
    /// gives -1 for both.
    /// </summary>
    public bool HitCheck(float x, float y, out int type, out int no, out Color color)
    {
        color = ReadColor(x, y);
        Color32 c = color;
        var offCol = new Vector3(c.r, c.g, c.b);
        foreach (var gmo in FindObjectsOfType<GmoInfo>())
        {
            if (gmo.OffCol == offCol && gmo.HitColorNo != -1)
            {
                type = 0;
                no = gmo.HitColorNo;
                return true;
            }
        }
        type = -1;
        no = -1;
        return false;
    }

    /// <summary>
    /// The colour under the point as 0xRRGGBB.
    /// </summary>
    public int GetHitColor2(float x, float y)
    {
        Color32 c = ReadColor(x, y);
        return (c.r << 16) | (c.g << 8) | c.b;
    }
}
