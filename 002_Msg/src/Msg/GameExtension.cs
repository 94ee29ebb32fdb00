/*
 * Extension methods convert between the message vector and color types and Unity's Vector2,
 * Vector3 and Color, mostly copying components one to one.
 */
using UnityEngine;

namespace Msg {
  public static class GameExtension {
    /// <summary>
    /// X is negated, so (1, 2, 3) becomes (-1, 2, 3); ToRawVector3 keeps X as is.
    /// </summary>
    public static Vector3 ToUnityVector3 (this DrsVector3 v) => new Vector3 (-v.X, v.Y, v.Z);
    public static Vector3 ToRawVector3 (this DrsVector3 v) => new Vector3 (v.X, v.Y, v.Z);
    /// <summary>
    /// Each channel is divided by 255f, so 255 maps to 1.0 and 128 to about 0.502.
    /// </summary>
    public static Color ToColor (this DrsColor v) => new Color (v.R / 255f, v.G / 255f, v.B / 255f, v.A / 255f);
    /// <summary>
    /// Keeps the raw channel values and drops alpha.
    /// </summary>
    public static Vector3 ToColorVec3 (this DrsColor v) => new Vector3 (v.R, v.G, v.B);
    public static DrsVector2 ToDrsVector (this Vector2 v) => new DrsVector2 {
      X = v.x,
      Y = v.y
    };
    public static DrsVector3 ToDrsVector (this Vector3 v) => new DrsVector3 {
      X = v.x,
      Y = v.y, Z = v.z
    };

    public static Vector2 ToVector (this DrsVector2 v) => new Vector2 {
      x = v.X,
      y = v.Y
    };
    public static Vector2 ToUiPosition (this DrsVector2 v) => AppUtil.NativeToUiPosition (v.ToVector ());

  }
}
