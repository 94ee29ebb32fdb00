/*
 * Clips material drawing to a rectangle stored in the shader vector _scissor2d_0. Scissor converts
 * a UI-space rectangle to screen pixels. On phones it fits the UiPspWidth × UiPspHeight area to
 * the screen height, and on tablets to the screen width, centring it on the other axis.
 */
using System.Collections.Generic;
using UnityEngine;

public static class SpriteManagerEx
{
    /// <summary>
    /// Expects left, top, right, bottom with y growing downward. Returns true only when it writes
    /// the full-screen rectangle.
    /// </summary>
    public static bool Scissor(this Material self, List<float> positions)
    {
        int _width = Screen.width;
        int _height = Screen.height;

        // The full-screen rectangle is at least as large as both the UI size and the screen.
        if (positions.Count == 0 || positions.IsFullScreen())
        {
            self.SetVector("_scissor2d_0", new Vector4(0f
                 , 0
                 , Mathf.Max(CamScaler.ResolutionInfo.UiPspWidth, _width)
                 , Mathf.Max(CamScaler.ResolutionInfo.UiPspHeight, _height)
                 ));
            return true;
        }

        var isTablet = AppUtil.IsTablet;

        float calcX(float x)
        {
            // With a 1920×1080 UI on a 2400×1080 screen, scale is 1 and offsetX is 240, so x = 100
            // maps to 340.
            if (isTablet == false)
            {
                float scale = 1.0f * CamScaler.ResolutionInfo.UiPspHeight / _height;
                x = x / scale;
                float offsetX = (_width - CamScaler.ResolutionInfo.UiPspWidth / scale) / 2;
                return (x + offsetX);
            }
            else
            {
                float scale = 1.0f * CamScaler.ResolutionInfo.UiPspWidth / _width;
                return x = x / scale;
            }
        }

        float calcY(float y)
        {
            if (isTablet == false)
            {
                float scale = 1.0f * _height / CamScaler.ResolutionInfo.UiPspHeight;
                return _height - y * scale;
            }
            else
            {
                float scale = 1.0f * CamScaler.ResolutionInfo.UiPspWidth / _width;
                y = y / scale;
                float offsetY = (_height - CamScaler.ResolutionInfo.UiPspHeight / scale) / 2;
                return _height - (y + offsetY);
            }
        }

        // Top and bottom swap because calcY flips y, so the vector holds min x, min y, max x, max
        // y.
        self.SetVector("_scissor2d_0", new Vector4(
                calcX(positions[0]),
                calcY(positions[3]),
                calcX(positions[2]),
                calcY(positions[1])
                ));
        return false;
    }

    /// <summary>
    /// Reads indexes 0 to 3, so the list needs at least four entries.
    /// </summary>
    public static bool IsFullScreen(this List<float> self)
    {
        if (self[0] == 0 && self[1] == 0)
        {
            if (self[2] == 1920)
            {
                if( self[3] == 1080 || self[3] == 1088)
                {
                    return true;
                }
            }
            if (self[2] == 960 && self[3] == 544)
            {
                return true;
            }
        }
        return false;
    }
}
