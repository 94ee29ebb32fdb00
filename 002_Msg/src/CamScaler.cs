using UnityEngine;

/// <summary>
/// The screen as the UI and the engine see it. The UI canvas is 1920x1080 at 16:9 and grows along
/// the longer side on other aspects.
/// </summary>
public class CamScaler : MonoSingleton<CamScaler>
{
    /// <summary>
    /// The UI height at 16:9.
    /// </summary>
    public const int MaxHeight = 1080;
    const int uiWidth_ = 1920;

    public class ResolutionInfo
    {
        public const int UiPspWidth = 480;
        public const int UiPspHeight = 272;

        /// <summary>
        /// The game's screen, in pixels.
        /// </summary>
        public int Width;
        public int Height;
        /// <summary>
        /// The display's resolution, in pixels.
        /// </summary>
        public int OriginalWidth;
        public int OriginalHeight;
        public int UiFullWidth;
        public int UiFullHeight;

        public ResolutionInfo(int width, int height, int originalWidth, int originalHeight)
        {
            Width = width;
            Height = height;
            OriginalWidth = originalWidth;
            OriginalHeight = originalHeight;
            if (AspectRatio > (float)MaxHeight / uiWidth_)
            {
                UiFullWidth = uiWidth_;
                UiFullHeight = Mathf.RoundToInt(uiWidth_ * AspectRatio);
            }
            else
            {
                UiFullHeight = MaxHeight;
                UiFullWidth = Mathf.RoundToInt(MaxHeight / AspectRatio);
            }
        }

        /// <summary>
        /// Height over width: 0.5625 at 16:9.
        /// </summary>
        public float AspectRatio
        {
            get { return (float)Height / Width; }
        }

        public int UiHeight
        {
            get { return UiFullHeight; }
        }

        /// <summary>
        /// The screen in the engine's units, half the UI's: 960x540 at 16:9.
        /// </summary>
        public int ScreenWidth
        {
            get { return UiFullWidth / 2; }
        }

        public int ScreenHeight
        {
            get { return UiFullHeight / 2; }
        }
    }

    private static ResolutionInfo default_;

    /// <summary>
    /// The screen as it is now.
    /// </summary>
    public static ResolutionInfo CurrentScreenInfo
    {
        get { return capture(); }
    }

    /// <summary>
    /// The screen as it was at start, or at the last SetDefaultResolution.
    /// </summary>
    public static ResolutionInfo DefaultScreenInfo
    {
        get
        {
            if (default_ == null)
            {
                default_ = capture();
            }
            return default_;
        }
    }

    static ResolutionInfo capture()
    {
        var display = Screen.currentResolution;
        return new ResolutionInfo(Screen.width, Screen.height, display.width, display.height);
    }

    public void SetDefaultResolution()
    {
        default_ = capture();
    }
}
