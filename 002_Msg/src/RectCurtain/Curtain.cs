/*
 * Drives one screen-edge curtain Image. Its sprite comes either from a prefix plus the curtain's
 * side name, or from an explicit sprite name drawn sliced. An empty prefix, or a named sprite that
 * cannot be found, falls back to plain black.
 */
using UnityEngine;
using UnityEngine.UI;
using Cysharp.Text;

namespace RectCurtain
{
    public class Curtain : MonoBehaviourEx, IGameUpdate<Curtain.Info>
    {
        public Position Positon;
        public Image Image;
        /// <summary>
        /// Indexed by the Position enum value, so its order must match Left, Right, Top, Bottom.
        /// </summary>
        private string[] names = new string[] { "Left", "Right", "Top", "Bottom" };

        public void UpdateGame(Info mes)
        {
            if (mes.Prefix.IsNullOrEmpty())
            {
                Image.sprite = null;
                Image.color = Color.black;
                return;
            }

            // For example, prefix "Casino" on the Top curtain gives "CasinoTop".
            var name = ZString.Format("{0}{1}", mes.Prefix, names[(int)Positon]);
            Image.sprite = mes.Atlas.GetSprite(name);
            Image.color = Color.white;
        }

        public void UpdateCurtain(Info mes, string name, float pixelPerUnit)
        {
            // Sliced mode and the multiplier are set even when the black fallback path is taken.
            Image.type = Image.Type.Sliced;
            Image.pixelsPerUnitMultiplier = pixelPerUnit;

            Sprite sprite = mes.Atlas.GetSprite(name);

            if (name.IsNullOrEmpty() || sprite == null)
            {
                Image.sprite = null;
                Image.color = Color.black;
                return;
            }

            Image.sprite = sprite;
            Image.color = Color.white;
        }

        public enum Position
        {
            Left,
            Right,
            Top,
            Bottom,
        }

        public class Info
        {
            public UnityEngine.U2D.SpriteAtlas Atlas;
            public string Prefix;
        }
    }
}
